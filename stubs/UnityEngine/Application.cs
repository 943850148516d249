// Stand-in for Unity's Application (platform, Quit, LoadLevel, OpenURL) and RuntimePlatform.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WP8Player = 21 }

	public static class Application
	{
		/// <summary>The platform the game believes it runs on: this machine's desktop player.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		/// <summary>Set by Quit(); the host stops when it sees it.</summary>
		public static bool isQuitting { get; private set; }
		public static void Quit() { isQuitting = true; }

		/// <summary>The level last asked for by LoadLevel; the host loads it.</summary>
		public static string RequestedLevel { get; private set; }
		public static void LoadLevel(string name) { RequestedLevel = name; }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		internal static void Clear() { isQuitting = false; RequestedLevel = null; }
	}
}
