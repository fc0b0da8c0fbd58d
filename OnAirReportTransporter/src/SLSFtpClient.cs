namespace OnAirReportTransporter
{
    using OnAirReportTransporter.Properties;
    using Renci.SshNet;
    using Renci.SshNet.Sftp;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Класс работы с SFTP-сервером для загрузки файлов от OnAir.
    /// </summary>
    public class SLSftpClient : ISLFtpClient
    {
        /// <summary>
        /// Base server location: host, port and the directory that uploads go to and listings are
        /// read from.
        /// </summary>
        private readonly Uri _uri;
        private readonly NetworkCredential _credential;
        /// <summary>
        /// Per-operation SFTP timeout in milliseconds, applied to each client in sftpConnect.
        /// </summary>
        private readonly int _timeout;
        private readonly int _afterConnTimeout;
        private bool _isPosix;

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="uri">SFTP-server's connection URI</param>
        /// <param name="credential">Server's username and password</param>
        /// <param name="timeout">Connection timeout</param>
        /// <param name="isPosix">Use POSIX rename on the server</param>
        /// <param name="afterConnTimeout">Pause after connecting, in milliseconds</param>
        public SLSftpClient(Uri uri, NetworkCredential credential, int timeout, bool isPosix, int afterConnTimeout = 0)
        {
            _uri = uri;
            _credential = credential;
            _timeout = timeout;
            _afterConnTimeout = afterConnTimeout;
            _isPosix  = isPosix;
        }

        /// <summary>
        /// Получить подключение к SFTP-серверу
        /// </summary>
        /// <param name="extSftpClient">Клиент для повторного подключения</param>
        /// <returns>Объект подключения к SFTP-серверу</returns>
        private SftpClient sftpConnect(SftpClient extSftpClient = null)
        {
            // Authentication is by password only, built from the stored credential for every
            // connection.
            var connInfo = new ConnectionInfo(_uri.Host, _uri.Port, _credential.UserName, 
                new PasswordAuthenticationMethod(_credential.UserName, _credential.Password));
            SftpClient sftpClient = null;
            try
            {
                // A client passed in is reused for the second attempt instead of creating a new
                // one.
                sftpClient = extSftpClient is null?
                    new SftpClient(connInfo) : extSftpClient;
                sftpClient.OperationTimeout = TimeSpan.FromMilliseconds(_timeout);
                sftpClient.Connect();
                // Runs only after Connect has returned, so the pause applies to every successful
                // connection.
                AfterConnectionSleep();

                if (sftpClient.IsConnected) { return sftpClient; }

                // Если не удалось подключиться и это параметр равен пустоте,
                if (extSftpClient is null)
                {
                    // то попытаться подключиться заново
                    return sftpConnect(sftpClient);
                }
                throw new Exception("Can not connect to SFTP-server");
            }
            catch (Exception e)
            {
                // The client made here is handed to no caller, so it is released here.
                if (extSftpClient is null) sftpClient?.Dispose();
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Пауза после подключения к серверу
        /// </summary>
        private void AfterConnectionSleep()
        {
            // Zero means no pause; any other value blocks the calling thread for that many
            // milliseconds.
            if (_afterConnTimeout != 0) { Thread.Sleep(_afterConnTimeout); }
        }

        /// <summary>
        /// Проверить наличие подключения к SFTP-серверу
        /// </summary>
        /// <param name="errorHandler">Обработчик ошибок</param>
        /// <returns>Доступен ли сервер</returns>
        public bool IsALive(EventHandler<string> errorHandler = null)
        {
            try
            {
                using (var sftpClient = sftpConnect())
                {
                    // Listing the base directory proves login and read access to the upload path,
                    // not just that the TCP connection opened.
                    sftpClient.ListDirectory(_uri.AbsolutePath);
                    sftpClient.Disconnect();
                    return true;
                }
            }
            catch (Exception e)
            {
                // The handler receives the class name as the sender and the exception message as
                // the argument.
                errorHandler?.Invoke(nameof(SLSftpClient), e.Message);
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
                return false;
            }
        }

        /// <summary>
        /// Проверить наличие файла на SFTP-сервере
        /// </summary>
        /// <param name="file">Ссылка на файл на SFTP-сервере</param>
        /// <returns>Существует ли файл</returns>
        public bool FileExists(Uri file)
        {
            try
            {
                using (var sftpClient = sftpConnect())
                {
                    var result = sftpClient.Exists(file.AbsolutePath);
                    sftpClient.Disconnect();
                    return result;
                }
            }
            catch
            {
                // Any failure, including an unreachable server, is reported as "file absent".
                return false;
            }
        }

        /// <summary>
        /// Загрузить на сервер файл с уникальным именем
        /// </summary>
        /// <param name="filePath">Полный путь к файлу</param>
        /// <returns>URI загруженного файла</returns>
        public Uri UploadUniqueFile(string filePath)
        {
            try
            {
                // A GUID name means parallel uploads never collide, and the .tmp suffix lets
                // GetTmpFiles find files left unrenamed, e.g. "/reports/3f2a....tmp".
                string uploadingFilePath = $"{_uri.AbsolutePath}/{Guid.NewGuid()}.tmp";
                using (var sftpClient = sftpConnect())
                {
                    using (var filestream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        sftpClient.UploadFile(filestream, uploadingFilePath);
                    }
                    sftpClient.Disconnect();
                    return new Uri($"{_uri.Scheme}://{_uri.Host}:{_uri.Port}{uploadingFilePath}");
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
                // Returns null on any failure, so callers must check the result before renaming.
                return null;
            }
        }

        /// <summary>
        /// Переименовать файл
        /// </summary>
        /// <param name="uri">Начальный URI файла</param>
        /// <param name="newName">Новое имя</param>
        /// <returns>Операция прошла успешно</returns>
        public bool RenameFile(Uri uri, string newName)
        {
            try
            {
                var oldPath = uri.AbsolutePath;
                // The new path keeps the directory and swaps the file name, e.g.
                // "/reports/3f2a.tmp" with "day.xml" gives "/reports/day.xml".
                var newPath = oldPath.Replace(new FileInfo(oldPath).Name, newName);
                using (var sftpClient = sftpConnect())
                {
                    // _isPosix selects the server's POSIX rename extension instead of the plain
                    // SFTP rename.
                    sftpClient.RenameFile(oldPath, newPath, _isPosix);
                    sftpClient.Disconnect();
                    return true;
                }
            }
            catch (Exception e)
            {
                LogManager.Write($"SLSftpClient: {e.Message}");
                return false;
            }
        }


        /// <summary>
        /// Удалить файл
        /// </summary>
        /// <param name="file">ссылка на файл на SFTP-сервере</param>
        /// <returns>Операция завершена успешно</returns>
        public bool DeleteFile(Uri file)
        {
            // A file that is already absent counts as deleted, so repeated calls succeed; this
            // check uses its own connection.
            if (!FileExists(file)) { return true; }
            try
            {
                using (var sftpClient = sftpConnect())
                {
                    sftpClient.DeleteFile(file.AbsolutePath);
                    sftpClient.Disconnect();
                    return true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
                return false;
            }
        }
        
        /// <summary>
        /// Получить все URI tmp-файлов из текущей директории SFTP-сервера
        /// </summary>
        /// <returns>Список URI</returns>
        public Uri[] GetTmpFiles()
        {
            try
            {
                // Only regular files ending in ".tmp" in the base directory are collected;
                // subdirectories are skipped.
                var tmpFiles = new List<Uri>();
                using (var sftpClient = sftpConnect())
                {
                    (sftpClient.ListDirectory(_uri.AbsolutePath) as List<SftpFile>)
                        .ForEach(f => { if(!f.IsDirectory && f.Name.EndsWith(".tmp")) 
                            tmpFiles.Add(new Uri($"{_uri.Scheme}://{_uri.Host}:{_uri.Port}{f.FullName}")); });
                    sftpClient.Disconnect();
                }
                // Any failure yields an empty array, so an unreachable server looks the same as
                // having no leftover files.
                return tmpFiles.ToArray();
            }
            catch { return new Uri[] { }; }
        }
    }
}
