/*
 * Writes an object graph as JSON through a LitJson JsonWriter, picking a form from the runtime
 * type of each value. Each outer Serialize overload wraps a StringBuilder or stream in a writer
 * and passes it to SerializeInternal, then flushes and closes that writer's text writer, so a
 * writer can serve only one call. SerializeInternal recurses through the graph. It writes null,
 * ints and shorts, longs, bools, strings and doubles directly and sends other scalars to
 * JsonMapper. Arrays become JSON arrays, and every other object becomes a JSON object of its
 * public fields.
 */
using LitJson;

namespace Json
{
	using System;
	using System.IO;
	using System.Text;

	public class JsonSerializer
	{
		public static void Serialize(StringBuilder sb, object obj) {
			Serialize(new JsonWriter(sb), obj);
		}

		public static void Serialize(Stream stream, object obj) {
			Serialize(new JsonWriter(new StreamWriter(stream)), obj);
		}

		/// <summary>
		/// Closing also closes whatever the text writer wraps, so a stream given to the stream
		/// overload is closed when this returns.
		/// </summary>
		public static void Serialize(JsonWriter writer, object obj) {
			SerializeInternal(writer, obj);
			writer.TextWriter.Flush();
			writer.TextWriter.Close();
		}

		public static void SerializeInternal(JsonWriter writer, object obj) {
			if (obj == null) {
				writer.Write((string)null);
				return;
			}
			if (JsonTypeJuggler.IsInt(obj)) {
				// IsInt also matches Int16, and a boxed short cannot be unboxed as int, so Convert
				// widens it instead of a cast.
				writer.Write(Convert.ToInt32(obj));
				return;
			}
			if (JsonTypeJuggler.IsLong(obj)) {
				writer.Write((long)obj);
				return;
			}
			if (JsonTypeJuggler.IsBool(obj)) {
				writer.Write((bool)obj);
				return;
			}
			if (JsonTypeJuggler.IsString(obj)) {
				writer.Write((string)obj);
				return;
			}
			if (JsonTypeJuggler.IsDouble(obj)) {
				writer.Write((double)obj);
				return;
			}
			if (Type.GetTypeCode(obj.GetType()) != TypeCode.Object) {
				// Other scalars (float, byte, decimal, char, DateTime, enums...) are written as LitJson's
				// mapper writes them: on the object path their static fields of their own type recurse
				// without end.
				JsonMapper.ToJson(obj, writer);
				return;
			}
			if (JsonTypeJuggler.IsArray(obj)) {
				writer.WriteArrayStart();
				// GetValue is used here instead of an int[] cast because short[] also passes
				// IsInt.
				if (JsonTypeJuggler.IsInt(obj.GetType().GetElementType())) {
					var arr = ((Array)obj);
					for (var i = 0; i < arr.Length; i++) {
						SerializeInternal(writer, arr.GetValue(i));
					}
				} else if (JsonTypeJuggler.IsLong(obj.GetType().GetElementType())) {
					var arr = ((long[])obj);
					for (var i = 0; i < arr.Length; i++) {
						SerializeInternal(writer, arr[i]);
					}
				} else if (JsonTypeJuggler.IsBool(obj.GetType().GetElementType())) {
					var arr = ((bool[])obj);
					for (var i = 0; i < arr.Length; i++) {
						SerializeInternal(writer, arr[i]);
					}
				} else if (JsonTypeJuggler.IsString(obj.GetType().GetElementType())) {
					var arr = ((string[])obj);
					for (var i = 0; i < arr.Length; i++) {
						SerializeInternal(writer, arr[i]);
					}
				} else if (JsonTypeJuggler.IsDouble(obj.GetType().GetElementType())) {
					var arr = ((double[])obj);
					for (var i = 0; i < arr.Length; i++) {
						SerializeInternal(writer, arr[i]);
					}
				} else { // Any other element type; GetValue also boxes value-type elements
					var arr = ((Array)obj);
					for (var i = 0; i < arr.Length; i++) {
						SerializeInternal(writer, arr.GetValue(i));
					}
				}
				writer.WriteArrayEnd();
			} else {
				writer.WriteObjectStart();

				// GetFields returns public fields, static ones included; properties and non-public
				// fields are not written.
				var fields = obj.GetType().GetFields();
				for (var i = 0; i < fields.Length; i++) {
					writer.WritePropertyName(fields[i].Name);
					SerializeInternal(writer, fields[i].GetValue(obj));
				}
				writer.WriteObjectEnd();
			}
		}
	}
}
