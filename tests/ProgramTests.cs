/*
 * Runs the built MetadataLookup program as a child process with chosen flags and compares its
 * standard output with expected text. Together the tests pin which listing each flag prints and
 * which flag wins when several are given.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace AlgoMetadataLookup.Tests
{
    public class ProgramTests
    {
        const string Alarms = "1|High temperature\n2|Low pressure\n";
        const string Faults = "10|Sensor open circuit\n11|Pump stalled\n";
        const string HiPriAlarms = "100|Overpressure trip\n101|Fire detected\n";

        // Program.Main reads Environment.GetCommandLineArgs(), so the built program is started as a process.
        static string Run(params string[] args)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "MetadataLookup.dll"));
            foreach (var arg in args) start.ArgumentList.Add(arg);
            using var process = Process.Start(start);
            // Output is read to the end before WaitForExit, so a full pipe buffer cannot leave the
            // child blocked.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            // Windows line endings become \n so the expected constants match on every platform.
            return output.Replace("\r\n", "\n");
        }

        [Fact]
        public void AlgoMetadataPrintsFieldOfEveryVersionOfThePaddedAlgorithm()
        {
            const string Algo7 = "Moving average\nWeighted moving average\n";
            Assert.Equal(Algo7, Run("-algoMetadata", "-algo", "7", "-field", "description"));
            // Without -field nothing is printed.
            Assert.Equal("", Run("-algoMetadata", "-algo", "7"));
            // -algoMetadata wins over -alarmToDes here.
            Assert.Equal(Algo7, Run("-alarmToDes", "-algoMetadata", "-algo", "7", "-field", "description"));
        }

        [Fact]
        public void EachListingFlagPrintsItsOwnDataField()
        {
            Assert.Equal(Alarms, Run("-alarmToDes"));
            Assert.Equal(Faults, Run("-faultToDes"));
            Assert.Equal(HiPriAlarms, Run("-hiPriAlmToDes"));
        }

        [Fact]
        public void AlarmWinsOverFaultAndFaultOverHighPriorityAlarm()
        {
            // Flag order on the command line does not matter: alarm wins though given second.
            Assert.Equal(Alarms, Run("-faultToDes", "-alarmToDes"));
            Assert.Equal(Faults, Run("-hiPriAlmToDes", "-faultToDes"));
        }
    }
}
