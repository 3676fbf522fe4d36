using System;
using System.Reflection;
using System.Windows.Forms;

namespace Fenvito.Tests.Support
{
	/// <summary>Reaches the controls, fields and handlers of a form, as its own code and buttons do.</summary>
	public static class Reach
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly;

		/// <summary>The first control of the type (and name) inside c, depth first.</summary>
		public static T Find<T>(Control c, string name = null) where T : Control
		{
			foreach (Control k in c.Controls)
			{
				if (k is T && (name == null || k.Name == name))
					return (T)k;
				T t = Find<T>(k, name);
				if (t != null)
					return t;
			}
			return null;
		}

		static FieldInfo FieldInfo(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
				if (t.GetField(name, All) is FieldInfo f)
					return f;
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static T Field<T>(object o, string name) => (T)FieldInfo(o, name).GetValue(o);

		public static void SetField(object o, string name, object value) => FieldInfo(o, name).SetValue(o, value);

		/// <summary>Calls a method of the object (a button's handler …); its exception comes out as it is.</summary>
		public static object Call(object o, string method, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
				if (t.GetMethod(method, All) is MethodInfo m)
					try
					{
						return m.Invoke(o, args);
					}
					catch (TargetInvocationException e)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
			throw new MissingMethodException(o.GetType().Name, method);
		}
	}
}
