using OnAirReportTransporter.Properties;
using Privador.OnAirComService;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace OnAirReportTransporter
{
    /// <summary>
    /// The program's settings, kept as user settings, and the checks of the values they point at.
    /// </summary>
    public class AppSettings
    {
        private readonly ComRequestsService _comRequests;

        public AppSettings(ComRequestsService comRequests)
        {
            _comRequests = comRequests;
            LoadConfigFile();
        }

        /// <summary>
        /// Checks of reportsUri, reportsFolder, onAir, camera and pictureSize, made anew on every
        /// load and save.
        /// </summary>
        public Dictionary<string, bool> PassedSettings { get; } = new Dictionary<string, bool>();

        /// <summary>
        /// Probed once a load, since the settings dialog indexes it.
        /// </summary>
        public string[] AvailableOnAirs { get; private set; } = new string[0];

        public void LoadConfigFile()
        {
            Settings.Default.Reload();
            Directory.CreateDirectory(TempFolder);
            AvailableOnAirs = _comRequests.AvailableOnAirs();
            Check();
        }

        public void Save()
        {
            Settings.Default.Save();
            Check();
        }

        /// <summary>
        /// The upload server is left out: UploadFiles checks it itself while running.
        /// </summary>
        public bool IsSetConfig()
        {
            return PassedSettings.Where(p => p.Key != "reportsUri").All(p => p.Value);
        }

        private void Check()
        {
            try
            {
                PassedSettings["reportsUri"] = new FtpManager(UploadServer, TimeoutFtp, IsPosixOS, AfterConnTimeout).IsALive(null);
            }
            catch (UriFormatException)
            {
                PassedSettings["reportsUri"] = false;
            }
            PassedSettings["reportsFolder"] = Directory.Exists(ReportsFolder);
            PassedSettings["onAir"] = AvailableOnAirs.Contains(OnAir);
            if (CameraType == CameraTypes.IP)
            {
                var camera = new IpCamera { IgnoreSsl = IgnoreSSL };
                camera.Init(Camera, TimeoutFtp);
                PassedSettings["camera"] = camera.IsAccessed();
            }
            else
                PassedSettings["camera"] = CameraManager.AvailableWebCams().ContainsKey(Camera);
            PassedSettings["pictureSize"] = ImageSize.Width > 0 && ImageSize.Height > 0;
        }

        /// <summary>
        /// Snapshots and report copies wait here for the upload; relative, like LogManager's logs/.
        /// </summary>
        public string TempFolder => "temp";

        /// <summary>
        /// The reports read are ReportsFolder/&lt;OnAir&gt;_yyyyMMdd.PlayReport.
        /// </summary>
        public string OnAirReportName => OnAir;

        public string OnAir { get => Settings.Default.OnAir; set => Settings.Default.OnAir = value; }
        public string UploadServer { get => Settings.Default.UploadServer; set => Settings.Default.UploadServer = value; }
        public int TimeoutFtp { get => Settings.Default.TimeoutFtp; set => Settings.Default.TimeoutFtp = value; }
        /// <summary>
        /// Seconds.
        /// </summary>
        public int AfterConnTimeout { get => Settings.Default.AfterConnTimeout; set => Settings.Default.AfterConnTimeout = value; }
        public bool IsPosixOS { get => Settings.Default.IsPosixOS; set => Settings.Default.IsPosixOS = value; }
        public string ReportsFolder { get => Settings.Default.ReportsFolder; set => Settings.Default.ReportsFolder = value; }
        /// <summary>
        /// Minutes.
        /// </summary>
        public int ReportsInterval { get => Settings.Default.ReportsInterval; set => Settings.Default.ReportsInterval = value; }
        public int SnapshotOffset { get => Settings.Default.SnapshotOffset; set => Settings.Default.SnapshotOffset = value; }
        public string PlaceComment { get => Settings.Default.PlaceComment; set => Settings.Default.PlaceComment = value; }
        public string ReportComment { get => Settings.Default.ReportComment; set => Settings.Default.ReportComment = value; }
        public CameraTypes CameraType { get => Settings.Default.CameraType; set => Settings.Default.CameraType = value; }
        public string Camera { get => Settings.Default.Camera; set => Settings.Default.Camera = value; }
        public Size ImageSize { get => Settings.Default.ImageSize; set => Settings.Default.ImageSize = value; }
        public int ImageQuality { get => Settings.Default.ImageQuality; set => Settings.Default.ImageQuality = value; }
        public bool AutoStart { get => Settings.Default.AutoStart; set => Settings.Default.AutoStart = value; }
        public bool IgnoreSSL { get => Settings.Default.IgnoreSSL; set => Settings.Default.IgnoreSSL = value; }
        public bool AddTextIntoImg { get => Settings.Default.AddTextIntoImg; set => Settings.Default.AddTextIntoImg = value; }
        public int FontSize { get => Settings.Default.FontSize; set => Settings.Default.FontSize = value; }
        public int TextPadding { get => Settings.Default.TextPadding; set => Settings.Default.TextPadding = value; }
        public string TextDirection { get => Settings.Default.TextDirection; set => Settings.Default.TextDirection = value; }
        public string TextForImage { get => Settings.Default.TextForImage; set => Settings.Default.TextForImage = value; }
    }
}
