using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Common;
using TickerChartLive_Properties;
using Xunit;

namespace TickerChart.Tests
{
    // The program's start, and what the main window's Load handler starts: the quote field map
    // that the quotes topic reads.
    public class StartupTests
    {
        // The built program, started under Mono with its own HOME that holds the settings file the
        // program writes (so the first-run dialog does not show), runs MDI's Load to its end and
        // then waits in the login dialog.
        [Fact]
        public void ProgramRunsMainWindowLoadAndWaitsInLoginDialog()
        {
            // The test project's build puts the program and its updater beside the test assembly.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(dir, "TickerChartLive.exe");
            string home = Path.Combine(Path.GetTempPath(), "tcstart-" + Guid.NewGuid().ToString("N"));
            // Mono puts LocalApplicationData at HOME/.local/share; InitWorkSpace looks for this file.
            string settings = Path.Combine(home, ".local", "share", "TickerChart.com") + Path.DirectorySeparatorChar
                + WorkSpaceUtils.GetApplicationPropertiesPath().Substring(FilesPaths.UserLocalAppDataPath.Length);
            // As the first-run dialog stores its defaults (left to right: English; Classic theme).
            var applicationProperties = new clsApplicationProperties();
            applicationProperties.MainFormSettings.ApplicationLanguage = ApplicationLanguage.ENGLISH;
            applicationProperties.GeneralFormat.CurrentTheme = ObtaRia.ApplicationTheme.Classic;
            clsProperties properties = applicationProperties;
            clsPropertiesReadWrite.WriteProperties(ref properties, settings);
            Assert.True(File.Exists(settings));

            string log = Path.Combine(dir, "Logs", "TickerChartLive.log");
            long logStart = File.Exists(log) ? new FileInfo(log).Length : 0;
            string NewLog()
            {
                if (!File.Exists(log)) return "";
                using (var stream = new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    stream.Seek(Math.Min(logStart, stream.Length), SeekOrigin.Begin);
                    return new StreamReader(stream).ReadToEnd();
                }
            }

            var start = new ProcessStartInfo("mono", "--debug \"" + exe + "\"") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            start.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
            using (Process program = Process.Start(start))
            {
                try
                {
                    program.BeginOutputReadLine();
                    program.BeginErrorReadLine();
                    // TrackInitialSettings logs ApplicationStarted in MDI_Load after the services start.
                    for (int i = 0; i < 450 && !program.HasExited && !NewLog().Contains(" ApplicationStarted |"); i++)
                        Thread.Sleep(100);
                    Assert.Contains(" ApplicationStarted |", NewLog());
                    Assert.False(program.WaitForExit(4000), "the program ended instead of waiting in the login dialog");
                }
                finally
                {
                    if (!program.HasExited) program.Kill();
                    program.WaitForExit(10000);
                    Directory.Delete(home, true);
                }
            }
        }

        // Every client name and every server name stands once, so the map builds, and a client
        // name maps to its server field and back.
        [Fact]
        public void QuoteFieldMapBuildsAndMapsEachClientNameBothWays()
        {
            Type type = typeof(TickerChartLive.Services.AvailableColumns.AvailableColumnsService).Assembly.GetType("TickerChartLive.StaticColumnsService", true);
            object map = Activator.CreateInstance(type);
            string Call(string method, string field) => (string)type.GetMethod(method).Invoke(map, new object[] { field });

            Assert.Equal("dVdf", Call("GetServerKey", "V_Diff"));
            Assert.Equal("V_Diff", Call("GetClientKey", "dVdf"));
            Assert.True((bool)type.GetMethod("IsIndicatorOnClient").Invoke(map, new object[] { "d_Vol_Chng" }));
        }

        // A click whose handler fails (as a chart screen's constructor does behind the chart
        // control's password check) goes to the program's handler of such errors, joined as Main
        // joins it, and the clicked toolbar button then holds the mouse no longer.
        [Fact]
        public void AFailedClickLeavesTheMouseFree()
        {
            var handler = (ThreadExceptionEventHandler)Delegate.CreateDelegate(typeof(ThreadExceptionEventHandler), typeof(GlobalLinks).Assembly.GetType("Startup.Program", true).GetMethod("OnThreadException", BindingFlags.NonPublic | BindingFlags.Static));
            ObtaRia.Main.SetTheme(ObtaRia.ApplicationTheme.DarkTheme);
            var button = new FenvoVo.CustomControls.ImagedButton { Size = new System.Drawing.Size(40, 40) };
            button.Click += (sender, e) => throw new NullReferenceException();
            var window = new System.Windows.Forms.Form();
            window.Controls.Add(button);
            window.Show();
            // The press and the release, handed to the button as Mono's X11 driver hands them.
            Assembly forms = typeof(System.Windows.Forms.Control).Assembly;
            Type msg = forms.GetType("System.Windows.Forms.Msg", true);
            MethodInfo send = forms.GetType("System.Windows.Forms.XplatUI", true).GetMethod("SendMessage", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            System.Windows.Forms.Application.ThreadException += handler;
            try
            {
                send.Invoke(null, new object[] { button.Handle, Enum.ToObject(msg, 0x201), (IntPtr)1, (IntPtr)(20 << 16 | 20) });
                Assert.True(button.Capture);
                send.Invoke(null, new object[] { button.Handle, Enum.ToObject(msg, 0x202), IntPtr.Zero, (IntPtr)(20 << 16 | 20) });
                Assert.False(button.Capture);
            }
            finally
            {
                System.Windows.Forms.Application.ThreadException -= handler;
                window.Close();
            }
        }
    }
}
