// Stand-in for Unity's bridge to Android's Java side: objects record the calls made on them, and
// startActivity keeps the intent it was given, for the host.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;
		/// <summary>What the object was made from.</summary>
		public readonly object[] args;
		/// <summary>Each call: the method's name, then its arguments.</summary>
		public readonly List<object[]> calls = new List<object[]>();
		/// <summary>The last intent started.</summary>
		public static AndroidJavaObject started;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			this.args = args;
		}

		void Record(string method, object[] args) => calls.Add(new object[] { method }.Concat(args).ToArray());

		public void Call(string method, params object[] args)
		{
			Record(method, args);
			if (method == "startActivity")
			{
				started = (AndroidJavaObject)args[0];
				foreach (object[] call in started.calls)
					Debug.Log("[android] intent " + string.Join(" ", call));
			}
		}

		/// <summary>Answers this object, as an Intent's setters do.</summary>
		public T Call<T>(string method, params object[] args)
		{
			Record(method, args);
			return (T)(object)this;
		}

		public T CallStatic<T>(string method, params object[] args)
		{
			Record(method, args);
			return (T)(object)new AndroidJavaObject(className + "." + method, args);
		}

		public T GetStatic<T>(string field) =>
			typeof(T) == typeof(string) ? (T)(object)(className + "." + field) : (T)(object)new AndroidJavaObject(className + "." + field);
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
