using Privador.OnAirComService;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static OnAirReportTransporter.Tests.TestEnvironment;

namespace OnAirReportTransporter.Tests
{
    public class SettingsTests
    {
        const string Dialog = "OnAirReportTransporter :: Settings";

        [Fact]
        public void SettingsDialog_FirstRunShowsDefaults_SaveIsReadAgainAndOutlivesTheProgram()
        {
            NewWorkDir();
            WriteSchedule(1, false, 3, 30);
            WriteSchedule(2, false, 3, 30);
            using (var main = new Main())
            {
                main.Show();
                // On first run the settings don't pass their checks yet, so Start is disabled.
                Assert.False(Get<Button>(main, "StartBtn").Enabled);
                // Queued before SettingsBtn is clicked, because the dialog opens modally.
                WhenShown(Dialog, f =>
                {
                    Assert.Equal("ftp://localhost/reports", Control<TextBox>(f, "reportsUri").Text);
                    Assert.Equal(60000, Control<NumericUpDown>(f, "timeout").Value);
                    Assert.Equal(new[] { "FDOnAir1", "FDOnAir2" }, Control<ComboBox>(f, "onAirs").Items.Cast<string>().OrderBy(n => n));
                    Assert.Equal("FDOnAir1", Control<ComboBox>(f, "onAirs").Text);
                    Assert.Equal("IP camera URI", Control<Label>(f, "cameraLabel").Text);
                    // Red marks a setting that fails its check: no reports folder or camera is set
                    // yet. Black marks onAir, which passes because instances exist.
                    Assert.Equal(Color.Red, Control<Label>(f, "reportsFolderLabel").ForeColor);
                    Assert.Equal(Color.Red, Control<Label>(f, "cameraLabel").ForeColor);
                    Assert.Equal(Color.Black, Control<Label>(f, "onAirLabel").ForeColor);

                    Control<ComboBox>(f, "cameraType").SelectedIndex = 1;
                    Assert.Equal("Webcam", Control<Label>(f, "cameraLabel").Text);
                    Assert.Equal("Stand-in webcam", Control<ComboBox>(f, "Captures").Items[0]);
                    Control<ComboBox>(f, "Captures").SelectedIndex = 0;
                    Control<ComboBox>(f, "onAirs").SelectedItem = "FDOnAir2";
                    Control<TextBox>(f, "reportsFolder").Text = Path.GetFullPath("reports");
                    Control<TextBox>(f, "placeComment").Text = "Studio";
                    Press(f, "Save");
                });
                Get<Button>(main, "SettingsBtn").PerformClick();

                // The title follows the instance that was saved.
                Assert.Equal("#2: OnAirReportTransporter", main.Text);
                Assert.True(Get<Button>(main, "StartBtn").Enabled);
            }

            // A new AppSettings reads the saved file, so the save outlives Main.
            var again = new AppSettings(new ComRequestsService());
            Assert.Equal(("FDOnAir2", CameraTypes.Web, "Studio", 60000), (again.OnAir, again.CameraType, again.PlaceComment, again.TimeoutFtp));
            Assert.Equal(Path.GetFullPath("reports"), again.ReportsFolder);
        }

        [Fact]
        public void SettingsDialog_WithoutInstances_CancelChangesNothing()
        {
            NewWorkDir();
            var settings = new AppSettings(new ComRequestsService());
            var form = new SettingsForm(settings);
            WhenShown(Dialog, f =>
            {
                // With no schedule files the list holds only this placeholder, shown in red.
                Assert.Equal(new[] { "No OnAirs" }, Control<ComboBox>(f, "onAirs").Items.Cast<string>());
                Assert.Equal(Color.Red, Control<Label>(f, "onAirLabel").ForeColor);
                Control<TextBox>(f, "reportsUri").Text = "ftp://elsewhere/reports";
                Press(f, "Cancel");
            });
            form.ShowDialog();
            // The file is read again, so the default shows Cancel wrote nothing.
            settings.LoadConfigFile();
            Assert.Equal("ftp://localhost/reports", settings.UploadServer);
        }

        [Fact]
        public void CheckServer_SaysCorrectUri_OrShowsTheErrorAndPutsTheSavedUriBack()
        {
            NewWorkDir();
            string good = FtpServer(out _);
            var settings = new AppSettings(new ComRequestsService());
            var form = new SettingsForm(settings);
            string correct = null, error = null;
            WhenShown(Dialog, f =>
            {
                Control<NumericUpDown>(f, "timeout").Value = 5000;
                Control<TextBox>(f, "reportsUri").Text = good;
                // The field is read while the "Correct" box is open, to show the tested URI is
                // still in place.
                WhenShown("Correct", box => { correct = Control<TextBox>(f, "reportsUri").Text; Press(box, "OK"); });
                Press(f, "Check");
                // Replacing "secret" gives a URI the server refuses.
                Control<TextBox>(f, "reportsUri").Text = good.Replace("secret", "wrong");
                WhenShown("SLFtpClient", box => { error = box.Text; Press(box, "OK"); });
                Press(f, "Check");
                // After a failed check, the field goes back to the URI saved before the dialog.
                Assert.Equal("ftp://localhost/reports", Control<TextBox>(f, "reportsUri").Text);
                Press(f, "Cancel");
            });
            form.ShowDialog();
            Assert.Equal(good, correct);
            // box.Text is the error box's caption.
            Assert.Equal("SLFtpClient", error);
        }

        [Fact]
        public void Autostart_WaitsUntilEveryCheckPasses_ThenStartsByItself()
        {
            NewWorkDir();
            var settings = SaveWorkingSettings(FtpServer(out _));
            settings.AutoStart = true;
            settings.ReportsFolder = Path.GetFullPath("later");
            settings.Save();
            int waiters = 0;
            WhenShown("OnAirReportTransporter :: Waiter...", f =>
            {
                waiters++;
                // The reports folder is created inside the waiter, so every check passes on its
                // next round.
                Directory.CreateDirectory("later");
            });
            using (var main = new Main())
            {
                // The waiter ran once while Main was being built, before Show.
                Assert.Equal(1, waiters);
                main.Show();
                Assert.True(Pump(3000, () => Get<Button>(main, "StartBtn").Text == "Stop"));
                Get<Button>(main, "StartBtn").PerformClick();
            }
        }

        [Fact]
        public void Autostart_CancelLeavesTheProgramStopped()
        {
            NewWorkDir();
            var settings = SaveWorkingSettings();
            settings.AutoStart = true;
            settings.ReportsFolder = "missing";
            settings.Save();
            // Cancel on the waiter must leave the program stopped, with the onAir timer off.
            Answer("OnAirReportTransporter :: Waiter...", "Cancel");
            using (var main = new Main())
            {
                main.Show();
                Pump(1000);
                Assert.Equal("Start", Get<Button>(main, "StartBtn").Text);
                Assert.False(Get<System.Collections.Generic.Dictionary<string, Timer>>(main, "_timers")["onAir"].Enabled);
            }
        }

        [Fact]
        public void Checks_EachFailingBranch_IsSetConfigLeavesOutTheUploadServer()
        {
            NewWorkDir();
            var settings = SaveWorkingSettings();
            // The default upload server fails its check, but IsSetConfig still passes, as it
            // leaves that server out.
            Assert.False(settings.PassedSettings["reportsUri"]);
            Assert.True(settings.IsSetConfig());

            // Save is called before each check, since PassedSettings is read after it. Each change
            // must fail its key, and undoing it must pass again.
            void fails(string key, System.Action change, System.Action undo)
            {
                change();
                settings.Save();
                Assert.False(settings.PassedSettings[key], key);
                Assert.False(settings.IsSetConfig());
                undo();
                settings.Save();
                Assert.True(settings.IsSetConfig());
            }
            fails("reportsFolder", () => settings.ReportsFolder = "missing", () => settings.ReportsFolder = Path.GetFullPath("reports"));
            // FDOnAir4 has no schedule file, so the instance isn't found.
            fails("onAir", () => settings.OnAir = "FDOnAir4", () => settings.OnAir = "FDOnAir1");
            fails("camera", () => settings.Camera = "no such device", () => settings.Camera = CameraManager.AvailableWebCams().Keys.First());
            fails("camera", () => { settings.CameraType = CameraTypes.IP; settings.Camera = "http://127.0.0.1:1/x.jpg"; },
                () => { settings.CameraType = CameraTypes.Web; settings.Camera = CameraManager.AvailableWebCams().Keys.First(); });
            // A width of 0 fails the picture size check.
            fails("pictureSize", () => settings.ImageSize = new Size(0, 480), () => settings.ImageSize = new Size(640, 480));

            // A reachable FTP server makes reportsUri pass.
            settings.UploadServer = FtpServer(out _);
            settings.Save();
            Assert.True(settings.PassedSettings["reportsUri"]);
        }
    }
}
