namespace OnAirReportTransporter
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net;

    /// <summary>
    /// Класс работы с FTP-сервером для загрузки файлов от OnAir.
    /// </summary>
    public class SLFtpClient : ISLFtpClient
    {
        /// <summary>
        /// Base server location: host, port and the directory that uploads go to and listings are
        /// read from.
        /// </summary>
        private readonly Uri _uri;
        private readonly NetworkCredential _credential;
        /// <summary>
        /// Timeout of each request in milliseconds.
        /// </summary>
        private readonly int _timeout;

        /// <summary>
        /// Main constructor
        /// </summary>
        /// <param name="uri">FTP-server's URI</param>
        /// <param name="credential">Server's username and password</param>
        /// <param name="timeout">Request timeout</param>
        public SLFtpClient(Uri uri, NetworkCredential credential, int timeout)
        {
            _uri = uri;
            _credential = credential;
            _timeout = timeout;
        }

        /// <summary>
        /// Создать запрос к FTP-серверу
        /// </summary>
        /// <param name="uri">URI файла или директории</param>
        /// <param name="method">Команда из WebRequestMethods.Ftp</param>
        /// <returns>Запрос</returns>
        private FtpWebRequest ftpRequest(Uri uri, string method)
        {
            var request = (FtpWebRequest)WebRequest.Create(uri);
            request.Method = method;
            request.Credentials = _credential;
            request.Timeout = _timeout;
            return request;
        }

        /// <summary>
        /// URI файла в базовой директории FTP-сервера
        /// </summary>
        private Uri fileUri(string name)
        {
            return new Uri($"{_uri.AbsoluteUri.TrimEnd('/')}/{name}");
        }

        /// <summary>
        /// Список имён в базовой директории FTP-сервера
        /// </summary>
        private List<string> listDirectory()
        {
            var names = new List<string>();
            using (var response = ftpRequest(_uri, WebRequestMethods.Ftp.ListDirectory).GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    names.Add(Path.GetFileName(line));
            }
            return names;
        }

        /// <summary>
        /// Проверить наличие подключения к FTP-серверу
        /// </summary>
        /// <param name="errorHandler">Обработчик ошибок</param>
        /// <returns>Доступен ли сервер</returns>
        public bool IsALive(EventHandler<string> errorHandler = null)
        {
            try
            {
                // Listing the base directory proves login and read access to the upload path.
                listDirectory();
                return true;
            }
            catch (Exception e)
            {
                errorHandler?.Invoke(nameof(SLFtpClient), e.Message);
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
                return false;
            }
        }

        /// <summary>
        /// Проверить наличие файла на FTP-сервере
        /// </summary>
        /// <param name="file">Ссылка на файл на FTP-сервере</param>
        /// <returns>Существует ли файл</returns>
        public bool FileExists(Uri file)
        {
            try
            {
                using (ftpRequest(file, WebRequestMethods.Ftp.GetDateTimestamp).GetResponse())
                {
                    return true;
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
                // The same "<Guid>.tmp" name in the base directory as SLSftpClient uses.
                var uploadingFile = fileUri($"{Guid.NewGuid()}.tmp");
                var request = ftpRequest(uploadingFile, WebRequestMethods.Ftp.UploadFile);
                using (var filestream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                using (var requestStream = request.GetRequestStream())
                {
                    filestream.CopyTo(requestStream);
                }
                using (request.GetResponse())
                {
                    return uploadingFile;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, "OnAirReportTransporter");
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
                var request = ftpRequest(uri, WebRequestMethods.Ftp.Rename);
                // The file keeps its directory and takes the new name.
                var oldPath = uri.AbsolutePath;
                request.RenameTo = oldPath.Substring(0, oldPath.LastIndexOf('/') + 1) + newName;
                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                LogManager.Write($"SLFtpClient: {e.Message}");
                return false;
            }
        }

        /// <summary>
        /// Удалить файл
        /// </summary>
        /// <param name="file">ссылка на файл на FTP-сервере</param>
        /// <returns>Операция завершена успешно</returns>
        public bool DeleteFile(Uri file)
        {
            // A file that is already absent counts as deleted, as in SLSftpClient.
            if (!FileExists(file)) { return true; }
            try
            {
                using (ftpRequest(file, WebRequestMethods.Ftp.DeleteFile).GetResponse())
                {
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
        /// Получить все URI tmp-файлов из базовой директории FTP-сервера
        /// </summary>
        /// <returns>Список URI</returns>
        public Uri[] GetTmpFiles()
        {
            try
            {
                var tmpFiles = new List<Uri>();
                foreach (var name in listDirectory())
                    if (name.EndsWith(".tmp"))
                        tmpFiles.Add(fileUri(name));
                return tmpFiles.ToArray();
            }
            catch { return new Uri[] { }; }
        }
    }
}
