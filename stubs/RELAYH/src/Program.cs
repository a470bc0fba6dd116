// Stand-in for RELAYH.exe, the clearinghouse's report download program that the host practice
// program installs beside itself; the clearinghouse can't be had. It downloads nothing: it prints
// the receiver name it was given (the first value) and, when its last argument is
// -downloadReports, ends with 1, the code for "reports loaded"; otherwise with 0.
using System;

namespace RELAYH
{
	static class Program
	{
		static int Main(string[] args)
		{
			Console.WriteLine("Downloading reports for " + (args.Length > 0 ? args[0] : ""));
			return args.Length > 0 && args[args.Length - 1] == "-downloadReports" ? 1 : 0;
		}
	}
}
