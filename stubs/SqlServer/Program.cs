// Stand-in for Microsoft SQL Server (see README.md): it listens on 127.0.0.1, speaks as much of
// TDS 7.4 as System.Data.SqlClient uses, and runs the statements on SQLite, one file per database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        /// <summary>
        /// SqlServerStandIn [--port N] [--data FOLDER] [--seed FILE]...
        /// Defaults come from settings.json beside the program.
        /// </summary>
        static int Main(string[] args)
        {
            JsonElement pSettings = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json"))).RootElement;
            int nPort = pSettings.GetProperty("Port").GetInt32();
            string strDataFolder = pSettings.GetProperty("DataFolder").GetString();
            List<string> pSeedFiles = new List<string>();
            Dictionary<string, string> pLogins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (JsonProperty pLogin in pSettings.GetProperty("Logins").EnumerateObject())
            {
                pLogins[pLogin.Name] = pLogin.Value.GetString();
            }

            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": nPort = int.Parse(args[i + 1]); break;
                    case "--data": strDataFolder = args[i + 1]; break;
                    case "--seed": pSeedFiles.Add(args[i + 1]); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }

            Catalog pCatalog = new Catalog(Path.GetFullPath(strDataFolder));

            foreach (string strSeedFile in pSeedFiles)
            {
                pCatalog.RunSeed(strSeedFile);
            }

            // Unlike SQL Server, which can take remote clients, this listens only on loopback;
            // each connection gets its own background thread, and all of them share one Catalog.
            TcpListener pListener = new TcpListener(IPAddress.Loopback, nPort);
            pListener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, data in {1}", nPort, Path.GetFullPath(strDataFolder));

            while (true)
            {
                TcpClient pClient = pListener.AcceptTcpClient();
                Thread pThread = new Thread(() => new TdsSession(pClient, pCatalog, pLogins).Run());
                pThread.IsBackground = true;
                pThread.Start();
            }
        }
    }
}
