// Stand-in for the access repository web service, which is not the studio's. Start:
//   mono AccessRepositoryServer.exe [--url URL] [--folder DIR]
// URL defaults to http://127.0.0.1:8080/axis/services/AccessRepository, the studio's default
// RepoServiceAddress; DIR (default: AccessRepositoryData in the current folder) keeps one file per
// uploaded bundle with its comments. Ctrl+C stops it.
using System;
using System.IO;
using System.Threading;

namespace AccessRepositoryServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string sUrl = RepositoryServer.DefaultUrl;
            string sFolder = Path.Combine(Environment.CurrentDirectory, "AccessRepositoryData");
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--url" && i + 1 < args.Length)
                {
                    sUrl = args[++i];
                }
                else if (args[i] == "--folder" && i + 1 < args.Length)
                {
                    sFolder = Path.GetFullPath(args[++i]);
                }
                else
                {
                    Console.Error.WriteLine("usage: AccessRepositoryServer.exe [--url URL] [--folder DIR]");
                    return 1;
                }
            }

            using (RepositoryServer server = new RepositoryServer(sUrl, sFolder))
            {
                server.Start();
                Console.WriteLine("Access repository stand-in at " + server.Url + ", bundles in " + server.Folder + " (Ctrl+C stops it)");
                ManualResetEvent evStop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; evStop.Set(); };
                evStop.WaitOne();
            }
            return 0;
        }
    }
}
