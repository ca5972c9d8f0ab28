// Stand-in for the two script runtimes that the scripts import (Boo.Lang and UnityScript.Lang): a small working
// replacement written for this project from its callers. No registry serves the real ones.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang
{
	[AttributeUsage(AttributeTargets.All)]
	public class DuckTypedAttribute : Attribute { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Applies an operator to boxed numbers: int with int stays int, with a float it is float.</summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			dynamic a = lhs, b = rhs;
			switch (operatorName)
			{
				case "op_Addition": return a + b;
				case "op_Multiply": return a * b;
				case "op_Division": return a / b;
				case "op_Modulus": return a % b;
				case "op_GreaterThanOrEqual": return a >= b;
				case "op_LessThanOrEqual": return a <= b;
			}
			throw new ArgumentException("No operator " + operatorName);
		}

		/// <summary>Calls a method by name: a static one when the target is a type.</summary>
		public static object Invoke(object target, string name, object[] args)
		{
			Type type = target as Type ?? target.GetType();
			var flags = BindingFlags.InvokeMethod | BindingFlags.Public | (target is Type ? BindingFlags.Static : BindingFlags.Instance);
			return type.InvokeMember(name, flags, null, target is Type ? null : target, args);
		}

		public static bool ToBool(object value) => value is bool b ? b : value != null && !(value is IConvertible c && c.ToDouble(null) == 0);

		public static int UnboxInt32(object value) => Convert.ToInt32(value);

		/// <summary>Joins text when either side is a string, else adds the numbers.</summary>
		public static object op_Addition(object lhs, object rhs) =>
			lhs is string || rhs is string ? Text(lhs) + Text(rhs) : InvokeBinaryOperator("op_Addition", lhs, rhs);

		static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(float value) => (int)value;
	}

	public static class UnityRuntimeServices
	{
		/// <summary>Reads a property or field by name, public or not.</summary>
		public static object GetProperty(object target, string name)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				PropertyInfo property = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
				if (property != null) return property.GetValue(target);
				FieldInfo field = t.GetField(name, flags | BindingFlags.DeclaredOnly);
				if (field != null) return field.GetValue(target);
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}
	}
}
