// Stand-in for Rhino's command-line writer, written for this project; it is not RhinoCommon.
using System;
using System.IO;

namespace Rhino
{
    public static class RhinoApp
    {
        // The process's own standard output: the plug-in replaces Console.Out and calls this itself.
        static readonly TextWriter command_line = new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true };

        public static void WriteLine(string message)
        {
            command_line.WriteLine(message);
        }

        public static void Write(string message)
        {
            command_line.Write(message);
        }
    }
}
