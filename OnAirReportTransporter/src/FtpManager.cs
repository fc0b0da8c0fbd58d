using System;
using System.Net;

namespace OnAirReportTransporter
{
    /// <summary>
    /// Hands each call to the client for the URI's scheme: sftp:// to SLSftpClient, any other to
    /// SLFtpClient.
    /// </summary>
    public class FtpManager : ISLFtpClient
    {
        private readonly ISLFtpClient _client;

        /// <param name="uri">Server URI with the credentials, e.g. sftp://user:pass@host:22/reports</param>
        /// <param name="timeout">Milliseconds</param>
        /// <param name="isPosix">Use POSIX rename on an SFTP server</param>
        /// <param name="afterConnTimeout">Pause after connecting to an SFTP server, in seconds</param>
        public FtpManager(string uri, int timeout, bool isPosix, int afterConnTimeout)
        {
            var builder = new UriBuilder(uri);
            if (builder.Scheme == "sftp")
                _client = new SLSftpClient(GetUriWithoutCredentials(builder), GetCredentials(builder),
                    timeout, isPosix, afterConnTimeout * 1000);
            else
                _client = new SLFtpClient(GetUriWithoutCredentials(builder), GetCredentials(builder), timeout);
        }

        public static Uri GetUriWithoutCredentials(UriBuilder builder)
        {
            return new UriBuilder(builder.Uri) { UserName = "", Password = "" }.Uri;
        }

        public static NetworkCredential GetCredentials(UriBuilder builder)
        {
            return new NetworkCredential(Uri.UnescapeDataString(builder.UserName), Uri.UnescapeDataString(builder.Password));
        }

        public bool IsALive(EventHandler<string> errorHandler) => _client.IsALive(errorHandler);

        public bool FileExists(Uri file) => _client.FileExists(file);

        public Uri UploadUniqueFile(string filePath) => _client.UploadUniqueFile(filePath);

        public bool RenameFile(Uri uri, string newName) => _client.RenameFile(uri, newName);

        public bool DeleteFile(Uri file) => _client.DeleteFile(file);

        public Uri[] GetTmpFiles() => _client.GetTmpFiles();
    }
}
