/*
 * On each enable, every tween on this object is rewound and replayed.
 */
using UnityEngine;

public class TweenOnEnable : MonoBehaviour
{
	void OnEnable()
	{
		UITweener[] tweens = GetComponents<UITweener>();
		foreach(UITweener t in tweens)
		{
			t.ResetToBeginning();
			t.PlayForward();
		}
	}
}
