// Stand-in for the vendor's licence service (see README.md): it listens on 127.0.0.1 and answers
// every request with a refusal, whatever it is sent. It never approves.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

namespace LicenceServerStandIn
{
    static class Program
    {
        /// <summary>
        /// LicenceServerStandIn [--port N]; the default port comes from settings.json beside the program.
        /// </summary>
        static int Main(string[] args)
        {
            int nPort = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json"))).RootElement.GetProperty("Port").GetInt32();

            if (args.Length == 2 && args[0] == "--port")
            {
                nPort = int.Parse(args[1]);
            }

            HttpListener pListener = new HttpListener();
            pListener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", nPort));
            pListener.Start();
            Console.WriteLine("Licence service stand-in listening on 127.0.0.1:{0}; it refuses every request.", nPort);

            while (true)
            {
                HttpListenerContext pContext = pListener.GetContext();
                pContext.Request.InputStream.CopyTo(Stream.Null);

                byte[] abyAnswer = Encoding.UTF8.GetBytes("NO\n사용 인증이 거부되었습니다.\n인증 서버에 등록되지 않은 사용자입니다.");
                pContext.Response.ContentType = "text/plain; charset=utf-8";
                pContext.Response.OutputStream.Write(abyAnswer, 0, abyAnswer.Length);
                pContext.Response.Close();
            }
        }
    }
}
