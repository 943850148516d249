// Stand-in for Unity's Debug: log lines go to stderr with a prefix, so stdout stays the host's screen text.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Write("[Log] ", message); }
		public static void LogError(object message) { Write("[Error] ", message); }
		public static void LogException(Exception exception) { Write("[Exception] ", exception); }
		static void Write(string prefix, object message) { Console.Error.WriteLine(prefix + (message == null ? "Null" : message.ToString())); }
	}
}
