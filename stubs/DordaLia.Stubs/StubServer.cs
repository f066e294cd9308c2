// Stand-in: a plain local replacement for the tax authorities' web services (SEFAZ: NF-e, NFC-e,
// CT-e, MDF-e), IPM's NFS-e service and the NFS-e provider of src/ServiceReference1, which can't be
// reached from here. It listens on http://localhost/ and computes every reply from the request.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace DordaLia.Stubs
{
    /// <summary>
    /// Routes each request by path on a pool thread. /ipm goes to IpmStub, /nfse to NfseSoapStub,
    /// and all else to SefazStub. Any exception becomes a 500 carrying the exception text.
    /// </summary>
    public class StubServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly IpmStub ipm;

        public StubServer(string usuarioIpm, string senhaIpm)
        {
            ipm = new IpmStub(usuarioIpm, senhaIpm);
            listener.Prefixes.Add("http://localhost/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            try
            {
                string path = ctx.Request.Url.AbsolutePath;
                if (path.StartsWith("/ipm", StringComparison.OrdinalIgnoreCase))
                    ipm.Handle(ctx);
                else if (path.StartsWith("/nfse", StringComparison.OrdinalIgnoreCase))
                    NfseSoapStub.Handle(ctx);
                else
                    SefazStub.Handle(ctx);
            }
            catch (Exception ex)
            {
                try { Write(ctx, 500, "text/plain", ex.ToString()); } catch (Exception) { }
            }
        }

        internal static string ReadBody(HttpListenerContext ctx)
        {
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                return reader.ReadToEnd();
        }

        internal static void Write(HttpListenerContext ctx, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
