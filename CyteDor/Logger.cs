using System.Diagnostics;

namespace CyteDor
{
    /// <summary>The add-in's trace: each method entered and left, indented, and what it notes.</summary>
    static class Logger
    {
        public static void Enter(string name)
        {
            Trace.WriteLine("> " + name);
            Trace.Indent();
        }

        public static void Leave(string name)
        {
            Trace.Unindent();
            Trace.WriteLine("< " + name);
        }

        public static void Log(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
