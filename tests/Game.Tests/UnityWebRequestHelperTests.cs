/*
 * Runs each UnityWebRequestHelper entry point against a LocalWeb server with fixed files and
 * records one tag per callback, waiting until nine tags have arrived. Callbacks finish in no fixed
 * order, so the tags are sorted ordinally before they are compared. The server's request log then
 * confirms the shared download, the multipart form fields and the raw PUT body.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class UnityWebRequestHelperTests : Scene
{
    [Fact]
    public void RequestsGoOverHttpAndCallersOfOneDownloadShareIt()
    {
        string dir = TestFiles.NewPersistentFolder();
        Make<AppStart>("AppStart");
        UnityWebRequestHelper web = UnityWebRequestHelper.Instance;
        using (LocalWeb server = new LocalWeb())
        {
            server.Files["/news.txt"] = Encoding.UTF8.GetBytes("hello");
            server.Files["/face.png"] = TestFiles.Png(64, 32);
            server.Files["/pack.assetbundle"] = TestFiles.Bundle("icon.txt", "x");
            server.Files["/hit.wav"] = TestFiles.Wav(4000);
            server.Files["/form"] = server.Files["/up"] = Encoding.UTF8.GetBytes("ok");
            List<string> got = new List<string>();
            Action<bool> first = ok => got.Add("file " + ok);
            web.Get(server.Root + "news.txt", r => got.Add("get " + r.downloadHandler.text));
            // The same URL, target and callback asked for twice produce a single "file" tag. The
            // third call, with another target, joins that download: it reports true although
            // other.txt is never written, and only one download GET reaches the server besides the
            // plain Get.
            web.DownloadFile(server.Root + "news.txt", dir + "dl/news.txt", first);
            web.DownloadFile(server.Root + "news.txt", dir + "dl/news.txt", first);
            web.DownloadFile(server.Root + "news.txt", dir + "dl/other.txt", ok => got.Add("joined " + ok));
            // A missing file reports false and leaves nothing on disk.
            web.DownloadFile(server.Root + "gone.txt", dir + "dl/gone.txt", ok => got.Add("gone " + ok));
            web.GetTexture(server.Root + "face.png", t => got.Add("texture " + t.width + "x" + t.height));
            web.GetAssetBundle(server.Root + "pack.assetbundle", h => got.Add("bundle " + ((DownloadHandlerAssetBundle)h).assetBundle.LoadAsset("icon")));
            web.GetAudioClip(server.Root + "hit.wav", c => got.Add("clip " + (c.length == 0.5f)));
            web.Post(server.Root + "form", new List<IMultipartFormSection> { new MultipartFormDataSection("user", "ann") }, r => got.Add("post " + r.downloadHandler.text));
            web.UploadByPut(server.Root + "up", new byte[] { 65, 66 }, ok => got.Add("put " + ok));
            // The joined tags are the failure message, so a timeout shows which callbacks did
            // fire.
            Assert.True(Packets.Until(() => got.Count == 9), string.Join(", ", got));

            Assert.Equal(new[] { "bundle x", "clip True", "file True", "get hello", "gone False", "joined True", "post ok", "put True", "texture 64x32" },
                got.OrderBy(g => g, StringComparer.Ordinal));
            Assert.Equal("hello", File.ReadAllText(dir + "dl/news.txt"));
            Assert.False(File.Exists(dir + "dl/other.txt"));
            Assert.False(File.Exists(dir + "dl/gone.txt"));
            Assert.Equal(2, server.Requests.Count(r => r.StartsWith("GET /news.txt")));
            Assert.Contains(server.Requests, r => r.StartsWith("POST /form [multipart/form-data; boundary=") && r.Contains("name=\"user\"") && r.Contains("ann"));
            // The PUT carries no content type, and its two bytes 65 and 66 arrive as the body AB.
            Assert.Contains("PUT /up [] AB", server.Requests);
        }
    }
}
