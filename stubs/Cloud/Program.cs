// Stand-in for the cloud service (notices, uploads, licence), which cannot be had here. A plain
// HTTP server on a loopback port: it accepts notices and uploads, prints each one as it arrives,
// and always refuses the licence.
//   Cloud PORT
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Cloud
{
    class Program
    {
        static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", args[0]));
            listener.Start();
            Console.WriteLine("ready");
            while (true)
            {
                var context = listener.GetContext();
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string path = context.Request.Url.AbsolutePath;
                Console.WriteLine("{0} {1} {2}", context.Request.HttpMethod, path, body);

                // 认证一律拒绝
                bool refuse = path == "/auth";
                context.Response.StatusCode = refuse ? 403 : 200;
                byte[] res = Encoding.UTF8.GetBytes(refuse ? "{\"Error\":\"refused\"}" : "{\"Ok\":true}");
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(res, 0, res.Length);
                context.Response.Close();
            }
        }
    }
}
