// Stand-in for Unity's bridge to Android (AndroidJavaClass, AndroidJavaObject), with no device behind
// it: each call logs the class or object, the member and its arguments, and an object asked for
// stands for the result.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly string name;

		internal AndroidJavaObject(string name) { this.name = name; }

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Android: " + name + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return Result<T>(methodName);
		}

		public T GetStatic<T>(string fieldName)
		{
			Debug.Log("Android: " + name + "." + fieldName);
			return Result<T>(fieldName);
		}

		T Result<T>(string member)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name + "." + member) : default(T);
		}

		public override string ToString() { return name; }

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
