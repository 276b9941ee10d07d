// Stand-in for UnityEngine.AndroidJavaClass: there is no Java VM, so each call is recorded and answers its type's default (a purchase answers unpaid).
namespace UnityEngine
{
	using System.Collections.Generic;

	public class AndroidJavaClass
	{
		// 記録された 1 回の呼び出し
		public class Call
		{
			public readonly string className;
			public readonly string methodName;
			public readonly object[] args;

			public Call(string className, string methodName, object[] args)
			{
				this.className = className;
				this.methodName = methodName;
				this.args = args;
			}
		}

		private static readonly List<Call> calls_ = new List<Call>();

		private readonly string className_;

		public AndroidJavaClass(string className)
		{
			className_ = className;
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Record(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return default(T);
		}

		public static Call[] GetCalls()
		{
			lock (calls_)
			{
				return calls_.ToArray();
			}
		}

		private void Record(string methodName, object[] args)
		{
			lock (calls_)
			{
				calls_.Add(new Call(className_, methodName, args));
			}
		}
	}
}
