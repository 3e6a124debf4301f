using System;
using System.Reflection;

namespace norteNia.Core.Utilities {
	/// <summary>
	/// Reads custom attributes of type T (inherited ones included) from a type or member.
	/// </summary>
	public static class AttributeUtility<T> where T : Attribute {
		public static T GetAttribute(MemberInfo member) {
			T[] attributes = GetAttributes(member);
			return attributes.Length > 0 ? attributes[0] : null;
		}

		public static T[] GetAttributes(MemberInfo member) {
			return (T[])member.GetCustomAttributes(typeof(T), true);
		}

		public static bool HasAttribute(MemberInfo member) {
			return member.IsDefined(typeof(T), true);
		}
	}
}
