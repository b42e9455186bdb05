// Replacement for the Desktop Timer Server, which can't be had here: not the real server.
// A small console program that listens on 127.0.0.1 at the port given on its command line and prints
// each message that Desktop Timer's ServerLog sends (one a connection, in UTF-8: type,computer,user[,name,ticks[,notes]],
// a field with a comma, a quote or a line break in quotes as in CSV), one a line.
// Start it with: mono bin/Debug/net48/DesktopTimerServer.exe <port>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DesktopTimerServer
{
    class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 20;
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Listening on 127.0.0.1:" + port);

            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (StreamReader reader = new StreamReader(client.GetStream()))
                {
                    Console.WriteLine(reader.ReadToEnd());
                }
            }
        }
    }
}
