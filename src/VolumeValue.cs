/*
 * Shows a 0–1 volume as a whole percent, e.g. 0.75 as "75%".
 */
using UnityEngine;

public class VolumeValue : MonoBehaviour {

	public UILabel volumeLabel;

	public void SetVolumeValue(float value){
		// The escaped percent sign is printed as text and does not scale the value again.
		volumeLabel.text = (value*100).ToString("0\\%");
	}
}
