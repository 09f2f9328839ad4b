/*
 * Parses JSON from a stream, a string or an existing reader into a T; each overload ends in
 * LitJson's JsonMapper.ToObject.
 */
using LitJson;

namespace Json
{
	using System.IO;

	public class JsonDeserializer
	{
		public static T Deserialize<T>(Stream s) {
			return Deserialize<T>(new JsonReader(new StreamReader(s)));
		}

		public static T Deserialize<T>(string text) {
			return Deserialize<T>(new JsonReader(text));
		}

		public static T Deserialize<T>(JsonReader reader) {
			return JsonMapper.ToObject<T>(reader);
		}
	}
}
