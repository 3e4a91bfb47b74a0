// Stand-in for the Unity engine's web requests (UnityEngine.Networking): not the engine. A sent
// request goes out over plain HTTP (HttpClient, no proxy); the first look at its operation after
// the answer has come (a coroutine waiting on it) hands the body to the download handler on the
// main thread. Textures, bundles and clips are read as AssetBundle reads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false });

        class Answer { public long code; public string reason; public byte[] body; public string failure; }

        readonly string m_Method;
        Task<Answer> m_Task;
        bool m_Done;
        long m_ResponseCode;

        public UnityWebRequest(string url) : this(url, "GET") { }
        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            m_Method = method;
        }

        public string url { get; private set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return m_ResponseCode >= 400; } }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }

        /// <summary>A multipart/form-data POST of the sections.</summary>
        public static UnityWebRequest Post(string uri, List<IMultipartFormSection> multipartFormSections)
        {
            string boundary = Guid.NewGuid().ToString("N");
            MemoryStream body = new MemoryStream();
            foreach (IMultipartFormSection s in multipartFormSections)
            {
                string head = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + s.sectionName + "\""
                    + (s.fileName != null ? "; filename=\"" + s.fileName + "\"" : "") + "\r\n"
                    + (s.contentType != null ? "Content-Type: " + s.contentType + "\r\n" : "") + "\r\n";
                body.Write(Encoding.UTF8.GetBytes(head));
                body.Write(s.sectionData);
                body.Write(Encoding.UTF8.GetBytes("\r\n"));
            }
            body.Write(Encoding.UTF8.GetBytes("--" + boundary + "--\r\n"));
            UploadHandlerRaw upload = new UploadHandlerRaw(body.ToArray()) { contentType = "multipart/form-data; boundary=" + boundary };
            return new UnityWebRequest(uri, "POST") { uploadHandler = upload, downloadHandler = new DownloadHandlerBuffer() };
        }

        /// <summary>
        /// Calling this again starts a new send and replaces the pending task, unlike Unity, which
        /// throws InvalidOperationException when a request is sent a second time.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            m_Task = Send(m_Method, url, uploadHandler);
            return new UnityWebRequestAsyncOperation(this);
        }

        static async Task<Answer> Send(string method, string url, UploadHandler upload)
        {
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), url))
                {
                    if (upload != null)
                    {
                        request.Content = new ByteArrayContent(upload.data);
                        string type = upload.contentType ?? "application/octet-stream";
                        if (type.Length > 0) request.Content.Headers.TryAddWithoutValidation("Content-Type", type);
                    }
                    using (HttpResponseMessage response = await s_Client.SendAsync(request))
                        return new Answer { code = (long)response.StatusCode, reason = response.ReasonPhrase, body = await response.Content.ReadAsByteArrayAsync() };
                }
            }
            catch (HttpRequestException) { return new Answer { failure = "Cannot connect to destination host" }; }
            catch (Exception e) { return new Answer { failure = e.Message }; }
        }

        /// <summary>True once the answer is in; the first such look gives the body to the handler.</summary>
        internal bool Poll()
        {
            if (m_Done) return true;
            if (m_Task == null || !m_Task.IsCompleted) return false;
            m_Done = true;
            Answer answer = m_Task.Result;
            if (answer.failure != null)
            {
                isNetworkError = true;
                error = answer.failure;
                return true;
            }
            m_ResponseCode = answer.code;
            if (answer.code >= 400) error = "HTTP/1.1 " + answer.code + " " + answer.reason;
            downloadHandler?.Receive(answer.body);
            return true;
        }

        public void Dispose()
        {
            downloadHandler?.Dispose();
            uploadHandler?.Dispose();
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

        public UnityWebRequest webRequest { get; private set; }

        protected internal override void Poll()
        {
            if (webRequest.Poll()) Complete();
        }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerAudioClip(uri, audioType) };
        }
    }

    public abstract class DownloadHandler : IDisposable
    {
        byte[] m_Data;
        public string text { get { return m_Data == null ? null : Encoding.UTF8.GetString(m_Data); } }

        internal virtual void Receive(byte[] body) { m_Data = body; }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    /// <summary>Writes the body to the file, making its folder.</summary>
    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        public DownloadHandlerFile(string path) { m_Path = path; }

        internal override void Receive(byte[] body)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_Path)));
            File.WriteAllBytes(m_Path, body);
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        /// <summary>
        /// The readable flag is ignored in this stub, unlike Unity, where it decides whether the
        /// texture's pixels stay readable from scripts.
        /// </summary>
        public DownloadHandlerTexture(bool readable) { }

        public Texture2D texture { get; private set; }

        internal override void Receive(byte[] body)
        {
            base.Receive(body);
            texture = Texture2D.Decode(body);
        }
    }

    /// <summary>The body opened as a bundle keyed by its URL; crc is not checked.</summary>
    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        readonly string m_Url;
        public DownloadHandlerAssetBundle(string url, uint crc) { m_Url = url; }

        public AssetBundle assetBundle { get; private set; }

        internal override void Receive(byte[] body)
        {
            base.Receive(body);
            assetBundle = AssetBundle.Open(m_Url, body);
        }
    }

    /// <summary>Only WAV bodies make a clip here.</summary>
    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly AudioType m_Type;
        public DownloadHandlerAudioClip(string url, AudioType audioType) { m_Type = audioType; }

        public AudioClip audioClip { get; private set; }

        internal override void Receive(byte[] body)
        {
            base.Receive(body);
            audioClip = m_Type == AudioType.WAV ? AudioClip.Decode(body) : null;
        }

        public static AudioClip GetContent(UnityWebRequest www) { return ((DownloadHandlerAudioClip)www.downloadHandler).audioClip; }
    }

    public abstract class UploadHandler : IDisposable
    {
        internal byte[] data;
        /// <summary>Null sends application/octet-stream; empty sends no content type.</summary>
        public string contentType { get; set; }
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }

    public interface IMultipartFormSection
    {
        string sectionName { get; }
        byte[] sectionData { get; }
        string fileName { get; }
        string contentType { get; }
    }

    public class MultipartFormDataSection : IMultipartFormSection
    {
        public MultipartFormDataSection(string name, string data)
        {
            sectionName = name;
            sectionData = Encoding.UTF8.GetBytes(data);
        }

        public string sectionName { get; private set; }
        public byte[] sectionData { get; private set; }
        public string fileName { get { return null; } }
        public string contentType { get { return "text/plain; encoding=utf-8"; } }
    }
}
