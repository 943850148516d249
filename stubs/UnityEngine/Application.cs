// Stand-in for Unity's Application (platform, Quit, LoadLevel, OpenURL) and RuntimePlatform.
using System;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, WebGLPlayer = 17, MetroPlayerX86 = 18, MetroPlayerX64 = 19, MetroPlayerARM = 20, WP8Player = 21
	}

	public static class Application
	{
		/// <summary>The platform the game believes it runs on; the host may set it (default: this machine's desktop player).</summary>
		public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.WP8Player; } }
		public static string persistentDataPath { get; set; } = Environment.CurrentDirectory;

		/// <summary>Set by Quit(); the host stops when it sees it (or on the Quitting event).</summary>
		public static bool isQuitting { get; private set; }
		public static event Action Quitting;
		public static void Quit()
		{
			isQuitting = true;
			Action q = Quitting;
			if (q != null) q();
		}

		/// <summary>The level last asked for by LoadLevel (its name, or its index as text); the host loads it.</summary>
		public static string RequestedLevel { get; private set; }
		public static event Action<string> LevelRequested;
		public static int loadedLevel { get; set; }
		public static string loadedLevelName { get; set; } = "";
		public static void LoadLevel(int index) { Request(index.ToString()); }
		public static void LoadLevel(string name) { Request(name); }
		static void Request(string level)
		{
			RequestedLevel = level;
			Action<string> e = LevelRequested;
			if (e != null) e(level);
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		internal static void Clear() { isQuitting = false; RequestedLevel = null; }
	}
}
