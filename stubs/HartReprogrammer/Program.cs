// Stand-in for the re-programming program ("Hart Reprogrammer.exe") that the main program starts
// from its menu. It only reports that it started, with any arguments it was given, and exits.
using System;

namespace ReprogrammerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            Console.WriteLine("re-programmer stand-in started" + (args.Length > 0 ? ": " + string.Join(" ", args) : ""));
            return 0;
        }
    }
}
