using System;
using System.IO;
using System.Linq;
using Xunit;
using static OnAirReportTransporter.Tests.TestEnvironment;

namespace OnAirReportTransporter.Tests
{
    public class UploadTests
    {
        static string Server(string scheme, out string folder)
        {
            return scheme == "ftp" ? FtpServer(out folder) : SftpServer(out folder);
        }

        [Theory]
        [InlineData("ftp")]
        [InlineData("sftp")]
        public void ProgramStart_UploadsTempFilesUnderTheirNames_ReplacingOlderCopies_AndRemovesLeftoverTmpFiles(string scheme)
        {
            NewWorkDir();
            string uri = Server(scheme, out string folder);
            SaveWorkingSettings(uri);
            string name = "Block1_clip1_" + Guid.NewGuid().ToString("N") + ".jpg";
            File.WriteAllText(Path.Combine("temp", name), "snapshot");
            string report = "FDOnAir1_" + Guid.NewGuid().ToString("N") + ".PlayReport";
            File.WriteAllText(Path.Combine("temp", report), "new report");
            File.WriteAllText(Path.Combine(folder, report), "old report");
            File.WriteAllText(Path.Combine(folder, Guid.NewGuid() + ".tmp"), "left over");

            using (new Main())
            {
                Assert.True(Pump(20000, () => !Directory.EnumerateFiles("temp").Any()
                    && !Directory.EnumerateFiles(folder, "*.tmp").Any()));
            }
            Assert.Equal("snapshot", File.ReadAllText(Path.Combine(folder, name)));
            Assert.Equal("new report", File.ReadAllText(Path.Combine(folder, report)));
        }

        [Theory]
        [InlineData("ftp")]
        [InlineData("sftp")]
        public void Clients_WrongPassword_LeftoverTmp_MissingFile(string scheme)
        {
            string uri = Server(scheme, out string folder);
            string message = null;
            Assert.False(new FtpManager(uri.Replace(":secret@", ":wrong@"), 5000, false, 0).IsALive((s, m) => message = m));
            Assert.False(string.IsNullOrEmpty(message));

            var ftp = new FtpManager(uri, 5000, false, 0);
            string leftover = Guid.NewGuid() + ".tmp";
            File.WriteAllText(Path.Combine(folder, leftover), "left over");
            Assert.Contains(ftp.GetTmpFiles(), u => u.AbsolutePath.EndsWith("/" + leftover));

            var missing = new Uri(FtpManager.GetUriWithoutCredentials(new UriBuilder(uri)) + "/missing.jpg");
            Assert.False(ftp.FileExists(missing));
            Assert.True(ftp.DeleteFile(missing));
        }

        [Fact]
        public void Credentials_AreSplitOutOfTheUri()
        {
            var builder = new UriBuilder("sftp://user%40x:p%3Ass@host:2222/reports");
            Assert.Equal("sftp://host:2222/reports", FtpManager.GetUriWithoutCredentials(builder).ToString());
            var credential = FtpManager.GetCredentials(builder);
            Assert.Equal(("user@x", "p:ss"), (credential.UserName, credential.Password));
        }
    }
}
