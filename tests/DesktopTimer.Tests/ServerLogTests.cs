using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DesktopTimer.Tests
{
    public class ServerLogTests
    {
        /// <summary>Takes each connection's message, one a line, as the Desktop Timer Server does.</summary>
        static List<string> Listen(TcpListener listener)
        {
            List<string> lines = new List<string>();
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    while (true)
                        using (TcpClient client = listener.AcceptTcpClient())
                        using (StreamReader reader = new StreamReader(client.GetStream()))
                            lock (lines)
                                lines.Add(reader.ReadToEnd());
                }
                catch (SocketException)
                {
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return lines;
        }

        [Fact]
        public void TimerEventsGoToTheServerAtTheSetPort()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            List<string> lines = Listen(listener);
            TimerRun.opts.Opt[25] = "True";
            TimerRun.opts.Opt[26] = "127.000.000.001"; // as the Preferences window writes it
            TimerRun.opts.Opt[27] = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            string who = SystemInformation.ComputerName + "," + SystemInformation.UserName;

            Assert.True(ServerLog.Login());
            Guid id = Guid.NewGuid();
            TimerRun.AddTimer(id, "Served", false, false, "", "new", "");
            TimerRun timer = TimerRun.GetTimerById(id);
            timer.StartTimer(false, "");
            timer.StopTimer(false);
            timer.ResetTimer();
            timer.RemoveTimer();

            for (int i = 0; i < 100 && lines.Count < 6; i++)
                Thread.Sleep(20);
            lock (lines)
                Assert.Equal(new[] { "login," + who, "create," + who + ",Served,0,new", "start," + who + ",Served,0,",
                    "stop," + who + ",Served,0,", "reset," + who + ",Served,0,", "remove," + who + ",Served,0," },
                    lines.ConvertAll(l => System.Text.RegularExpressions.Regex.Replace(l, ",Served,\\d+,", ",Served,0,")).ToArray());

            // a name or notes with commas, quotes or letters beyond ASCII stay one field each
            TimerRun.AddTimer(Guid.NewGuid(), "Café, bar", false, false, "", "said \"hi\"", "");
            // turned off in Preferences, the server is logged out of and hears no more
            FormOptions options = new FormOptions(TimerRun.opts);
            options.checkServer.Checked = false;
            TimerRun.opts.SaveOptionsForm(options);
            options.Dispose();
            TimerRun.AddTimer(Guid.NewGuid(), "Unheard", false, false, "", "", "");
            for (int i = 0; i < 50 && lines.Count < 9; i++)
                Thread.Sleep(20);
            lock (lines)
                Assert.Equal(new[] { "create," + who + ",\"Café, bar\",0,\"said \"\"hi\"\"\"", "logout," + who }, lines.Skip(6).ToArray());

            // Preferences' Default turns it off while logged in, with no address (dots alone) to log out at: it goes on, unheard
            TimerRun.opts.Opt[25] = "True";
            Assert.True(ServerLog.Login());
            options = new FormOptions(TimerRun.opts);
            TimerRun.opts.SetDefaults(options);
            options.checkStartUp.Checked = false; // not the machine's Run key
            TimerRun.opts.SaveOptionsForm(options);
            options.Dispose();
            TimerRun.AddTimer(Guid.NewGuid(), "Unheard", false, false, "", "", "");
            App.Pump(300);
            lock (lines)
                Assert.Equal(new[] { "login," + who }, lines.Skip(8).ToArray());

            // with the server gone, logging in fails, and its socket is closed
            listener.Stop();
            TimerRun.opts.Opt[25] = "True";
            TimerRun.opts.Opt[26] = "127.000.000.001";
            TimerRun.opts.Opt[27] = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
            int open = Directory.GetFiles("/proc/self/fd").Length;
            Assert.False(ServerLog.Login());
            Assert.Equal(open, Directory.GetFiles("/proc/self/fd").Length);
            main.Dispose();
        }
    }
}
