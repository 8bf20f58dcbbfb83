/*
 * Checks the example's log by launching Example.exe under mono with HOME pointed at a fresh
 * temporary folder, then reading ZalveVio/log.txt inside it. RunExample blocks until the child
 * exits and returns its exit code, and each test creates the home folder before calling it.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ZalveVio.Tests
{
    ///----------------------------------
    /// Runs the example as a child process, each with its own home folder.
    ///----------------------------------
    public class LoggerTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own GUID-named folder.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private int RunExample(string arguments)
        {
            var start = new ProcessStartInfo("mono", "Example.exe " + arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process example = Process.Start(start))
            {
                example.WaitForExit();
                return example.ExitCode;
            }
        }

        [Fact]
        public void EachRunAppendsAHeaderAndItsMessages()
        {
            Directory.CreateDirectory(home);
            // The quotes keep "first message" as one argument, so this run logs two messages.
            RunExample("\"first message\" second");
            RunExample("third");

            // Blank lines are dropped, leaving header, two messages, header, one message.
            string[] lines = Array.FindAll(File.ReadAllLines(Path.Combine(home, "ZalveVio", "log.txt")), line => line != "");
            Assert.Equal(5, lines.Length);
            Assert.Matches(@"^========= \d{4}-\d\d-\d\d/\d\d:\d\d:\d\d =========$", lines[0]);
            Assert.EndsWith("\tfirst message", lines[1]);
            Assert.EndsWith("\tsecond", lines[2]);
            Assert.Matches("^========= .* =========$", lines[3]);
            Assert.EndsWith("\tthird", lines[4]);
        }

        [Fact]
        public void AFileInPlaceOfTheFolderIsSwallowed()
        {
            Directory.CreateDirectory(home);
            string blocker = Path.Combine(home, "ZalveVio");
            File.WriteAllText(blocker, "keep");

            // Exit code 0 with the file unchanged means the failure was absorbed without
            // overwriting it.
            Assert.Equal(0, RunExample("lost"));
            Assert.Equal("keep", File.ReadAllText(blocker));
        }
    }
}
