namespace Json
{
	using System;
	using System.Text;

	/// <summary>
	/// A small class of the example's own: its public fields are what gets written.
	/// </summary>
	public class Book
	{
		public string Title;
		public int Pages;
		public long Isbn;
		public bool InPrint;
		public double Price;
		public string[] Tags;
	}

	public class Program
	{
		public static void Main() {
			var book = new Book { Title = "Small Tables", Pages = 212, Isbn = 9780000000002L, InPrint = true, Price = 12.5, Tags = new[] { "data", "json" } };
			var sb = new StringBuilder();
			JsonSerializer.Serialize(sb, book);
			Console.WriteLine(sb);

			var back = JsonDeserializer.Deserialize<Book>(sb.ToString());
			Console.WriteLine("{0}, {1} pages, ISBN {2}, in print: {3}, price {4}, tags: {5}",
				back.Title, back.Pages, back.Isbn, back.InPrint, back.Price, string.Join(", ", back.Tags));
		}
	}
}
