// A stand-in for the licence web service that the tool's Helper_Service posts to (login, genAuth,
// genSN, useSN, ...). It always refuses: every request gets the service's error reply, so no login
// succeeds and no licence is ever handed out. No key, setting or request passes the refusal.
using System;
using System.IO;
using System.Net;
using System.Text;

namespace LicenceService
{
    public static class Program
    {
        /// <summary>The error reply Helper_Service.GetJson reads: a result other than 0 throws with desc as its text.</summary>
        public const string Refusal = "{\"result\":1,\"desc\":\"Refused: the licence service grants no login and no licence.\",\"data\":null}";

        public static int Main(string[] args)
        {
            int port = 8097;
            int i = Array.IndexOf(args, "--port");
            if (i >= 0 && i + 1 < args.Length) port = int.Parse(args[i + 1]);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("Licence service stand-in (always refuses) on http://127.0.0.1:" + port + "/");
            byte[] body = Encoding.UTF8.GetBytes(Refusal);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    reader.ReadToEnd();
                Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " refused");
                context.Response.StatusCode = 200;
                context.Response.ContentType = "application/json;charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
