// Stand-in for Unity's AndroidJavaClass / AndroidJavaObject: there is no Java VM here, so they fail.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected AndroidJavaObject() { throw new Exception("JNI: no Java VM (not running on Android)"); }
		public void CallStatic(string methodName, params object[] args) { throw new Exception("JNI: no Java VM"); }
		public T GetStatic<T>(string fieldName) { throw new Exception("JNI: no Java VM"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base() { }
	}
}
