using System;
using System.Globalization;
using Melratia.wdapi_dotnet;

/* Prints each status code given on the command line (0x-prefixed hex or decimal) with its text */
foreach (string arg in args)
{
	UInt32 dwStatus = arg.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
		? UInt32.Parse(arg.Substring(2), NumberStyles.HexNumber)
		: UInt32.Parse(arg);
	Console.WriteLine("0x{0:X8} {1}", dwStatus, utils.Stat2Str(dwStatus));
}
