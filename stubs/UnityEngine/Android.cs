// Stand-in for Unity's Android Java bridge: a Java class name reaches, by reflection, the C# stand-in
// class whose full name it is (stubs/Android holds them).
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject
	{
		protected readonly Type type;
		readonly object instance;

		internal AndroidJavaObject(object instance) { this.instance = instance; type = instance.GetType(); }
		protected AndroidJavaObject(Type type) { this.type = type; }

		public AndroidJavaObject(string className, params object[] args)
		{
			type = Find(className);
			instance = Activator.CreateInstance(type, args);
		}

		protected static Type Find(string className)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(t => t != null)
				?? throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, args)); }

		object Invoke(string methodName, object[] args)
		{
			args = args.Select(a => a is AndroidJavaObject j ? j.instance : a).ToArray();
			// Here overloads are told apart only by argument count, and the first method with that
			// name and count wins; Unity's bridge matches Java signatures by argument types.
			MethodInfo method = type.GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			return method.Invoke(instance, args);
		}

		protected static T Wrap<T>(object value)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value) : (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(Find(className)) { }
		public T GetStatic<T>(string fieldName) { return Wrap<T>(type.GetField(fieldName).GetValue(null)); }
	}
}
