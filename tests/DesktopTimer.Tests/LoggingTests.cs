using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DesktopTimer.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void EventsAreLoggedAndKeptTimersComeBackAfterExit()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();

            Guid removedId = Guid.NewGuid(), keptId = Guid.NewGuid();
            TimerRun.AddTimer(removedId, "Removed one", false, false, "", "made", "");
            TimerRun removed = TimerRun.GetTimerById(removedId);
            removed.StartTimer(false, "");
            removed.StopTimer(false);
            removed.RemoveTimer();
            TimerRun.AddTimer(keptId, "Kept one", false, false, "", "", "");
            TimerRun.GetTimerById(keptId).CalcTime = new TimeSpan(0, -2, -30, -15);

            int iconsDisposed = 0;
            foreach (string icon in new[] { "notifyIcon", "notifyIconActive" })
                App.Field<System.Windows.Forms.NotifyIcon>(main, icon).Disposed += delegate { iconsDisposed++; };
            main.Show();
            // a log that can't be written is offered again, here once its way is clear
            System.IO.Directory.CreateDirectory(App.SaveDirectory + "//log.xml");
            Assert.True(App.Answering(main.Close, delegate (System.Windows.Forms.Form f)
            {
                System.IO.Directory.Delete(App.SaveDirectory + "//log.xml");
                f.DialogResult = System.Windows.Forms.DialogResult.Retry;
            }));
            // the tray icons go with it: left to their finalizers, Mono's icons call X11 while the runtime shuts down
            Assert.Equal(2, iconsDisposed);

            DataSet saved = new DataSet();
            using (System.IO.FileStream file = System.IO.File.OpenRead(App.SaveDirectory + "//log.xml"))
                saved.ReadXml(file);
            DataRow[] rows = saved.Tables["GeneralLogs"].Select("Id = '" + removedId + "'");
            Assert.Equal(new[] { "Created", "Started", "Stopped", "Removed" }, rows.Select(r => (string)r["Event"]).ToArray());
            Assert.All(rows, r => Assert.Matches(new Regex(@"^\d+:\d+:\d+:\d+$"), (string)r["Elapsed"]));
            Assert.Equal("made", rows[0]["Notes"]);

            App.Reset(); // forget this run, keep nothing but the files
            System.IO.Directory.CreateDirectory(App.SaveDirectory);
            saved.WriteXml(App.SaveDirectory + "//log.xml");
            App.Start().Dispose();

            TimerRun kept = Assert.IsType<TimerRun>(Assert.Single(TimerRun.Timers.ToArray()));
            Assert.Equal(keptId, kept.id);
            Assert.Equal(new TimeSpan(2, 30, 15), TimeSpan.FromTicks(kept.GetTimerTicks()));

            // the timers' own file keeps a name with a comma and letters beyond ASCII
            kept.TimerName = "Café, bar";
            string path = System.IO.Path.GetTempFileName();
            TimerRun.SaveTimerToFile(path);
            App.Reset();
            main = App.Start();
            TimerRun.LoadTimerFromFile(path);
            System.IO.File.Delete(path);
            kept = Assert.IsType<TimerRun>(Assert.Single(TimerRun.Timers.ToArray()));
            Assert.Equal("Café, bar", kept.TimerName);
            Assert.Equal(new TimeSpan(2, 30, 15), TimeSpan.FromTicks(kept.GetTimerTicks()));
            main.Dispose();
        }

        [Fact]
        public void ElapsedCountsDaysHoursMinutesSeconds()
        {
            App.Reset();
            FormMain main = App.Start();
            DataSet ds = App.Field<DataSet>(main, "dataSetLogs");
            Guid id = Guid.NewGuid();

            Logging.CreateLog(id, "Long", 0, ds, "");
            Logging.IdleLog(id, "Long", new TimeSpan(3, 4, 5, 6).Ticks, ds);

            DataRow idle = ds.Tables["GeneralLogs"].Select("Id = '" + id + "'")[1];
            Assert.Equal("Idle Activated", idle["Event"]);
            Assert.Equal("3:4:5:6", idle["Elapsed"]);
            Assert.Equal("", idle["Notes"]);
            main.Dispose();
        }
    }
}
