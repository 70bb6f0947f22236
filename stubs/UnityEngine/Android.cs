// Stand-in for the Unity engine's bridge to Android Java plug-ins: it runs no Java and keeps each call made in Host.javaCalls.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;

		internal AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Host.javaCalls.Add(className + "." + methodName); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>An AndroidJavaObject asked for is an instance of this class.</summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Host.javaCalls.Add(className + "." + methodName);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}
}
