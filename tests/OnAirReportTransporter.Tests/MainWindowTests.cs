using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static OnAirReportTransporter.Tests.TestEnvironment;

namespace OnAirReportTransporter.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void OpensWithIconAndInstanceTitle_AutostartsOnLoad_StoppedStaysStoppedThroughTray_Logs()
        {
            NewWorkDir();
            WriteSchedule(3, false, 5, 30);
            var settings = SaveWorkingSettings();
            settings.OnAir = "FDOnAir3";
            settings.AutoStart = true;
            settings.Save();

            using (var main = new Main())
            {
                main.Show();
                // "#3" comes from the instance name FDOnAir3.
                Assert.Equal("#3: OnAirReportTransporter", main.Text);
                Assert.NotNull(main.Icon);
                Assert.NotNull(Get<NotifyIcon>(main, "notifyIcon").Icon);
                var start = Get<Button>(main, "StartBtn");
                // With AutoStart set, the program is already running once shown, so the button
                // reads Stop and this click stops it.
                Assert.Equal("Stop", start.Text);
                start.PerformClick();

                main.WindowState = FormWindowState.Minimized;
                // Hiding from the taskbar is waited for, not checked at once.
                Assert.True(Pump(3000, () => !main.ShowInTaskbar));
                Assert.True(Get<NotifyIcon>(main, "notifyIcon").Visible);

                // The handler is named as a string, so renaming it breaks this test only when it
                // runs.
                Call(main, "NotifyIcon_DoubleClick", main, EventArgs.Empty);
                Assert.Equal(FormWindowState.Normal, main.WindowState);
                Assert.True(main.ShowInTaskbar);
                Assert.False(Get<NotifyIcon>(main, "notifyIcon").Visible);
                Pump(1000);
                Assert.Equal("Start", start.Text);
            }
            string log = File.ReadAllText("logs/" + DateTime.Today.ToString("yyyyMMdd") + "_log.txt");
            Assert.Contains("-> Stop", log);
        }

        [Fact]
        public void ClosingWhileRunning_AsksFirst()
        {
            NewWorkDir();
            SaveWorkingSettings();
            var main = new Main();
            main.Show();
            var start = Get<Button>(main, "StartBtn");
            Assert.True(start.Enabled);
            start.PerformClick();
            Assert.Equal("Stop", start.Text);

            // The answer is queued before Close, because the question box blocks. "No" keeps the
            // form open.
            Answer("Program is working", "No");
            main.Close();
            Assert.False(main.IsDisposed);
            Assert.True(main.Visible);

            Answer("Program is working", "Yes");
            main.Close();
            Assert.True(main.IsDisposed);
            // Main was closed while running, so its timers are stopped here.
            foreach (var timer in Get<System.Collections.Generic.Dictionary<string, Timer>>(main, "_timers").Values) timer.Stop();
            Assert.Contains("-> Start", File.ReadAllText("logs/" + DateTime.Today.ToString("yyyyMMdd") + "_log.txt"));
        }
    }
}
