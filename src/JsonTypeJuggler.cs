/*
 * Classifies values and types for the serializer by comparing a type's simple Name, ordinally,
 * with the name of a built-in type. Each check has an object overload that calls GetType and
 * delegates to the Type overload, so a null object throws; the serializer tests for null before
 * calling any of them.
 */
namespace Json
{
	using System;

	internal class JsonTypeJuggler
	{
		public static bool IsInt(object o) {
			return IsInt(o.GetType());
		}

		/// <summary>
		/// Only the Name is compared, not the namespace: short gives "Int16" and matches, while
		/// ushort gives "UInt16" and does not.
		/// </summary>
		public static bool IsInt(Type t) {
			var name = t.Name;
			return ((string.Compare(name, typeof(int).Name, StringComparison.Ordinal) == 0) ||
				(string.Compare(name, typeof(short).Name, StringComparison.Ordinal) == 0));
		}

		public static bool IsLong(object o) {
			return IsLong(o.GetType());
		}

		/// <summary>
		/// Only Int64 counts here; other wide integer types are not included.
		/// </summary>
		public static bool IsLong(Type t) {
			var name = t.Name;
			return string.Compare(name, typeof(long).Name, StringComparison.Ordinal) == 0;
		}

		public static bool IsBool(object o) {
			return IsBool(o.GetType());
		}

		public static bool IsBool(Type t) {
			var name = t.Name;
			return string.Compare(name, typeof(bool).Name, StringComparison.Ordinal) == 0;
		}

		public static bool IsDouble(object o) {
			return IsDouble(o.GetType());
		}

		public static bool IsDouble(Type t) {
			var name = t.Name;
			return string.Compare(name, typeof(double).Name, StringComparison.Ordinal) == 0;
		}

		public static bool IsString(object o) {
			return IsString(o.GetType());
		}

		public static bool IsString(Type t) {
			var name = t.Name;
			return string.Compare(name, typeof(string).Name, StringComparison.Ordinal) == 0;
		}

		public static bool IsArray(object o) {
			return IsArray(o.GetType());
		}

		public static bool IsArray(Type t) {
			return t.IsArray;
		}
	}
}
