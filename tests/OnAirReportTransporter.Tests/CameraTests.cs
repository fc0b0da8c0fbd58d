using Privador.OnAirComService;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static OnAirReportTransporter.Tests.TestEnvironment;

namespace OnAirReportTransporter.Tests
{
    public class CameraTests
    {
        [Theory]
        [InlineData("ip")]
        [InlineData("web")]
        [InlineData("dead")]
        public void CheckImage_ShowsOneFrameAsASnapshot_OrSaysNoneCame(string camera)
        {
            NewWorkDir();
            // A URI on loopback port 1 serves as the camera that never answers; the "dead" case
            // expects no frame from it.
            string uri = camera == "ip" ? CameraServer() : "http://127.0.0.1:1/x.jpg";
            var form = new SettingsForm(new AppSettings(new ComRequestsService()));
            Image image = null;
            string status = null;
            // Handlers are queued before the dialog opens, because ShowDialog blocks until the
            // dialog is closed.
            WhenShown("OnAirReportTransporter :: Settings", f =>
            {
                Control<ComboBox>(f, "cameraType").SelectedIndex = camera == "web" ? 1 : 0;
                if (camera == "web") Control<ComboBox>(f, "Captures").SelectedIndex = 0;
                else Control<ComboBox>(f, "Captures").Text = uri;
                // The 320 by 240 asserted at the end comes from these two values, not from the
                // camera's own frame size.
                Control<NumericUpDown>(f, "imageWidth").Value = 320;
                Control<NumericUpDown>(f, "imageHeight").Value = 240;
                // Queued before "Check image" is pressed, since that press opens the check dialog
                // modally and Press returns only after it closes.
                WhenShown("OnAirReportTransporter :: Check image", c =>
                {
                    image = All(c).OfType<PictureBox>().First().Image;
                    status = All(c).OfType<Label>().First().Text;
                    // Setting DialogResult closes the modal check dialog, which lets the settings
                    // handler go on to Cancel.
                    c.DialogResult = DialogResult.Cancel;
                });
                Press(f, "Check image");
                Press(f, "Cancel");
            });
            form.ShowDialog();
            if (camera == "dead")
                Assert.Equal(("No frame came from the camera", null), (status, image));
            else
                Assert.Equal(new Size(320, 240), image.Size);
        }

        [Fact]
        public void RunningProgram_SnapshotsEachClip_CopiesReports_DropsAClipWhoseCameraIsSilent()
        {
            NewWorkDir();
            var settings = SaveWorkingSettings();
            settings.CameraType = CameraTypes.IP;
            settings.Camera = CameraServer();
            settings.ImageSize = new Size(320, 240);
            settings.AddTextIntoImg = true;
            settings.PlaceComment = "Studio";
            settings.ReportComment = "rc";
            settings.SnapshotOffset = 2;
            settings.Save();
            string today = DateTime.Today.ToString("yyyyMMdd"), yesterday = DateTime.Today.AddDays(-1).ToString("yyyyMMdd");
            // The report has no closing tag and uses CRLF. The copy at the end has LF endings and
            // "</root>" added, so "<root>\r\n<item/>\r\n" becomes "<root>\n<item/>\n</root>\n".
            File.WriteAllText("reports/FDOnAir1_" + today + ".PlayReport", "<root>\r\n<item/>\r\n");
            // Yesterday's report is checked only after NewBroadcastDay is called further down.
            File.WriteAllText("reports/FDOnAir1_" + yesterday + ".PlayReport", "<root>\r\n");

            using (var main = new Main())
            {
                main.Show();
                WriteSchedule(1, false, 6, 5, 11, 17);
                Get<Button>(main, "StartBtn").PerformClick();
                string log() => File.ReadAllText("logs/" + today + "_log.txt");
                // A Stop and Start while clip1's delay is pending: that delay must not shoot for the new run.
                Assert.True(Pump(3000, () => log().Contains("Find new movie")));
                Get<Button>(main, "StartBtn").PerformClick();
                Get<Button>(main, "StartBtn").PerformClick();
                Assert.True(Pump(10000, () => File.Exists("temp/Block1_clip1_Studio.jpg") && File.Exists("temp/FDOnAir1_" + today + "_rc.PlayReport")));
                using (var snapshot = Image.FromFile(Path.GetFullPath("temp/Block1_clip1_Studio.jpg")))
                    Assert.Equal(new Size(320, 240), snapshot.Size);
                Assert.Equal("<root>\n<item/>\n</root>\n", File.ReadAllText("temp/FDOnAir1_" + today + "_rc.PlayReport"));

                var silent = new CameraManager(CameraTypes.IP);
                silent.Init("http://127.0.0.1:1/x.jpg", 1000);
                // The private field is named as a string, so renaming _camera in Main breaks this
                // test only when it runs.
                typeof(Main).GetField("_camera", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(main, silent);
                // Clip2's snapshot has to fail through the swapped camera: the failure is logged
                // and no file is left.
                Assert.True(Pump(12000, () => log().Contains("Can't save snapshot. Snapshot - Block1_clip2_Studio")));
                Assert.False(File.Exists("temp/Block1_clip2_Studio.jpg"));

                Call(main, "NewBroadcastDay");
                Assert.Equal("<root>\n</root>\n", File.ReadAllText("temp/FDOnAir1_" + yesterday + "_rc.PlayReport"));
                // After the Stop and Start above the program is running, so this click stops it
                // before Main is disposed.
                Get<Button>(main, "StartBtn").PerformClick();
            }
        }

        [Theory]
        [InlineData("Left-top", 0, 0)]
        [InlineData("Left-bottom", 0, 1)]
        [InlineData("Right-top", 1, 0)]
        [InlineData("Right-bottom", 1, 1)]
        public void AddTextIntoImage_DrawsInTheNamedCorner(string direction, int right, int bottom)
        {
            // Each quadrant checked below is 200 by 100 pixels. For "Right-bottom", right=1 and
            // bottom=1 select x 200..399 and y 100..199.
            var image = ImageService.ResizeImage(new Bitmap(10, 10), new Size(400, 200));
            Assert.Equal(new Size(400, 200), image.Size);
            var bitmap = (Bitmap)ImageService.AddTextIntoImage(image, "WWWW\nWWWW", 20, 5, direction);
            for (int qx = 0; qx < 2; qx++)
                for (int qy = 0; qy < 2; qy++)
                {
                    // Pixels start fully transparent, so any alpha above 0 marks drawn text.
                    bool drawn = Enumerable.Range(0, 200).Any(x => Enumerable.Range(0, 100).Any(y => bitmap.GetPixel(qx * 200 + x, qy * 100 + y).A > 0));
                    Assert.Equal(qx == right && qy == bottom, drawn);
                }
        }

        [Fact]
        public void SaveJpg_WritesTheQuality_AndNothingForNoImage()
        {
            NewWorkDir();
            Directory.CreateDirectory("temp");
            var image = new Bitmap(320, 240);
            using (var g = Graphics.FromImage(image))
                for (int i = 0; i < 320; i += 4) g.DrawLine(new Pen(Color.FromArgb(i % 256, 255 - i % 256, i * 7 % 256)), i, 0, 320 - i, 240);
            Assert.True(ImageService.SaveJpg(image, "temp\\low.jpg", 10));
            Assert.True(ImageService.SaveJpg(image, "temp\\high.jpg", 95));
            Assert.True(new FileInfo("temp/low.jpg").Length < new FileInfo("temp/high.jpg").Length);
            // A null image gives false and writes no file.
            Assert.False(ImageService.SaveJpg(null, "temp\\none.jpg", 80));
            Assert.False(File.Exists("temp/none.jpg"));
            Assert.Null(ImageService.ResizeImage(null, new Size(10, 10)));
        }
    }
}
