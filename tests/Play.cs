/*
 * Resets state before each scene load: all saved settings are deleted, one integer key can be
 * seeded, and time scale and the static daily-bonus flag are restored before Engine loads the
 * scene.
 */
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene as the Player does, from fresh saved settings.
static class Play
{
	static Play() { Program.Register(); }

	public static void Load(string scene, string key = null, int value = 0)
	{
		PlayerPrefs.DeleteAll();
		if (key != null)
			PlayerPrefs.SetInt(key, value);
		Time.timeScale = 1;
		DailyBonus_BM.dailyBonusOpened = false;
		Engine.Load(scene);
	}

	public static GameObject Find(string name) { return Engine.Find(name); }
	public static T Get<T>(string name) { return Engine.Find(name).GetComponent<T>(); }

	public static string Output(Action act)
	{
		StringWriter output = new StringWriter();
		TextWriter was = Console.Out;
		Console.SetOut(output);
		try {
			act();
		} finally {
			// Restored in finally, so an action that throws cannot leave console output
			// redirected.
			Console.SetOut(was);
		}
		return output.ToString();
	}
}
