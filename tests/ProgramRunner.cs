using System;
using System.IO;
using Xunit;

// The tests redirect the shared Console, so they must not run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ELFViewerConsole.Tests
{
    /// <summary>
    /// Runs the program's entry point as a user would and returns what it printed.
    /// </summary>
    static class ProgramRunner
    {
        public static string Data(string name)
        {
            return Path.Combine(AppContext.BaseDirectory, "data", name);
        }

        public static string Run(params string[] args)
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(original);
            }
            return output.ToString();
        }

        /// <summary>
        /// Writes a changed copy of a test file to a temporary file and returns its path.
        /// </summary>
        public static string ChangedCopy(string name, Func<byte[], byte[]> change)
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, change(File.ReadAllBytes(Data(name))));
            return path;
        }
    }
}
