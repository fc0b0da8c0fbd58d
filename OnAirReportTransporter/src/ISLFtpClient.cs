namespace OnAirReportTransporter
{
    /// <summary>
    /// Интерфейс FTP-клиента
    /// </summary>
    public interface ISLFtpClient
    {
        /// <summary>
        /// Проверить подключение к серверу
        /// </summary>
        /// <param name="errorHandler">Обработчик ошибок</param>
        /// <returns>Сервер доступен</returns>
        bool IsALive(System.EventHandler<string> errorHandler);
        
        /// <summary>
        /// Проверка наличия файла на FTP-сервере
        /// </summary>
        /// <param name="file">URL FTP-файла</param>
        /// <returns>Существует ли файл по данному URL</returns>
        bool FileExists(System.Uri file);

        /// <summary>
        /// Загрузить файл с уникальным именем
        /// </summary>
        /// <param name="filePath">Путь к загружаемому файлу</param>
        /// <returns>URI загруженного файла</returns>
        System.Uri UploadUniqueFile(string filePath);

        /// <summary>
        /// Переименовать файл
        /// </summary>
        /// <param name="uri">URI файла</param>
        /// <param name="newName">Новое имя</param>
        /// <returns>Файл переименован успешно</returns>
        bool RenameFile(System.Uri uri, string newName);

        /// <summary>
        /// Удалить файл с FTP-сервера
        /// </summary>
        /// <param name="file">URL FTP-файла</param>
        /// <returns>Операция завершена успешно</returns>
        bool DeleteFile(System.Uri file);

        /// <summary>
        /// FTP-файлы, которые определяются как временные файлы
        /// </summary>
        /// <returns>Массив URI FTP-файлов</returns>
        System.Uri[] GetTmpFiles();
    }
}
