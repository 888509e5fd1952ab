/*
 * Static settings and flags shared across scenes. They reset each launch, and GameCore.Awake
 * reloads language from PlayerPrefs.
 */
using UnityEngine;
using System;

public static class GlobalVars {
	public static bool rated;
	public static int award;

	public static string ios_app_id = String.Empty;
	public static string gameover_msg = String.Empty;
	public static string live_commentary = "off";
	public static string sounds = "music";
	public static string language = String.Empty;
	public static bool everyplay_ok;
	public static int launches;
}
