/*
 * Starts a program from the test output folder, writes the given input to its standard input and
 * returns its exit code with everything it printed to standard output.
 */
using System.Diagnostics;

namespace AVA.Tests
{
    /// <summary>Runs one of the suite's programs (built beside the tests) under Mono, as a user starts it.</summary>
    internal static class ProgramRunner
    {
        public static (int ExitCode, string Output) Run(string exe, string arguments, string input = "", string workingDirectory = null)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe);
            // When the tests run on Mono, the mono launcher is started with the quoted program
            // path as its first argument; otherwise the program is started directly.
            var start = new ProcessStartInfo(Type.GetType("Mono.Runtime") != null ? "mono" : path)
            {
                Arguments = (Type.GetType("Mono.Runtime") != null ? "\"" + path + "\" " : "") + arguments,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                WorkingDirectory = workingDirectory ?? AppDomain.CurrentDomain.BaseDirectory,
            };
            using var process = Process.Start(start);
            process.StandardInput.Write(input);
            // Closing standard input signals end of input, so a program reading to the end does
            // not wait forever.
            process.StandardInput.Close();
            // Output is read before waiting for exit so a full output pipe cannot block the child.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output);
        }
    }
}
