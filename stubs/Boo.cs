// Stand-in for the Boo and UnityScript runtimes that the engine ships with the scripts (not served
// by any package registry): only the members the scripts call, doing their work by reflection.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value)
		{
			return value is bool b ? b : value != null;
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}

		public static bool UnboxBoolean(object value)
		{
			return (bool)value;
		}

		/// <summary>Numbers are equal by value whatever their boxed type; anything else by Equals.</summary>
		public static bool EqualityOperator(object a, object b)
		{
			return IsNumber(a) && IsNumber(b) ? Number(a) == Number(b) : Equals(a, b);
		}

		public static object InvokeBinaryOperator(string operatorName, object a, object b)
		{
			int order = Number(a).CompareTo(Number(b));
			switch (operatorName)
			{
				case "op_LessThan": return order < 0;
				case "op_GreaterThan": return order > 0;
				default: throw new MissingMethodException(a.GetType().Name, operatorName);
			}
		}

		public static void SetProperty(object target, string name, object value)
		{
			MemberInfo member = Member(target, name);
			if (member is FieldInfo field)
			{
				field.SetValue(target, value);
			}
			else
			{
				((PropertyInfo)member).SetValue(target, value);
			}
		}

		internal static object GetProperty(object target, string name)
		{
			MemberInfo member = Member(target, name);
			return member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target);
		}

		/// <summary>The public field or property of that name; a missing one fails as Boo does.</summary>
		static MemberInfo Member(object target, string name)
		{
			Type type = target.GetType();
			return (MemberInfo)type.GetField(name) ?? type.GetProperty(name) ?? throw new MissingMemberException(type.Name, name);
		}

		static bool IsNumber(object value)
		{
			return value is IConvertible c && c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.Decimal;
		}

		static double Number(object value)
		{
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			return Boo.Lang.Runtime.RuntimeServices.GetProperty(target, name);
		}

		/// <summary>Calls the public method of that name on the target with the given arguments.</summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			MethodInfo method = target.GetType().GetMethod(name) ?? throw new MissingMethodException(target.GetType().Name, name);
			return method.Invoke(target, args);
		}
	}
}
