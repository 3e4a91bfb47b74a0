/*
 * Serves bytes over HTTP on a free loopback port for tests that make the game fetch files. The
 * constructor finds a port, starts the listener and runs a background loop that records each
 * request and answers by URL path from Files. Tests fill Files before the game asks and read
 * Requests afterwards. Dispose closes the listener, which ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>A web server on 127.0.0.1 for the tests: answers a path from Files (404 when missing) and records each request.</summary>
sealed class LocalWeb : IDisposable
{
    readonly HttpListener m_Listener = new HttpListener();
    public readonly ConcurrentDictionary<string, byte[]> Files = new ConcurrentDictionary<string, byte[]>();
    /// <summary>Each request as "METHOD /path [content type] body".</summary>
    public readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();
    public readonly string Root;

    public LocalWeb()
    {
        // Binding port 0 lets the system pick a free port; the probe is stopped so the HTTP
        // listener can take that same port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Root = "http://127.0.0.1:" + port + "/";
        m_Listener.Prefixes.Add(Root);
        m_Listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (m_Listener.IsListening)
        {
            HttpListenerContext c;
            // Once Dispose closes the listener, the pending wait throws, and the loop returns
            // instead of failing the task.
            try { c = await m_Listener.GetContextAsync(); }
            catch (Exception) { return; }
            // The whole body is read before the request is recorded, so each Requests entry holds
            // the complete body.
            string body = new StreamReader(c.Request.InputStream).ReadToEnd();
            Requests.Enqueue(c.Request.HttpMethod + " " + c.Request.Url.AbsolutePath + " [" + c.Request.ContentType + "] " + body);
            byte[] file;
            // Keys in Files are matched against the absolute URL path, so they begin with "/" and
            // leave out the host and query.
            bool found = Files.TryGetValue(c.Request.Url.AbsolutePath, out file);
            c.Response.StatusCode = found ? 200 : 404;
            byte[] answer = found ? file : Encoding.UTF8.GetBytes("missing");
            c.Response.OutputStream.Write(answer);
            c.Response.Close();
        }
    }

    public void Dispose() { m_Listener.Close(); }
}
