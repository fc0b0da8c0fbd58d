using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OnAirReportTransporter
{
    /// <summary>
    /// The "Check image" dialog: one frame from the camera, treated as a snapshot would be
    /// (resized, the text when enabled, saved at the JPEG quality), or word that no frame came.
    /// </summary>
    public class CheckCameraSettings : Form
    {
        private readonly PictureBox picture = new PictureBox();
        private readonly Label status = new Label();

        public CheckCameraSettings(int width, int height, int quality, string camera, CameraTypes cameraType,
            bool ignoreSsl, string text, int timeout, bool addText, int fontSize, int padding, string direction)
        {
            Text = "OnAirReportTransporter :: Check image";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(Math.Max(width, 320), Math.Max(height, 240) + status.Height);
            status.Dock = DockStyle.Top;
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(picture);
            Controls.Add(status);

            Image frame = GetFrame(camera, cameraType, ignoreSsl, timeout);
            Image snapshot = ImageService.ResizeImage(frame, new Size(width, height));
            if (addText)
                snapshot = ImageService.AddTextIntoImage(snapshot, text, fontSize, padding, direction);

            string file = Path.GetTempFileName();
            if (ImageService.SaveJpg(snapshot, file, quality))
            {
                // A decoded copy: Mono leaves a JPEG read from a stream unpainted on first show.
                picture.Image = new Bitmap(Image.FromStream(new MemoryStream(File.ReadAllBytes(file))));
                status.Text = string.Format("{0} x {1}, quality {2}", width, height, quality);
            }
            else
                status.Text = "No frame came from the camera";
            File.Delete(file);
        }

        /// <summary>
        /// Waits for the first frame up to the timeout.
        /// </summary>
        private static Image GetFrame(string camera, CameraTypes cameraType, bool ignoreSsl, int timeout)
        {
            var cam = new CameraManager(cameraType, ignoreSsl);
            cam.Init(camera, timeout);
            cam.Start();
            var watch = Stopwatch.StartNew();
            Image frame = cam.Frame;
            while (frame == null && watch.ElapsedMilliseconds < timeout && cameraType == CameraTypes.Web)
            {
                System.Threading.Thread.Sleep(50);
                frame = cam.Frame;
            }
            cam.Stop();
            return frame;
        }
    }
}
