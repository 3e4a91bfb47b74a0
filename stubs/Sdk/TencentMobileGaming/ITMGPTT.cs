// Stand-in for the Tencent GME voice SDK's push-to-talk control, on local disk: a recorded file's
// id is the path of the file where the voice service keeps it, and a recording holds its spoken
// words as UTF-8 text. Downloading copies the file, playing reads it through, converting reads its
// words; each raises its completion event at once with the result.
using System;
using System.IO;
using System.Text;

namespace TencentMobileGaming
{
    public class ITMGPTT
    {
        /// <summary>The call succeeded.</summary>
        public const int OK = 0;
        /// <summary>The file to download, play or convert is not there.</summary>
        public const int ERR_FILE_NOT_FOUND = 4101;
        /// <summary>The file could not be read or written.</summary>
        public const int ERR_FILE_ACCESS = 4102;

        public event QAVDownloadFileCompleteCallback OnDownloadFileComplete;
        public event QAVPlayFileCompleteCallback OnPlayFileComplete;
        public event QAVSpeechToTextCallback OnSpeechToTextComplete;

        /// <summary>Copies the recorded file fileId to downloadFilePath.</summary>
        public int DownloadRecordedFile(string fileId, string downloadFilePath)
        {
            int code = Run(fileId, () => File.Copy(fileId, downloadFilePath, true));
            OnDownloadFileComplete?.Invoke(code, downloadFilePath, fileId);
            return code;
        }

        /// <summary>Plays a recorded file: no sound device here, the file is read through.</summary>
        public int PlayRecordedFile(string downloadFilePath)
        {
            int code = Run(downloadFilePath, () => File.ReadAllBytes(downloadFilePath));
            OnPlayFileComplete?.Invoke(code, downloadFilePath);
            return code;
        }

        /// <summary>The words of the recorded file fileId, in the given language.</summary>
        public int SpeechToText(string fileId, string speechLanguage)
        {
            string text = string.Empty;
            int code = Run(fileId, () => text = File.ReadAllText(fileId, Encoding.UTF8).Trim());
            OnSpeechToTextComplete?.Invoke(code, fileId, text);
            return code;
        }

        static int Run(string path, Action action)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return ERR_FILE_NOT_FOUND;
            }
            try
            {
                action();
                return OK;
            }
            catch (IOException)
            {
                return ERR_FILE_ACCESS;
            }
            catch (UnauthorizedAccessException)
            {
                return ERR_FILE_ACCESS;
            }
        }
    }
}
