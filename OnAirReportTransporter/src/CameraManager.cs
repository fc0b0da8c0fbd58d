using AForge.Video.DirectShow;
using System.Collections.Generic;
using System.Drawing;

namespace OnAirReportTransporter
{
    /// <summary>
    /// The camera of the type chosen in settings: IP through IpCamera, Web through WebCamera.
    /// </summary>
    public class CameraManager : ISLCamera
    {
        private readonly ISLCamera _camera;

        public CameraManager(CameraTypes type, bool ignoreSsl = false)
        {
            if (type == CameraTypes.Web)
                _camera = new WebCamera();
            else
                _camera = new IpCamera { IgnoreSsl = ignoreSsl };
        }

        /// <summary>
        /// Moniker to name of every video input device.
        /// </summary>
        public static Dictionary<string, string> AvailableWebCams()
        {
            var cams = new Dictionary<string, string>();
            foreach (FilterInfo device in new FilterInfoCollection(FilterCategory.VideoInputDevice))
                cams[device.MonikerString] = device.Name;
            return cams;
        }

        public Image Frame => _camera.Frame;

        public void Init(string camera, int timeout) => _camera.Init(camera, timeout);

        public void Start() => _camera.Start();

        public void Stop() => _camera.Stop();
    }
}
