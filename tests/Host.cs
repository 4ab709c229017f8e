using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's and the game's state is static, as in the engine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Host
{
	/// <summary>
	/// A new game: no saves, quests, achievements or held keys; then the example's scene, with
	/// its fields changed by setup before it loads.
	/// </summary>
	public static DemoScene Load(Action<DemoScene> setup = null)
	{
		Clear(typeof(Savable), "saved");
		Clear(typeof(PlayableCharacter), "quests");
		Achievements.completed.Clear();
		Settings.menuStyle = MenuUI.MenuStyle.Tablet;
		Input.SetKey(false);
		Input.SetMouseButton(0, false);
		Engine.Clear();
		Engine.Frame(0);
		DemoScene scene = new DemoScene();
		if (setup != null)
			setup(scene);
		scene.Activate();
		return scene;
	}

	static void Clear(Type type, string field)
	{
		((IDictionary)type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
	}
}
