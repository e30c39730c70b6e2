using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests.SharedHelpersAndNetwork
{
    public class NetworkTests
    {
        /// <summary>Serves one path with a body on 127.0.0.1 and answers 404 elsewhere.</summary>
        private static HttpListener Serve(string path, string body, out string baseUrl)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = "http://127.0.0.1:" + port + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        byte[] data = Encoding.UTF8.GetBytes(body);
                        ctx.Response.StatusCode = ctx.Request.Url.AbsolutePath == path ? 200 : 404;
                        // one request a connection, and the reply in one write with its length (no chunked tail to wait on)
                        ctx.Response.KeepAlive = false;
                        ctx.Response.ContentLength64 = data.Length;
                        ctx.Response.OutputStream.Write(data, 0, data.Length);
                        ctx.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void GetReturnsBodyOnSuccessAndStatusAsErrorOtherwise()
        {
            var listener = Serve("/quote", "42.5", out string url);
            try
            {
                Assert.True(beeNetwork.HTTPClient.Get(url + "quote", out string response, out Exception ex));
                Assert.Equal("42.5", response);
                Assert.Null(ex);

                Assert.False(beeNetwork.HTTPClient.Get(url + "missing", out response, out ex));
                Assert.Equal(string.Empty, response);
                Assert.Equal("NotFound", ex.Message);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void DownloadFileWritesTheServedFile()
        {
            var listener = Serve("/data.csv", "a;b", out string url);
            string file = Path.Combine(Path.GetTempPath(), "http_download_" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                Assert.True(beeNetwork.HTTPClient.DownloadFile(url + "data.csv", file));
                Assert.Equal("a;b", File.ReadAllText(file));
                Assert.False(beeNetwork.HTTPClient.DownloadFile("", file));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
