// Starts the game server stand-in: dotnet run --project stubs/Server -- [port]  (default 15003).
using System;
using System.Threading;

namespace Server
{
    static class Program
    {
        static int Main(string[] args)
        {
            int port = 15003;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: Server [port]");
                return 2;
            }
            using (GameServer server = GameServer.Start(port))
            {
                Console.WriteLine("game server stand-in on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
