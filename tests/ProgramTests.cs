/*
 * Checks the launcher's console output by running Program.Main with standard output redirected to
 * a string, then comparing the captured text. Launched apps start as local processes, so "sleep 1"
 * runs and then ends.
 */
namespace XboxLauncher.Tests
{
    using System;
    using System.IO;
    using Xunit;

    public class ProgramTests
    {
        private static string Run(params string[] args)
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Program.Main(args);
            }
            finally
            {
                // Restored in finally so that an exception from Main cannot leave later tests
                // writing into this buffer.
                Console.SetOut(original);
            }

            return output.ToString();
        }

        [Fact]
        public void LaunchPrintsEachStateUntilTerminated()
        {
            // The empty last entry makes the joined text end with a newline after "Finished".
            string[] lines = { "Launching: sleep 1", "App state:Running", "App state:Terminated", "Finished", string.Empty };
            Assert.Equal(string.Join(Environment.NewLine, lines), Run("127.0.0.1", "sleep", "1"));
            // An argument containing a space is expected to be echoed in quotes.
            Assert.StartsWith("Launching: true \"a b\" c" + Environment.NewLine, Run("127.0.0.1", "true", "a b", "c"));
        }

        [Fact]
        public void OneArgumentPrintsUsage()
        {
            Assert.Equal("Usage: xblaunch {ip} {appId} {arg1} {arg2}.." + Environment.NewLine, Run("127.0.0.1"));
        }

        [Fact]
        public void AppThatCannotStartPrintsTheException()
        {
            string output = Run("127.0.0.1", "no-such-app");
            // With no further arguments, the echoed command still ends in a space.
            Assert.StartsWith("Launching: no-such-app " + Environment.NewLine, output);
            Assert.Contains("Exception", output);
            Assert.DoesNotContain("Finished", output);
        }
    }
}
