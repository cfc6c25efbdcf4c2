// Stand-in for the online services the program calls by URL: this starts the loopback server (OnlineServer) from the command line.
using System;
using System.IO;
using System.Threading;

namespace OnlineServices
{
    internal static class Program
    {
        /// <summary>
        /// mono OnlineServices.exe PORT [DATA-FOLDER [STORE-FOLDER]]. The data folder defaults to
        /// the "data" folder beside the program, the store folder (where uploads are kept) to
        /// ONLINESERVICES_STORE or else onlineservices-store in the temp folder.
        /// </summary>
        private static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono OnlineServices.exe PORT [DATA-FOLDER [STORE-FOLDER]]");
                return 2;
            }

            string dataFolder = args.Length > 1 ? args[1] : OnlineServer.DefaultDataFolder;
            string storeFolder = args.Length > 2 ? args[2] : OnlineServer.DefaultStoreFolder;

            OnlineServer server = new OnlineServer(dataFolder, storeFolder);
            server.Log = Console.Out;
            server.Start(port);
            Console.WriteLine("OnlineServices listening on http://127.0.0.1:" + server.Port + "/ (data " + Path.GetFullPath(dataFolder) + ", uploads " + Path.GetFullPath(storeFolder) + ")");

            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
