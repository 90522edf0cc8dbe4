// Stand-in for the UnityScript runtime that the decompiled scripts call (Boo.Lang.Runtime, UnityScript.Lang):
// late-bound property access, calls and operators on boxed values, and the builtin parseInt.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

		public static bool ToBool(object o)
		{
			if (o == null) return false;
			if (o is bool) return (bool)o;
			if (o is UnityEngine.Object) return (UnityEngine.Object)o;
			if (o is string) return ((string)o).Length > 0;
			if (o is IConvertible) return Convert.ToDouble(o, CultureInfo.InvariantCulture) != 0;
			return true;
		}

		public static object InvokeBinaryOperator(string op, object a, object b)
		{
			double x = Convert.ToDouble(a, CultureInfo.InvariantCulture), y = Convert.ToDouble(b, CultureInfo.InvariantCulture);
			switch (op)
			{
				case "op_LessThan": return x < y;
				case "op_LessThanOrEqual": return x <= y;
				case "op_GreaterThan": return x > y;
				case "op_GreaterThanOrEqual": return x >= y;
				case "op_Equality": return x == y;
				case "op_Inequality": return x != y;
				case "op_Subtraction": return Narrow(x - y, a, b);
				case "op_Addition": return Narrow(x + y, a, b);
				case "op_Multiply": return Narrow(x * y, a, b);
				case "op_Division": return Narrow(x / y, a, b);
			}
			throw new NotSupportedException(op);
		}
		static object Narrow(double v, object a, object b)
		{
			if (a is int && b is int) return (int)v;
			if (a is double || b is double) return v;
			return (float)v;
		}

		public static float UnboxSingle(object o) { return Convert.ToSingle(o, CultureInfo.InvariantCulture); }
		public static string op_Addition(object a, object b) { return Convert.ToString(a, CultureInfo.InvariantCulture) + Convert.ToString(b, CultureInfo.InvariantCulture); }

		public static object Coerce(object o, Type type)
		{
			if (o == null || type.IsInstanceOfType(o)) return o;
			return Convert.ChangeType(o, type, CultureInfo.InvariantCulture);
		}

		public static object SetProperty(object target, string name, object value)
		{
			Type t = target as Type ?? target.GetType();
			object self = target is Type ? null : target;
			PropertyInfo p = t.GetProperty(name, Any);
			if (p != null) { p.SetValue(self, Coerce(value, p.PropertyType), null); return value; }
			FieldInfo f = t.GetField(name, Any);
			if (f != null) { f.SetValue(self, Coerce(value, f.FieldType)); return value; }
			throw new MissingMemberException(t.Name, name);
		}

		public static object Invoke(object target, string name, object[] args)
		{
			Type t = target as Type ?? target.GetType();
			object self = target is Type ? null : target;
			foreach (MethodInfo m in t.GetMethods(Any))
			{
				if (m.Name != name || m.GetParameters().Length != args.Length) continue;
				ParameterInfo[] ps = m.GetParameters();
				bool fits = true;
				for (int i = 0; i < ps.Length && fits; i++)
					fits = args[i] == null ? !ps[i].ParameterType.IsValueType : ps[i].ParameterType.IsInstanceOfType(args[i]);
				if (fits) return m.Invoke(self, args);
			}
			throw new MissingMethodException(t.Name, name);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string s)
		{
			int v;
			return int.TryParse((s ?? string.Empty).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
		}
	}

	public static class UnityRuntimeServices
	{
		// Hands back what the method returns; a coroutine's IEnumerator is yielded by the caller.
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			return Boo.Lang.Runtime.RuntimeServices.Invoke(target, name, args);
		}
		public static IEnumerator GetEnumerator(object o) { return ((IEnumerable)o).GetEnumerator(); }
		public static void Update(IEnumerator e, object value) { }
	}

	// UnityScript's growable Array.
	public class Array : ArrayList
	{
		public object Shift() { object first = this[0]; RemoveAt(0); return first; }
	}
}
