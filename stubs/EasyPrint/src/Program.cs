// Stand-in for Medicare Remit Easy Print, the ERA viewer. It writes the segments of the ERA file
// named by its argument to its output, one a line, and ends. The segment terminator is the
// character that ends an ISA segment, '~' when the file has none.
using System;
using System.IO;

namespace EasyPrint
{
	static class Program
	{
		static void Main(string[] args)
		{
			string text = File.ReadAllText(args[0]).Replace("\r", "").Replace("\n", "");
			char terminator = text.StartsWith("ISA") && text.Length > 105 ? text[105] : '~';
			foreach (string segment in text.Split(new[] { terminator }, StringSplitOptions.RemoveEmptyEntries))
				Console.WriteLine(segment);
		}
	}
}
