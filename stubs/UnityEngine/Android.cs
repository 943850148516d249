// Stand-in for Unity's AndroidJavaClass / AndroidJavaObject: there is no Java VM here, so they fail.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		protected AndroidJavaObject() { throw new Exception("JNI: no Java VM (not running on Android)"); }
		public AndroidJavaObject(string className, params object[] args) : this() { }
		public void Call(string methodName, params object[] args) { throw new Exception("JNI: no Java VM"); }
		public T Call<T>(string methodName, params object[] args) { throw new Exception("JNI: no Java VM"); }
		public void CallStatic(string methodName, params object[] args) { throw new Exception("JNI: no Java VM"); }
		public T CallStatic<T>(string methodName, params object[] args) { throw new Exception("JNI: no Java VM"); }
		public T Get<T>(string fieldName) { throw new Exception("JNI: no Java VM"); }
		public T GetStatic<T>(string fieldName) { throw new Exception("JNI: no Java VM"); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base() { }
	}
}
