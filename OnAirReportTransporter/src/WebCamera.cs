using AForge.Video.DirectShow;
using System.Drawing;

namespace OnAirReportTransporter
{
    /// <summary>
    /// Webcam over a VideoCaptureDevice: keeps the latest frame that the running device brings.
    /// </summary>
    class WebCamera : ISLCamera
    {
        private VideoCaptureDevice _device;
        private Bitmap _frame;

        /// <summary>
        /// A copy of the latest frame, or null before the first one.
        /// </summary>
        public Image Frame
        {
            get
            {
                lock (this)
                {
                    return (Image)_frame?.Clone();
                }
            }
        }

        /// <param name="camera">The device's moniker</param>
        /// <param name="timeout">Not used: frames come from the device by themselves</param>
        public void Init(string camera, int timeout)
        {
            _device = new VideoCaptureDevice(camera);
            _device.NewFrame += (s, e) =>
            {
                lock (this)
                {
                    _frame?.Dispose();
                    _frame = (Bitmap)e.Frame.Clone();
                }
            };
        }

        public void Start()
        {
            _device?.Start();
        }

        public void Stop()
        {
            _device?.Stop();
        }
    }
}
