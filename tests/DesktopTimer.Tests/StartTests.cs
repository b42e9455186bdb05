/*
 * Starts the app over a log.xml written by hand and checks what start-up restores. A timer whose
 * Deleted is false comes back with its time, one whose Deleted is true does not, and no timer is
 * left running. A second start over a log that cannot be parsed must copy it beside itself as
 * log.xml.bak and open a notify window naming that file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DesktopTimer.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartBringsBackTheTimersThatWereNotRemoved()
        {
            App.Reset();
            Directory.CreateDirectory(App.SaveDirectory);
            File.WriteAllText(App.SaveDirectory + "//log.xml",
                "<DesktopTimerLogs xmlns=\"DesktopTimerLogs\">" +
                "<Timers><Id>11111111-1111-1111-1111-111111111111</Id><Name>Kept</Name><ShowInLog>True</ShowInLog><CheckedInLog>True</CheckedInLog><Time>-01:02:03</Time><Deleted>false</Deleted></Timers>" +
                "<Timers><Id>22222222-2222-2222-2222-222222222222</Id><Name>Gone</Name><ShowInLog>True</ShowInLog><CheckedInLog>True</CheckedInLog><Time>-00:00:05</Time><Deleted>true</Deleted></Timers>" +
                "</DesktopTimerLogs>");

            FormMain main = App.Start();

            // Assert.Single fails if the deleted "Gone" timer was loaded too.
            TimerRun timer = Assert.Single(TimerRun.Timers.ToArray()) as TimerRun;
            Assert.Equal("Kept", timer.TimerName);
            // The stored Time -01:02:03 comes back as a tick count equal to 1 h 2 min 3 s.
            Assert.Equal(new TimeSpan(1, 2, 3), TimeSpan.FromTicks(timer.GetTimerTicks()));
            Assert.Null(TimerRun.ActiveTimer);
            main.Dispose();

            // a log that can't be read is kept aside, and the user told
            string unreadable = "\0\0<DesktopTimerLogs xmlns=\"DesktopTimerLogs\" />";
            App.Reset();
            Directory.CreateDirectory(App.SaveDirectory);
            File.WriteAllText(App.SaveDirectory + "//log.xml", unreadable);
            main = App.Start();
            // The notify window's label must mention the backup file's name.
            Assert.Contains(Application.OpenForms.OfType<FormNotifyWindow>(), f => App.Field<Label>(f, "labelText").Text.Contains("log.xml.bak"));
            Assert.Equal(unreadable, File.ReadAllText(App.SaveDirectory + "//log.xml.bak"));
            main.Dispose();
        }
    }
}
