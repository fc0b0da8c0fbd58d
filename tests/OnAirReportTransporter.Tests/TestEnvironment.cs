using OnAirReportTransporter;
using Privador.OnAirComService;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OnAirReportTransporter.Tests
{
    /// <summary>
    /// What the tests share: a fresh working folder and settings per test, the playout stand-in's
    /// schedule files, local servers, reflection into the forms and the message pump.
    /// </summary>
    static class TestEnvironment
    {
        public static string Schedules => Path.Combine(Environment.CurrentDirectory, "schedules");

        /// <summary>
        /// A new working folder (logs/ and temp/ land there), default settings and no instance.
        /// </summary>
        public static string NewWorkDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "oart-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            Directory.CreateDirectory(Schedules);
            Directory.CreateDirectory("reports");
            Environment.SetEnvironmentVariable("ONAIR_SCHEDULES", Schedules);
            var settings = (ApplicationSettingsBase)typeof(AppSettings).Assembly
                .GetType("OnAirReportTransporter.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.Reset();
            return dir;
        }

        /// <summary>
        /// Writes FDOnAir&lt;n&gt;.txt: a block head starting now and clips at the given seconds from
        /// now, each lasting the given seconds.
        /// </summary>
        public static void WriteSchedule(int instance, bool paused, int clipSeconds, params int[] clipStarts)
        {
            string at(int s) => DateTime.Now.AddSeconds(s).ToString("yyyy-MM-dd HH:mm:ss.ff");
            var lines = new[] { "active 0", "pause " + (paused ? 1 : 0), "3 " + at(-1) + " 0 0 wait time 00:00:00:00 Block1" }
                .Concat(clipStarts.Select((s, i) => string.Format("3 {0} 0 0 movie 00:00:{1:00} clip{2}.mp4", at(s), clipSeconds, i + 1)));
            File.WriteAllLines(Path.Combine(Schedules, "FDOnAir" + instance + ".txt"), lines);
        }

        /// <summary>
        /// Saves settings that pass every check but the upload server's: FDOnAir1, the webcam
        /// stand-in, reports/ as the reports folder.
        /// </summary>
        public static AppSettings SaveWorkingSettings(string uploadServer = "ftp://127.0.0.1:1/reports")
        {
            WriteSchedule(1, false, 5, 30);
            var settings = new AppSettings(new ComRequestsService());
            settings.OnAir = "FDOnAir1";
            settings.ReportsFolder = Path.GetFullPath("reports");
            settings.CameraType = CameraTypes.Web;
            settings.Camera = CameraManager.AvailableWebCams().Keys.First();
            settings.UploadServer = uploadServer;
            settings.TimeoutFtp = 5000;
            settings.Save();
            return settings;
        }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Runs the message loop until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(int milliseconds, Func<bool> until = null)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (until != null && until()) return true;
                Thread.Sleep(20);
            }
            return until?.Invoke() ?? true;
        }

        /// <summary>
        /// Acts on the next window with that title (a message box or dialog) once it is shown.
        /// </summary>
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Form, object> Handled = new System.Runtime.CompilerServices.ConditionalWeakTable<Form, object>();

        public static void WhenShown(string title, Action<Form> act)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            Form acted = null;
            timer.Tick += (s, e) =>
            {
                // Goes on ticking until the window is gone: Mono's modal loop ends only on a
                // message that comes after the close.
                if (acted != null && !acted.Visible) timer.Stop();
                if (acted != null) return;
                acted = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible && !Handled.TryGetValue(f, out _));
                if (acted == null) return;
                Handled.Add(acted, null);
                act(acted);
            };
            timer.Start();
        }

        /// <summary>
        /// Presses the button of the next window with that title, and tells the window's text.
        /// </summary>
        public static Func<string> Answer(string title, string button)
        {
            string text = null;
            WhenShown(title, form =>
            {
                text = string.Join("\n", All(form).Where(c => !(c is Button)).Select(c => c.Text));
                Press(form, button);
            });
            return () => text;
        }

        public static void Press(Form form, string button)
        {
            All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            return (T)All(form).First(c => c.Name == name);
        }

        public static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static Process StartServer(string file, string args, int port)
        {
            var process = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { process.Kill(); } catch { } };
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) return process; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new Exception(file + " did not start: " + process.StandardError.ReadToEnd());
        }

        public static void Run(string command)
        {
            using (var process = Process.Start(new ProcessStartInfo("/bin/sh", "-c \"" + command + "\"") { UseShellExecute = false }))
                process.WaitForExit();
        }

        static string _ftp, _sftp, _camera;

        /// <summary>
        /// pyftpdlib on 127.0.0.1, user "onair", its root holding reports/. Returns the URI.
        /// </summary>
        public static string FtpServer(out string folder)
        {
            folder = Path.Combine(Path.GetTempPath(), "oart-ftp", "reports");
            if (_ftp == null)
            {
                Directory.CreateDirectory(folder);
                int port = FreePort();
                StartServer("/usr/bin/python3", string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -w -d {1} -u onair -P secret", port, Path.GetDirectoryName(folder)), port);
                _ftp = string.Format("ftp://onair:secret@127.0.0.1:{0}/reports", port);
            }
            return _ftp;
        }

        /// <summary>
        /// OpenSSH's sshd on 127.0.0.1, user "onairsftp" with password "secret". Returns the URI.
        /// </summary>
        public static string SftpServer(out string folder)
        {
            folder = "/home/onairsftp/reports";
            if (_sftp == null)
            {
                string dir = Path.Combine(Path.GetTempPath(), "oart-sshd");
                Directory.CreateDirectory(dir);
                int port = FreePort();
                Run("id onairsftp >/dev/null 2>&1 || useradd -m onairsftp; echo onairsftp:secret | chpasswd; mkdir -p /run/sshd " + folder + "; chown onairsftp " + folder
                    + "; rm -f " + dir + "/key*; ssh-keygen -q -t ed25519 -N '' -f " + dir + "/key");
                File.WriteAllText(dir + "/config", string.Format("Port {0}\nListenAddress 127.0.0.1\nHostKey {1}/key\nPasswordAuthentication yes\nSubsystem sftp internal-sftp\nPidFile {1}/pid\n", port, dir));
                StartServer("/usr/sbin/sshd", "-D -e -f " + dir + "/config", port);
                _sftp = string.Format("sftp://onairsftp:secret@127.0.0.1:{0}{1}", port, folder);
            }
            return _sftp;
        }

        /// <summary>
        /// An IP camera: an HTTP server on 127.0.0.1 answering each GET with a 800x600 JPEG.
        /// </summary>
        public static string CameraServer()
        {
            if (_camera == null)
            {
                int port = FreePort();
                var listener = new HttpListener();
                listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
                listener.Start();
                var jpeg = new MemoryStream();
                using (var bitmap = new Bitmap(800, 600))
                {
                    using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.SeaGreen);
                    bitmap.Save(jpeg, ImageFormat.Jpeg);
                }
                new Thread(() =>
                {
                    while (true)
                    {
                        var context = listener.GetContext();
                        context.Response.ContentType = "image/jpeg";
                        context.Response.OutputStream.Write(jpeg.ToArray(), 0, (int)jpeg.Length);
                        context.Response.Close();
                    }
                }) { IsBackground = true }.Start();
                _camera = string.Format("http://127.0.0.1:{0}/snapshot.jpg", port);
            }
            return _camera;
        }
    }
}
