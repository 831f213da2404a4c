// Stand-in for the comics host: serves the files of a folder over HTTP on 127.0.0.1.
// Usage: ComicsServer <port> <folder>
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace ComicsServer
{
    public class FolderServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string folder;

        public FolderServer(int port, string folder)
        {
            this.folder = folder;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            _ = Serve();
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                using (var response = context.Response)
                {
                    var path = Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/'));
                    if (File.Exists(path))
                    {
                        var body = File.ReadAllBytes(path);
                        response.ContentLength64 = body.Length;
                        response.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                    {
                        response.StatusCode = 404;
                    }
                }
            }
        }

        public void Dispose() => listener.Close();

        static void Main(string[] args)
        {
            using (new FolderServer(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine($"Serving {args[1]} on http://127.0.0.1:{args[0]}/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
