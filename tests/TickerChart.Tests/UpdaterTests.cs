using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using Xunit;

namespace TickerChart.Tests
{
    // Runs TickerChartUpdater.exe from its start in a program folder made for each test.
    public class UpdaterTests
    {
        static string NewProgramFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tcupd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "newupdates"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TickerChartUpdater.exe"), Path.Combine(dir, "TickerChartUpdater.exe"));
            return dir;
        }

        // A TickerChartLive.exe that leaves a mark when the updater restarts it.
        static void WriteProgram(string path, string mark)
        {
            File.WriteAllText(path, "#!/bin/sh\necho " + mark + " > \"$(dirname \"$0\")/started.txt\"\n");
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
        }

        static string Md5(string path)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(path))).Replace("-", "");
        }

        static void WriteActions(string dir, params string[] lines)
        {
            File.WriteAllText(Path.Combine(dir, "newupdates", "actionsFile.txt"), "ACTIONS\r\n" + string.Join("\r\n", lines) + "\r\nEND");
        }

        static void RunUpdater(string dir)
        {
            var psi = new ProcessStartInfo("mono", "TickerChartUpdater.exe") { WorkingDirectory = dir, UseShellExecute = false };
            using (var p = Process.Start(psi))
                Assert.True(p.WaitForExit(60000));
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(dir, "started.txt")); i++)
                System.Threading.Thread.Sleep(100);
        }

        [Fact]
        public void AppliesUpdateAndRestartsProgram()
        {
            string dir = NewProgramFolder();
            File.WriteAllText(Path.Combine(dir, "Data.dll"), "old");
            WriteProgram(Path.Combine(dir, "TickerChartLive.exe"), "old");
            File.WriteAllText(Path.Combine(dir, "newupdates", "Data.dll"), "new");
            WriteProgram(Path.Combine(dir, "newupdates", "TickerChartLive.exe"), "new");
            WriteActions(dir, "CCOPY_FILE|DData.dll|H" + Md5(Path.Combine(dir, "newupdates", "Data.dll")),
                "CCOPY_FILE|DTickerChartLive.exe|H" + Md5(Path.Combine(dir, "newupdates", "TickerChartLive.exe")));

            RunUpdater(dir);

            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "Data.dll")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "started.txt")).Trim());
            Assert.False(Directory.Exists(Path.Combine(dir, "newupdates")));
            Assert.False(Directory.Exists(Path.Combine(dir, "workingdlls")));
            Assert.False(Directory.Exists(Path.Combine(dir, "oldupdates")));
        }

        [Fact]
        public void InstallsAFileThatTheUpdatePutsInASubfolder()
        {
            string dir = NewProgramFolder();
            WriteProgram(Path.Combine(dir, "TickerChartLive.exe"), "old");
            Directory.CreateDirectory(Path.Combine(dir, "newupdates", "ar"));
            File.WriteAllText(Path.Combine(dir, "newupdates", "ar", "Texts.dll"), "new");
            WriteProgram(Path.Combine(dir, "newupdates", "TickerChartLive.exe"), "new");
            WriteActions(dir, "CCOPY_FILE|Dar/Texts.dll|H" + Md5(Path.Combine(dir, "newupdates", "ar", "Texts.dll")),
                "CCOPY_FILE|DTickerChartLive.exe|H" + Md5(Path.Combine(dir, "newupdates", "TickerChartLive.exe")));

            RunUpdater(dir);

            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "ar", "Texts.dll")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "started.txt")).Trim());
            Assert.False(Directory.Exists(Path.Combine(dir, "workingdlls")));
        }

        [Fact]
        public void WrongHashKeepsProgramFilesAndLogsIt()
        {
            string dir = NewProgramFolder();
            File.WriteAllText(Path.Combine(dir, "Data.dll"), "old");
            WriteProgram(Path.Combine(dir, "TickerChartLive.exe"), "old");
            File.WriteAllText(Path.Combine(dir, "newupdates", "Data.dll"), "new");
            WriteActions(dir, "CCOPY_FILE|DData.dll|H00000000000000000000000000000000");

            RunUpdater(dir);

            Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "Data.dll")));
            Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "started.txt")).Trim());
            Assert.Contains("incorrect file hash", File.ReadAllText(Path.Combine(dir, "tickerchartupdater.log")));
            Assert.False(Directory.Exists(Path.Combine(dir, "newupdates")));
        }

        [Fact]
        public void InvalidActionsFileChangesNothing()
        {
            string dir = NewProgramFolder();
            File.WriteAllText(Path.Combine(dir, "Data.dll"), "old");
            WriteProgram(Path.Combine(dir, "TickerChartLive.exe"), "old");
            File.WriteAllText(Path.Combine(dir, "newupdates", "Data.dll"), "new");
            File.WriteAllText(Path.Combine(dir, "newupdates", "actionsFile.txt"), "CCOPY_FILE|DData.dll|Hx");

            RunUpdater(dir);

            Assert.Equal("old", File.ReadAllText(Path.Combine(dir, "Data.dll")));
            Assert.Contains("Invalid Actions File", File.ReadAllText(Path.Combine(dir, "tickerchartupdater.log")));
        }

        [Fact]
        public void RestoresPreviousFilesLeftInOldUpdates()
        {
            // An update stopped between its two folder moves: the previous files wait in oldupdates.
            string dir = NewProgramFolder();
            Directory.CreateDirectory(Path.Combine(dir, "oldupdates"));
            File.WriteAllText(Path.Combine(dir, "oldupdates", "Data.dll"), "previous");
            WriteProgram(Path.Combine(dir, "oldupdates", "TickerChartLive.exe"), "previous");
            File.WriteAllText(Path.Combine(dir, "newupdates", "Data.dll"), "new");
            WriteActions(dir, "CCOPY_FILE|DData.dll|H" + Md5(Path.Combine(dir, "newupdates", "Data.dll")));

            RunUpdater(dir);

            Assert.Equal("previous", File.ReadAllText(Path.Combine(dir, "Data.dll")));
            Assert.Equal("previous", File.ReadAllText(Path.Combine(dir, "started.txt")).Trim());
            Assert.False(Directory.Exists(Path.Combine(dir, "oldupdates")));
        }

        [Fact]
        public void ReplacesAFileThatStaysInTheProgramFolder()
        {
            // A text file is not moved aside before the update, so the new one meets the old one.
            string dir = NewProgramFolder();
            File.WriteAllText(Path.Combine(dir, "Data.dll"), "old");
            File.WriteAllText(Path.Combine(dir, "readme.txt"), "old");
            WriteProgram(Path.Combine(dir, "TickerChartLive.exe"), "old");
            File.WriteAllText(Path.Combine(dir, "newupdates", "Data.dll"), "new");
            File.WriteAllText(Path.Combine(dir, "newupdates", "readme.txt"), "new");
            WriteProgram(Path.Combine(dir, "newupdates", "TickerChartLive.exe"), "new");
            WriteActions(dir, "CCOPY_FILE|DData.dll|H" + Md5(Path.Combine(dir, "newupdates", "Data.dll")),
                "CCOPY_FILE|Dreadme.txt|H" + Md5(Path.Combine(dir, "newupdates", "readme.txt")),
                "CCOPY_FILE|DTickerChartLive.exe|H" + Md5(Path.Combine(dir, "newupdates", "TickerChartLive.exe")));

            RunUpdater(dir);

            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "readme.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "Data.dll")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "started.txt")).Trim());
        }
    }
}
