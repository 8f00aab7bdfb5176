// Small working replacement of the UnityScript runtime (Boo.Lang and UnityScript.Lang) for the three members that src/ calls.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static Array AddArrays(Type elementType, Array lhs, Array rhs)
		{
			var result = Array.CreateInstance(elementType, lhs.Length + rhs.Length);
			Array.Copy(lhs, result, lhs.Length);
			Array.Copy(rhs, 0, result, lhs.Length, rhs.Length);
			return result;
		}

		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;
		public static string op_Addition(object lhs, string rhs) => lhs + rhs;
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array a) => a.Length;
	}
}
