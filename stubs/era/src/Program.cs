// Stand-in for era.exe, the host practice program's ERA posting program. It posts nothing: it
// reads the ERA file named by its last argument and ends with 0 (success) when the file holds an
// 835 transaction (ST*835), otherwise with 2.
using System;
using System.IO;

namespace Era
{
	static class Program
	{
		static int Main(string[] args)
		{
			return File.ReadAllText(args[args.Length - 1]).Contains("ST*835") ? 0 : 2;
		}
	}
}
