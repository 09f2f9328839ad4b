/*
 * Checks through xUnit that JsonSerializer writes public fields, arrays and structs as JSON to a
 * StringBuilder, a stream or a caller's JsonWriter. It also checks that JsonDeserializer reads one
 * item back from a string, a stream or a JsonReader. Sample, Item and Spot are the shapes under
 * test, Write and AssertItem are shared helpers, and every read test parses ItemJson.
 */
namespace Json
{
	using System;
	using System.IO;
	using System.Text;
	using LitJson;
	using Xunit;

	public class Sample
	{
		/// <summary>
		/// A static field: the expected output puts it last, after all instance fields.
		/// </summary>
		public static string Kind = "sample";
		public int Count;
		public short Small;
		public long Big;
		public bool On;
		public string Label;
		public double Ratio;
		public object Nothing;
		public float Single;
		public byte Octet;
		public decimal Money;
		public DateTime When;
		public DayOfWeek Day;
		/// <summary>
		/// A property, not a field, and the expected output has no Hidden key.
		/// </summary>
		public int Hidden { get; set; }
	}

	public class Item
	{
		public string Label;
		public long Big;
		public double[] Values;
	}

	public struct Spot
	{
		public int X;
	}

	public class JsonTests
	{
		/// <summary>
		/// Big is 5000000000, above the int range, so reading it back tests long handling.
		/// </summary>
		const string ItemJson = "{\"Label\":\"box\",\"Big\":5000000000,\"Values\":[1.5,2.25]}";

		static string Write(object obj) {
			var sb = new StringBuilder();
			JsonSerializer.Serialize(sb, obj);
			return sb.ToString();
		}

		static void AssertItem(Item item) {
			Assert.Equal("box", item.Label);
			Assert.Equal(5000000000L, item.Big);
			Assert.Equal(new[] { 1.5, 2.25 }, item.Values);
		}

		[Fact]
		public void SerializesPublicFieldsToStringBuilder() {
			var obj = new Sample { Count = 3, Small = 7, Big = 5000000000L, On = true, Label = "a\"b", Ratio = 0.5, Hidden = 9,
				Single = 1.5f, Octet = 200, Money = 2.25m, When = new DateTime(2026, 12, 13, 10, 11, 12), Day = DayOfWeek.Friday };
			// Keys follow declaration order. The quote in Label is escaped, the null object writes
			// null, DateTime becomes a quoted string and DayOfWeek.Friday writes as its number 5.
			Assert.Equal("{\"Count\":3,\"Small\":7,\"Big\":5000000000,\"On\":true,\"Label\":\"a\\\"b\",\"Ratio\":0.5,\"Nothing\":null,\"Single\":1.5,\"Octet\":200,\"Money\":2.25,\"When\":\"12/13/2026 10:11:12\",\"Day\":5,\"Kind\":\"sample\"}", Write(obj));
		}

		[Fact]
		public void SerializesArraysOfEachKind() {
			var obj = new object[] {
				new[] { 1, 2 }, new short[] { 3 }, new[] { 4L }, new[] { true, false },
				new[] { "x", null }, new[] { 1.5 }, new[] { new Item { Label = "i" } }, new object[] { null, 6 },
				new[] { 0.5f }, new byte[] { 8 }, new[] { 1.75m }, new[] { DayOfWeek.Monday }, new[] { new Spot { X = 9 } }
			};
			// The enum element Monday writes as 1, unset Item fields write 0 and null, and the
			// Spot struct writes as an object.
			Assert.Equal("[[1,2],[3],[4],[true,false],[\"x\",null],[1.5],[{\"Label\":\"i\",\"Big\":0,\"Values\":null}],[null,6],[0.5],[8],[1.75],[1],[{\"X\":9}]]", Write(obj));
		}

		[Fact]
		public void SerializesToStreamAndClosesIt() {
			var stream = new MemoryStream();
			JsonSerializer.Serialize(stream, new Item { Label = "s" });
			// A closed MemoryStream reports CanWrite false, yet ToArray still returns its bytes.
			Assert.False(stream.CanWrite);
			Assert.Equal("{\"Label\":\"s\",\"Big\":0,\"Values\":null}", Encoding.UTF8.GetString(stream.ToArray()));
		}

		[Fact]
		public void SerializesThroughCallersWriter() {
			var text = new StringWriter();
			var writer = new JsonWriter(text);
			writer.WriteArrayStart();
			// SerializeInternal adds values inside the array the caller opened and leaves the
			// writer open.
			JsonSerializer.SerializeInternal(writer, 1);
			JsonSerializer.SerializeInternal(writer, new[] { "y" });
			writer.WriteArrayEnd();
			Assert.Equal("[1,[\"y\"]]", text.ToString());

			text = new StringWriter();
			JsonSerializer.Serialize(new JsonWriter(text), new[] { 2L });
			Assert.Equal("[2]", text.ToString());
			// Serialize given a JsonWriter disposes the StringWriter beneath it, so a later write
			// throws.
			Assert.Throws<System.ObjectDisposedException>(() => text.Write('x'));
		}

		[Fact]
		public void DeserializesFromString() {
			AssertItem(JsonDeserializer.Deserialize<Item>(ItemJson));
		}

		[Fact]
		public void DeserializesFromStream() {
			AssertItem(JsonDeserializer.Deserialize<Item>(new MemoryStream(Encoding.UTF8.GetBytes(ItemJson))));
		}

		[Fact]
		public void DeserializesFromReaderAndRejectsMalformedText() {
			AssertItem(JsonDeserializer.Deserialize<Item>(new JsonReader(new StringReader(ItemJson))));
			// Text that stops after a key's colon must raise JsonException.
			Assert.Throws<JsonException>(() => JsonDeserializer.Deserialize<Item>(new JsonReader("{\"Label\": ")));
		}
	}
}
