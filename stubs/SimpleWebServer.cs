// Stand-in for the SimpleWebServer library, which no registry here serves: a small web server over
// HttpListener that answers each request with the text its function returns, as HTML, on a
// background thread until Stop.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace SimpleWebServer
{
    public class WebServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Func<HttpListenerRequest, string> responder;

        public WebServer(Func<HttpListenerRequest, string> responder, params string[] prefixes)
        {
            foreach (var prefix in prefixes)
            {
                listener.Prefixes.Add(prefix);
            }
            this.responder = responder;
        }

        public void Run()
        {
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var context = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Answer(context));
                    }
                }
                catch (Exception)
                {
                    // Stop ends the wait for the next request.
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            listener.Close();
        }

        private void Answer(HttpListenerContext context)
        {
            try
            {
                var buffer = Encoding.UTF8.GetBytes(responder(context.Request));
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.ContentLength64 = buffer.Length;
                context.Response.OutputStream.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                context.Response.OutputStream.Close();
            }
        }
    }
}
