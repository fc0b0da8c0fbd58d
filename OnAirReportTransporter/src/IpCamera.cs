/*
 * Fetches still images from a camera by sending a fresh GET for each read of Frame and decoding
 * the reply as a bitmap. Init must run first to set the address, credentials and timeout that
 * Frame and IsAccessed share; without it the address stays null and every request fails. Start and
 * Stop do nothing, as no connection is held between reads. Errors go to trace output instead of
 * being thrown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Diagnostics;

namespace OnAirReportTransporter
{
    class IpCamera : ISLCamera
    {
        private Uri _uri;
        private NetworkCredential _credential;
        /// <summary>
        /// Request timeout in milliseconds, one second until Init replaces it.
        /// </summary>
        private int _timeout = 1000;

        /// <summary>
        /// When set, an https camera's certificate is accepted whatever it is.
        /// </summary>
        public bool IgnoreSsl { get; set; }

        public IpCamera()
        {
        }

        public Image Frame
        {
            get
            {
                // Any failure, such as a null address, a timeout, an error status or a body that
                // is not an image, is traced and yields a null frame.
                try
                {
                    var req = (HttpWebRequest)WebRequest.Create(_uri);
                    req.Method = WebRequestMethods.Http.Get;
                    req.Credentials = _credential;
                    req.Timeout = _timeout;
                    if (IgnoreSsl) req.ServerCertificateValidationCallback = (s, c, ch, e) => true;
                    Bitmap imgB;
                    // A bitmap read from a stream needs that stream for its whole life, so a copy
                    // is returned that is not tied to the response disposed here.
                    using (var res = (HttpWebResponse)req.GetResponse())
                    {
                        using (var resStream = res.GetResponseStream())
                        using (var streamImg = new Bitmap(resStream))
                        {
                            imgB = new Bitmap(streamImg);
                        }
                    }
                    return imgB;
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.Message, "OnAirReportTransporter");
                }
                return null;
            }
        }

        public void Init(string url, int timeout)
        {
            // An empty url keeps earlier settings, so reads keep using the previous address, or
            // none.
            if (url == "") return;
            try
            {
                var builder = new UriBuilder(url);
                // If a later step throws, fields already set here keep their new values.
                _uri = FtpManager.GetUriWithoutCredentials(builder);
                _credential = FtpManager.GetCredentials(builder);
                _timeout = timeout;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
            }
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public bool IsAccessed()
        {
            try
            {
                var req = (HttpWebRequest)System.Net.WebRequest.Create(_uri);
                req.Method = WebRequestMethods.Http.Get;
                req.Credentials = _credential;
                req.Timeout = _timeout;
                if (IgnoreSsl) req.ServerCertificateValidationCallback = (s, c, ch, e) => true;
                // Only a 200 reply counts; GetResponse throws on error statuses, which the catch
                // turns into false.
                using (var res = (HttpWebResponse)req.GetResponse())
                {
                    return res.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
                return false;
            }
        }
    }
}
