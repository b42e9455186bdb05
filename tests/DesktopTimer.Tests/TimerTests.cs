/*
 * Exercises TimerRun inside a running main form. It covers adding timers, the rule that only one
 * timer runs at a time, the Ask options and their confirmation dialogs, the idle warning, reset,
 * rename, removal and the FormTimer window. Add creates a timer under a new Guid and looks it up
 * again. CanStart and CanStop read the Enabled state of the Start and Stop items in the timer's
 * context menu. Idle reaches private static fields by reflection. Dialogs are answered through
 * App.Answering or App.Asks, which take the call to make and the response to give.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DesktopTimer.Tests
{
    public class TimerTests
    {
        static TimerRun Add(string name, bool start)
        {
            Guid id = Guid.NewGuid();
            TimerRun.AddTimer(id, name, start, false, "", "", "");
            return TimerRun.GetTimerById(id);
        }

        static bool CanStart(TimerRun timer)
        {
            // The ContextMenuStripNames value is cast to an index into Items, so the enum must
            // follow the menu's item order.
            return timer.mMenu.Items[(int)ContextMenuStripNames.Start].Enabled;
        }

        static bool CanStop(TimerRun timer)
        {
            return timer.mMenu.Items[(int)ContextMenuStripNames.Stop].Enabled;
        }

        /// <summary>The "no active timer" warning's own timer, or the time it last counted from.</summary>
        static System.Reflection.FieldInfo Idle(string name)
        {
            // Both fields are private and static on TimerRun, so only a Static plus NonPublic
            // lookup finds them. A misspelt name returns null, and the caller's SetValue or
            // GetValue then throws.
            return typeof(TimerRun).GetField(name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        }

        [Fact]
        public void AddedTimersStartAsAskedAndJoinTheTimersMenu()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();

            TimerRun stopped = Add("Stopped", false);
            TimerRun running = Add("Running", true);

            Assert.False(stopped.IsTimerOn());
            Assert.True(CanStart(stopped) && !CanStop(stopped));
            Assert.True(running.IsTimerOn());
            Assert.True(!CanStart(running) && CanStop(running));
            // A timer created running becomes ActiveTimer.
            Assert.Same(running, TimerRun.ActiveTimer);
            ToolStripMenuItem timersMenu = App.Field<ToolStripMenuItem>(main, "timersToolStripMenuItem");
            Assert.True(timersMenu.Enabled);
            // Menu items keep the order the timers were added in. Each item's drop-down is that
            // timer's own context menu object.
            Assert.Equal(new[] { "Stopped", "Running" }, timersMenu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            Assert.Same(running.mMenu, ((ToolStripMenuItem)timersMenu.DropDownItems[1]).DropDown);
            main.Dispose();
        }

        [Fact]
        public void OnCreateNewAsksAndKeepsTheAnswer()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();
            string name = "";
            Action<Form> answer = delegate (Form f)
            {
                FormAdd add = f as FormAdd;
                FormNewConfirmation confirm = f as FormNewConfirmation;
                if (add != null)
                {
                    add.textName.Text = name;
                    add.DialogResult = DialogResult.OK;
                }
                else if (confirm != null)
                {
                    confirm.checkShow.Checked = true;
                    confirm.DialogResult = DialogResult.No;
                }
            };

            TimerRun.opts.Opt[1] = 2; // ask
            name = "Asked";
            // Each call fills FormAdd with the current name and answers OK. A FormNewConfirmation,
            // if shown, is answered No with its box checked.
            App.Answering(main.AddTimer, answer);
            name = "Not asked";
            App.Answering(main.AddTimer, answer);

            Assert.Equal(new[] { "Asked", "Not asked" }, TimerRun.Timers.Cast<TimerRun>().Select(t => t.TimerName).ToArray());
            Assert.Null(TimerRun.ActiveTimer);
            // Both timers exist and neither runs. Opt[1] went from 2 to 1.
            Assert.Equal(1, Convert.ToInt32(TimerRun.opts.Opt[1]));
            main.Dispose();
        }

        [Fact]
        public void StartStopResetAndRemove()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();
            TimerRun first = Add("First", true);
            TimerRun second = Add("Second", false);

            Assert.True(second.StartTimer(false, ""));
            Assert.Same(second, TimerRun.ActiveTimer);
            Assert.False(first.IsTimerOn());
            Assert.True(CanStart(first) && !CanStop(first));
            // a run longer than the "no active timer" warning's 6 minutes: the warning counts from the stop
            Idle("TimeStartIdle").SetValue(null, DateTime.Now.AddMinutes(-30));
            int warnings = 0;
            TimerRun.OnInactiveTimeout += delegate { warnings++; };
            // Stopping the only running timer clears ActiveTimer.
            Assert.True(second.StopTimer(false));
            Assert.Null(TimerRun.ActiveTimer);
            App.Pump(300);
            // Pumping messages for 300 ms lets any due idle tick run. No warning means the start
            // time set 30 minutes back was not used.
            Assert.Equal(0, warnings);

            // A nonzero time of three minutes gives reset something to clear.
            first.CalcTime = TimeSpan.FromMinutes(-3);
            first.ResetTimer();
            Assert.Equal(0, first.GetTimerTicks());

            ToolStripMenuItem timersMenu = App.Field<ToolStripMenuItem>(main, "timersToolStripMenuItem");
            Assert.True(first.RemoveTimer());
            Assert.DoesNotContain(first, TimerRun.Timers.ToArray());
            // Only Second's item is left in the timers menu.
            Assert.Equal("Second", timersMenu.DropDownItems.Cast<ToolStripItem>().Single().Text);
            // removed while it runs, a timer stops, and the warning counts again
            Assert.True(second.StartTimer(false, ""));
            Assert.True(second.RemoveTimer());
            Assert.Empty(TimerRun.Timers);
            // With no timers left, the timers menu is disabled.
            Assert.False(timersMenu.Enabled);
            // Both the running flag and the timer's own Forms Timer field are checked, so removal
            // also stops the ticking.
            Assert.False(second.IsTimerOn() || App.Field<Timer>(second, "timer").Enabled);
            // timerIdle is enabled again once the timer that was running is gone.
            Assert.True(((Timer)Idle("timerIdle").GetValue(null)).Enabled);
            main.Dispose();
        }

        [Fact]
        public void OnStartAsksOnlyWhenItsOptionSays()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();
            TimerRun first = Add("First", false);
            TimerRun second = Add("Second", false);

            // 1: only when another timer runs
            TimerRun.opts.Opt[(int)OptionsEnum.AskStart] = 1;
            // With AskStart 1 and nothing running, starting First shows no dialog.
            Assert.False(App.Asks(() => first.StartTimer(false, ""), DialogResult.OK));
            bool started = true;
            // Second's start asks because First runs. Cancel makes StartTimer return false and
            // leaves First active.
            Assert.True(App.Asks(() => started = second.StartTimer(false, ""), DialogResult.Cancel));
            Assert.False(started);
            Assert.Same(first, TimerRun.ActiveTimer);

            // 2: always, unless the caller skips the check and no timer runs
            first.StopTimer(true);
            TimerRun.opts.Opt[(int)OptionsEnum.AskStart] = 2;
            Assert.False(App.Asks(() => first.StartTimer(true, ""), DialogResult.OK));
            first.StopTimer(true);
            // With the check not skipped, AskStart 2 asks even though nothing runs, and OK lets
            // the timer start.
            Assert.True(App.Asks(() => first.StartTimer(false, ""), DialogResult.OK));
            Assert.True(first.IsTimerOn());
            main.Dispose();
        }

        [Fact]
        public void ConfirmationsKeepNotesAndDontAskAgain()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();
            TimerRun timer = Add("Asked", true);
            TimerRun.opts.Opt[(int)OptionsEnum.AskStop] = 1;

            // OK with the box checked stops the timer and stores the typed notes on the Stopped
            // row of GeneralLogs. It also turns AskStop from 1 to 0.
            Assert.True(App.Answering(() => timer.StopTimer(false), delegate (Form f)
            {
                FormConfirmation fc = (FormConfirmation)f;
                fc.textNotes.Text = "lunch";
                fc.checkShow.Checked = true;
                fc.DialogResult = DialogResult.OK;
            }));

            Assert.False(timer.IsTimerOn());
            Assert.Equal(0, Convert.ToInt32(TimerRun.opts.Opt[(int)OptionsEnum.AskStop]));
            System.Data.DataSet ds = App.Field<System.Data.DataSet>(main, "dataSetLogs");
            Assert.Equal("lunch", ds.Tables["GeneralLogs"].Select("Event = 'Stopped'").Single()["Notes"]);
            // On Start set not to ask: a new timer's start notes go in as typed
            TimerRun.AddTimer(Guid.NewGuid(), "Noted", true, false, "", "", "morning");
            // Last() takes the newest Started row, because starting "Asked" also logged one.
            Assert.Equal("morning", ds.Tables["GeneralLogs"].Select("Event = 'Started'").Last()["Notes"]);
            main.Dispose();
        }

        [Fact]
        public void TimerWindowFollowsAndControlsItsTimer()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();
            TimerRun timer = Add("Shown", false);
            // A time of -75 s leaves the window a nonzero time for reset to clear.
            timer.CalcTime = TimeSpan.FromSeconds(-75);

            timer.ShowTimer();
            FormTimer window = Application.OpenForms.OfType<FormTimer>().Single();
            Button control = (Button)window.Controls["buttonControl"];
            Label time = (Label)window.Controls["labelTime"];
            // The control button's text tracks the timer: Start while stopped, Stop while running.
            // It follows changes made through TimerRun as well as clicks on the button itself.
            Assert.Equal("Start", control.Text);

            timer.StartTimer(false, "");
            Assert.Equal("Stop", control.Text);
            control.PerformClick();
            Assert.False(timer.IsTimerOn());
            Assert.Equal("Start", control.Text);
            control.PerformClick();
            Assert.True(timer.IsTimerOn());

            ((Button)window.Controls["buttonReset"]).PerformClick();
            Assert.Equal(0, timer.GetTimerTicks());
            // At zero, the time label reads "0 days 00:00:00".
            Assert.Equal("0 days 00:00:00", time.Text);
            window.Close();
            main.Dispose();
        }

        [Fact]
        public void RenameOnOkRenamesTheMenuItemAndTheLogsTimer()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();
            TimerRun kept = Add("Kept", false);
            TimerRun renamed = Add("Old", false);
            // answer builds a dialog handler that types a name into FormRename and closes it with
            // the given result.
            Func<string, DialogResult, Action<Form>> answer = (name, result) => delegate (Form f)
            {
                ((FormRename)f).txtName.Text = name;
                f.DialogResult = result;
            };

            Assert.True(App.Answering(renamed.RenameTimerShow, answer("New", DialogResult.OK)));
            // Cancel leaves Kept's name unchanged in the menu, in the Timers table and in
            // TimerName.
            Assert.True(App.Answering(kept.RenameTimerShow, answer("Cancelled", DialogResult.Cancel)));

            ToolStripMenuItem timersMenu = App.Field<ToolStripMenuItem>(main, "timersToolStripMenuItem");
            Assert.Equal(new[] { "Kept", "New" }, timersMenu.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
            System.Data.DataTable timers = App.Field<System.Data.DataSet>(main, "dataSetLogs").Tables["Timers"];
            // Rows.Find looks up the Timers table by the timer's id as its primary key.
            Assert.Equal("New", timers.Rows.Find(renamed.id)["Name"]);
            Assert.Equal("Kept", timers.Rows.Find(kept.id)["Name"]);
            Assert.Equal("Kept", kept.TimerName);
            // the manager's nodes under All and Inactive take the new name, with the timer's time
            TreeNode node = App.Field<TreeNode>(main, "tnAll").Nodes[1];
            // Index 1 is the renamed timer, the second one added. Its node text is the new name,
            // five spaces, then labelTime in brackets.
            Assert.Equal("New     [" + renamed.labelTime + "]", node.Text);
            Assert.Equal(node.Text, App.Field<TreeNode>(main, "tnInactive").Nodes[1].Text);
            main.Dispose();
        }
    }
}
