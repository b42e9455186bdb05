/*
 * Keeps a static list of elapsed-time counters, each driven by its own WinForms Timer, and tracks
 * the running one as ActiveTimer. Starting a counter first stops the currently active one. Start,
 * stop, reset and remove may ask for confirmation through FormConfirmation, depending on the
 * shared Options, and then report the change through static events. Each counter owns a context
 * menu and, once shown, a FormTimer window whose caption alternates between the timer's name and
 * its elapsed time. A shared idle timer raises OnInactiveTimeout when warnings are on and no
 * counter has run for the configured minutes, and the list can be saved to or loaded from a text
 * file or a DataSet.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace DesktopTimer
{
    /// <summary>
    /// The values are positions in each timer's context menu Items as built in the constructor,
    /// with separators at positions 3 and 6. Reordering the menu means changing these values too.
    /// </summary>
    public enum ContextMenuStripNames { Start = 0, Stop = 1, Reset = 2, Show = 4, Rename = 5, Remove = 7 }

    public class TimerRun
    {
        public enum imageIndexValues { CLOCK, CLOCK_SMALL, CLOCK_ACTIVE }
        
        /// <summary>
        /// Holds every TimerRun in the order it was added. Event args carry positions in this list,
        /// so an index stays meaningful only until a timer is removed.
        /// </summary>
        public static ArrayList Timers = new ArrayList();
        /// <summary>
        /// These events are invoked directly without a null check, so each one needs a handler
        /// attached before any code path that raises it runs.
        /// </summary>
        public static  event TimerEventHandler OnAddTimer;
        public static event TimerRenameEventHandler OnRenameTimer;
        public static event TimerEventHandler OnBeforeRemoveTimer;
        public static event TimerEventHandler OnTimeChange;
        public static event TimerEventHandler OnTimeReset;
        public static event EventHandler OnAfterRemoveTimer;
        public static event TimerActiveChangeEventHandler OnActiveTimerChange;
        public static event EventHandler OnInactiveTimeout;
        public static event TimerEventHandler OnTimerStart;
        public static event TimerEventHandler OnTimerStop;
        public static event TimerEventHandler OnTimerCreated;


        /// <summary>
        /// The running timer, or null when none is running. StartTimer sets it, and StopTimer and
        /// RemoveTimer clear it.
        /// </summary>
        public static TimerRun ActiveTimer = null;
        
        public ContextMenuStrip mMenu;
        public Guid id;
        public string TimerName;
        string TitleName;
        bool TimerOn = false;
        DateTime TimeStart;
        bool ShowTitle = true;
        /// <summary>
        /// Accumulates as a negative span because each tick adds TimeStart minus now. Readers take
        /// Math.Abs, so 90 seconds of running is stored as -00:01:30.
        /// </summary>
        public TimeSpan CalcTime = TimeSpan.Zero;
        
        /// <summary>
        /// Enabled only while this timer is running. Each tick folds the time since the previous
        /// tick into CalcTime.
        /// </summary>
        Timer timer = new Timer();
        /// <summary>
        /// Alternates the FormTimer caption between the title and the elapsed time. It is enabled
        /// once the window is shown.
        /// </summary>
        Timer timerTitle = new Timer();

        /// <summary>
        /// True while the caption shows the elapsed time, so that timer_Tick refreshes the caption
        /// on each tick.
        /// </summary>
        bool bShowTimeTitle = false;
        public static Options opts = new Options();
        /// <summary>
        /// A single idle counter shared by all instances. CheckIdleTimer enables it only when
        /// inactivity warnings are on and no timer is active.
        /// </summary>
        static Timer timerIdle = new Timer();
        static TimeSpan CalcIdleTime = TimeSpan.Zero;
        static DateTime TimeStartIdle = DateTime.Now;
        public String labelTime=null;

        /// <summary>
        /// Created on the first ShowTimer call, and created again if it has been disposed.
        /// </summary>
        FormTimer fTimer=null;

        /// <summary>
        /// Searches Timers linearly and returns null when no timer has the id.
        /// </summary>
        public static TimerRun GetTimerById(Guid id)
        {
            foreach (TimerRun tr in Timers)
            {
                if (tr.id == id)
                {
                    return tr;
                }
            }
            return null;
        }

        public bool IsTimerOn()
        {
            return TimerOn;
        }

        /// <summary>
        /// Returns elapsed time as a positive tick count, since CalcTime is stored as a negative
        /// value.
        /// </summary>
        public long GetTimerTicks()
        {
            return Math.Abs(CalcTime.Ticks);
        }


        /// <summary>
        /// Returns false only when the user cancels the confirmation or the active timer fails to
        /// stop. A timer that is already running returns true with nothing changed. startNotes
        /// reach the events unless the dialog supplies its own notes.
        /// </summary>
        public bool StartTimer(bool skipCheck, String startNotes)
        {
            String notes = startNotes;
            if (!TimerOn)
            {

                // With AskStart at 1, the prompt appears only when another timer is running. At 2
                // it also appears for any start not flagged skipCheck, so under 2 AddTimer's
                // auto-start still asks when another timer is running.
                if (Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskStart]) == 1 || Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskStart]) == 2)
                {
                    FormConfirmation fc = new FormConfirmation();
                    String runningTimerName = string.Empty;
                    if (ActiveTimer != null && ActiveTimer.TimerOn)
                    {
                        runningTimerName = ActiveTimer.TimerName;
                    }
                    if (
                        (Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskStart]) == 2 && !skipCheck) ||
                        (Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskStart]) == 1 && runningTimerName.Length != 0)
                        || (Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskStart]) == 2 && runningTimerName.Length != 0)
                        )
                    {
                        fc.SetConfirmStart(this.TimerName, runningTimerName);
                        if (fc.ShowDialog() == DialogResult.OK)
                        {
                            // Ticking the dialog's check box turns this prompt off for later
                            // starts by setting the option to 0.
                            if (fc.checkShow.Checked == true)
                            {
                                opts.Opt[(int)OptionsEnum.AskStart] = 0;
                            }

                            notes = fc.textNotes.Text;
                            fc.Dispose();
                        }
                        else
                        {
                            fc.Dispose();
                            return false;

                        }
                    }
                    else
                    {
                        notes = startNotes;
                        fc.Dispose();
                    }



                }



                // Captures the previous active index before StopTimer clears ActiveTimer. A value
                // of -1 means no timer was active.
                int i = -1;
                if (ActiveTimer != null)
                {
                    i =Timers.IndexOf(ActiveTimer);
                    // Stops the active timer with skipCheck so that no stop prompt appears on top
                    // of the start prompt. A false result aborts the start and leaves this timer
                    // off.
                    if (!ActiveTimer.StopTimer(true))
                    {
                        return false;
                    }

                }

                // TimeStart anchors the interval that the first tick adds.
                TimeStart = DateTime.Now;
                timer.Enabled = true;
                mMenu.Items[(int)ContextMenuStripNames.Start].Enabled = false;
                mMenu.Items[(int)ContextMenuStripNames.Stop].Enabled = true;

                if (fTimer != null && !fTimer.IsDisposed)
                {
                    fTimer.Start();
                }
                TimerOn = true;

                // Setting ActiveTimer before calling CheckIdleTimer makes that call switch the
                // idle counter off.
                ActiveTimer = this;
                TimerActiveChangeEventArgs e = new TimerActiveChangeEventArgs();
                e.name = TimerName;
                e.menu = mMenu;
                e.timersIndex = Timers.IndexOf(this);
                e.PreviousActiveTimersIndex = i;
                e.ticks = Math.Abs(this.CalcTime.Ticks);
                e.id = this.id;
                e.notes = notes;
                // OnTimerStart and then OnActiveTimerChange receive the same argument object.
                OnTimerStart(this, e);
                OnActiveTimerChange(this, e);
                CheckIdleTimer();

                if (fTimer != null && !fTimer.IsDisposed)
                {

                    fTimer.Focus();
                }

                return true;
            }
            return true;

        }

        /// <summary>
        /// Returns false only when the user cancels the AskStop prompt, and skipCheck suppresses
        /// that prompt. A timer that is already stopped returns true untouched.
        /// </summary>
        public bool StopTimer(bool skipCheck)
        {
            String notes= String.Empty;
            if (TimerOn)
            {

                if (Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskStop]) == 1 && !skipCheck)
                {
                    FormConfirmation fc = new FormConfirmation();
                    fc.SetConfirmStop(this.TimerName);
                    if (fc.ShowDialog() == DialogResult.OK)
                    {

                        if (fc.checkShow.Checked == true)
                        {
                            opts.Opt[(int)OptionsEnum.AskStop] = 0;
                        }
                        notes = fc.textNotes.Text;
                        fc.Dispose();
                    }
                    else
                    {
                        fc.Dispose();
                        return false;

                    }


                }


                // Disabling the tick freezes CalcTime at the value from its last tick.
                timer.Enabled = false;
                mMenu.Items[(int)ContextMenuStripNames.Start].Enabled = true;
                mMenu.Items[(int)ContextMenuStripNames.Stop].Enabled = false;


                if (fTimer != null && !fTimer.IsDisposed)
                {

                    fTimer.Stop();
                }

                TimerOn = false;
                // Takes the index of the active timer before clearing it and reports it as
                // PreviousActiveTimersIndex.
                int I = Timers.IndexOf(ActiveTimer);
                ActiveTimer = null;

                TimerActiveChangeEventArgs e = new TimerActiveChangeEventArgs();
                e.name = TimerName;
                e.menu = mMenu;
                e.timersIndex = Timers.IndexOf(this);
                e.PreviousActiveTimersIndex = I;
                e.ticks = Math.Abs(this.CalcTime.Ticks);
                e.id = this.id;
                e.notes = notes;
                OnTimerStop(this, e);
                OnActiveTimerChange(this, e);
                CheckIdleTimer();

                return true;
            }
            return true;
        }

        /// <summary>
        /// Zeroes the count whether or not the timer is running, and a running timer keeps counting
        /// from zero on its next tick. Cancelling the AskReset prompt leaves everything unchanged.
        /// </summary>
        public void ResetTimer()
        {
            String notes = String.Empty;

                if (Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskReset]) == 1)
                {
                    FormConfirmation fc = new FormConfirmation();
                    fc.SetConfirmReset(this.TimerName);
                    if (fc.ShowDialog() == DialogResult.OK)
                    {

                        if (fc.checkShow.Checked == true)
                        {
                            opts.Opt[(int)OptionsEnum.AskReset] = 0;
                        }
                        notes = fc.textNotes.Text;
                        fc.Dispose();
                    }
                    else
                    {
                        fc.Dispose();
                        return;
                    }
                }

                this.CalcTime = TimeSpan.Zero;
                // Refreshes the label directly here, since UpdateTime is not called. OnTimeReset,
                // not OnTimeChange, reports the change.
                this.labelTime = GetTime(CalcTime);
                if (fTimer != null && !fTimer.IsDisposed)
                {
                    fTimer.SetTime(labelTime);
                }

                TimerActiveChangeEventArgs e = new TimerActiveChangeEventArgs();
                e.menu = this.mMenu;
                e.timersIndex = Timers.IndexOf(this);
                e.name = this.TimerName;
                e.time = this.labelTime;
                e.ticks = Math.Abs(CalcTime.Ticks);
                e.id = this.id;
                e.notes = notes;
                OnTimeReset(this, e);

        
        }
        
        


        /// <summary>
        /// Builds the timer's menu and hooks up its timers, but does not add the instance to
        /// Timers; AddTimer does that.
        /// </summary>
        public TimerRun(Guid guid, string name)
        {
            timerIdle.Tick -= new EventHandler(timerIdle_Tick); // the static timer's one handler for all timers
            timerIdle.Tick += new EventHandler(timerIdle_Tick);
            CheckIdleTimer();
            // Re-evaluates idle counting whenever the inactivity warning option changes.
            // RemoveTimer detaches this handler again.
            opts.OnNoActiveWarnChanged += new EventHandler(opts_OnNoActiveWarnChanged);

            // The order of items added here must match ContextMenuStripNames.
            ContextMenuStrip ms = new ContextMenuStrip();
            this.mMenu = ms;

            ms.Items.Add("Start", null, new System.EventHandler(this.ControlTimer_Click));
            ms.Items.Add("Stop", null, new System.EventHandler(this.ControlTimer_Click));
            ms.Items.Add("Reset", null, new System.EventHandler(this.ResetTimer_Click));
            ms.Items.Add(new ToolStripSeparator());
            ms.Items.Add("Show...", null, new System.EventHandler(this.ShowTimer_Click));
            ms.Items.Add("Rename...", null, new System.EventHandler(this.RenameTimer_Click));
            ms.Items.Add(new ToolStripSeparator());
            ms.Items.Add("Remove", null, new System.EventHandler(this.RemoveTimer_Click));
            ms.Items[(int)ContextMenuStripNames.Start].Enabled = true;
            ms.Items[(int)ContextMenuStripNames.Stop].Enabled = false;

            TimerName = name;
            TitleName = name + " - Timer";
            this.id = guid;

            CheckIdleTimer();

            timer.Tick += new EventHandler(timer_Tick);
            // The first interval is TitleDefaultTime seconds, while later ticks add one second to
            // the option value.
            timerTitle.Interval = 1000;
            timerTitle.Tick += new EventHandler(timerTitle_Tick);
            timerTitle.Interval = Convert.ToInt32(opts.Opt[(int)OptionsEnum.TitleDefaultTime]) * 1000;
        }

        private void butControl_Click(object sender, EventArgs e)
        {
            if (TimerOn)
            {
                this.StopTimer(false);
            }
            else
            {
                this.StartTimer(false,"");
            }


        }

        /// <summary>
        /// Each tick adds the negative gap since the previous tick, so CalcIdleTime grows more
        /// negative and is compared by magnitude. The threshold is InactiveWarnMins plus one
        /// minute: with a setting of 5 it fires after 6 minutes and then counts again from zero.
        /// </summary>
        static void timerIdle_Tick(object sender, EventArgs e)
        {
            CalcIdleTime += TimeStartIdle.Subtract(DateTime.Now);
            TimeStartIdle = DateTime.Now;

            if (Math.Abs(CalcIdleTime.Ticks) >= TimeSpan.TicksPerMinute * (Convert.ToInt32(opts.Opt[(int)OptionsEnum.InactiveWarnMins]) + 1))
            {
                CalcIdleTime = TimeSpan.Zero;
                OnInactiveTimeout(null, new EventArgs());
            }


        }

        private void timer_Tick(object sender, EventArgs e)
        {
            
            // TimeStart minus now is negative, so CalcTime moves further below zero by the time
            // since the last tick. UpdateTime then moves TimeStart forward.
            CalcTime += TimeStart.Subtract(DateTime.Now);
            UpdateTime();
            // Only timerTitle_Tick sets bShowTimeTitle, and that tick runs only after ShowTimer
            // has created fTimer.
            if (bShowTimeTitle)
            {
                fTimer.Text = GetTime(CalcTime);
            }

        }

        /// <summary>
        /// The form label and OnTimeChange are updated only when the formatted text changes, which
        /// happens about once per elapsed second rather than on every tick.
        /// </summary>
        private void UpdateTime()
        {
            String newLabelText = GetTime(CalcTime);
            if (labelTime != newLabelText)
            {
                this.labelTime = newLabelText;
                if (fTimer != null && !fTimer.IsDisposed)
                {

                    fTimer.SetTime(labelTime);
                }
                TimerActiveChangeEventArgs e2 = new TimerActiveChangeEventArgs();
                e2.menu = this.mMenu;
                e2.timersIndex = Timers.IndexOf(this);
                e2.name = this.TimerName;
                e2.time = newLabelText ;
                e2.id = this.id;
                OnTimeChange(this, e2);
            }
            
            // Moving the anchor on every call keeps the next tick from counting this interval a
            // second time.
            TimeStart = DateTime.Now;
        }

        /// <summary>
        /// Formats each component by its absolute value so a negative span prints as positive. For
        /// example, -1.02:03:04 becomes "1 days 02:03:04".
        /// </summary>
        private static String GetTime(TimeSpan ts)
        {
            return String.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:0} days {1:0#}:{2:0#}:{3:0#}",
                Math.Abs(ts.Days), Math.Abs(ts.Hours), Math.Abs(ts.Minutes), Math.Abs(ts.Seconds));
        }

        private void butReset_Click(object sender, EventArgs e)
        {
            this.ResetTimer();
        }

        /// <summary>
        /// Each tick flips ShowTitle. The elapsed time replaces the caption only on every second
        /// tick and only while the window is minimized; otherwise the title is shown. With
        /// TitleDefaultTime at 3 the title stays for 4 seconds, and TitleChangeTime sets the length
        /// of the time phase the same way.
        /// </summary>
        private void timerTitle_Tick(object sender, EventArgs e)
        {
            ShowTitle = !ShowTitle;
            if (ShowTitle || fTimer.WindowState != FormWindowState.Minimized)
            {
                timerTitle.Interval = (Convert.ToInt32(opts.Opt[(int)OptionsEnum.TitleDefaultTime]) + 1) *1000;
                bShowTimeTitle = false;
                fTimer.Text = TitleName;
            }
            else
            {
                timerTitle.Interval = (Convert.ToInt32(opts.Opt[(int)OptionsEnum.TitleChangeTime]) +1)*1000;
                bShowTimeTitle = true;
                fTimer.Text = GetTime(CalcTime);
            }


        }

        /// <summary>
        /// Any resize, including a restore from minimized, puts the title back in the caption until
        /// the next time phase.
        /// </summary>
        private void fTimer_SizeChanged(object sender, EventArgs e)
        {
            bShowTimeTitle = false;
            fTimer.Text = TitleName;

        }

        /// <summary>
        /// The window is hidden and closed only after RemoveTimer succeeds. If the confirmation is
        /// cancelled, both the timer and its window stay.
        /// </summary>
        private void RemoveTimer_Click(object sender, EventArgs e)
        {

            if (this.RemoveTimer())
            {
                if (this.fTimer != null)
                {
                    this.fTimer.Visible = false;
                    this.fTimer.Close();
                }
            }


        }



        /// <summary>
        /// The menu's Start and Stop items both toggle the timer with prompts enabled.
        /// </summary>
        private void ControlTimer_Click(object sender, EventArgs e)
        {
            this.butControl_Click(sender, e);
        }

        private void ResetTimer_Click(object sender, EventArgs e)
        {
            this.butReset_Click(sender, e);

        }

        private void ShowTimer_Click(object sender, EventArgs e)
        {
            this.ShowTimer();

        }

        private void RenameTimer_Click(object sender, EventArgs e)
        {
            this.RenameTimerShow();

        }


        /// <summary>
        /// A 1 ms interval forces an almost immediate title tick, which reloads the interval from
        /// the current options.
        /// </summary>
        public void TitleDurationChange()
        {
            timerTitle.Interval = 1;
        }

        /// <summary>
        /// A form that has been closed is disposed, so it is created again with the current name,
        /// label and running state, and its events are hooked up again.
        /// </summary>
        public void ShowTimer()
        {

            if (fTimer == null || fTimer.IsDisposed)
            {
                this.timerTitle.Enabled = true;
                fTimer = new FormTimer(this.TimerName, this.labelTime, this.IsTimerOn());
                fTimer.SizeChanged += new EventHandler(fTimer_SizeChanged);
                fTimer.OnControlClicked += new EventHandler(fTimer_OnControlClicked);
                fTimer.OnResetClicked += new EventHandler(fTimer_OnResetClicked);
               
            }
            timerTitle.Enabled = true;
            fTimer.Show();
            fTimer.WindowState = FormWindowState.Normal;
            fTimer.Activate();

        }

        /// <summary>
        /// The event args are filled in before the rename so that oldName keeps the previous name.
        /// A cancelled dialog changes nothing.
        /// </summary>
        public void RenameTimerShow()
        {
            FormRename f = new FormRename(TimerName);
            f.txtName.Text = this.TimerName;
            if (f.ShowDialog() == DialogResult.OK)
            {

                TimerRenameEventArgs e = new TimerRenameEventArgs();
                e.name = f.txtName.Text;
                e.oldName = this.TimerName;
                e.id = this.id;
                e.timersIndex = Timers.IndexOf(this);
                

                this.TimerName = f.txtName.Text;
                this.TitleName = this.TimerName + " - Timer";

                TimerRun.OnRenameTimer(this, e);

            }
            f.Dispose();
            f = null;
        
        }


        /// <summary>
        /// Returns false only when the AskRemove prompt is cancelled. OnBeforeRemoveTimer fires
        /// while the timer is still in Timers, so its index is valid; OnAfterRemoveTimer fires
        /// after the removal.
        /// </summary>
        public bool RemoveTimer()
        {
            String notes = String.Empty;

            if (Convert.ToInt32(opts.Opt[(int)OptionsEnum.AskRemove]) == 1)
            {
                FormConfirmation fc = new FormConfirmation();
                fc.SetConfirmRemove(this.TimerName);
                if (fc.ShowDialog() == DialogResult.OK)
                {

                    if (fc.checkShow.Checked == true)
                    {
                        opts.Opt[(int)OptionsEnum.AskRemove] = 0;
                    }

                    notes = fc.textNotes.Text;
                    fc.Dispose();
                }
                else
                {
                    fc.Dispose();
                    return false;
                }

            }

            // Whether this timer was the active one must be recorded now, because the
            // active-change steps below run after the removal.
            bool IsActiveTimerChange = false;
            if (ActiveTimer == this)
            {
                IsActiveTimerChange = true;
            }

            TimerActiveChangeEventArgs e2 = new TimerActiveChangeEventArgs();

            e2.menu = this.mMenu;
            e2.timersIndex = Timers.IndexOf(this);
            e2.name = this.TimerName;
            e2.ticks = Math.Abs(this.CalcTime.Ticks);
            e2.id = this.id;
            e2.notes = notes;
            OnBeforeRemoveTimer(this, e2);
            Timers.Remove(this);
            // A new delegate with the same target and method removes the handler that the
            // constructor added.
            opts.OnNoActiveWarnChanged -= new EventHandler(opts_OnNoActiveWarnChanged);
            OnAfterRemoveTimer(this, new EventArgs());



            // By this point IndexOf returns -1, so e3 carries -1 in both index fields, and it
            // carries the title rather than TimerName.
            if (IsActiveTimerChange)
            {
                TimerActiveChangeEventArgs e3 = new TimerActiveChangeEventArgs();
                e3.menu = this.mMenu;
                e3.timersIndex = Timers.IndexOf(this);
                e3.PreviousActiveTimersIndex= -1;
                e3.name = this.TitleName;
                ActiveTimer = null;
                timer.Enabled = false;
                TimerOn = false;

                OnActiveTimerChange(this, e3);
                CheckIdleTimer();
            }
            return true;


            
        }
        void opts_OnNoActiveWarnChanged(object sender, EventArgs e)
        {
            CheckIdleTimer();
        }

        /// <summary>
        /// Idle counting runs only when warnings are enabled and no timer is active. Each call that
        /// finds no timer active restarts the idle count from zero.
        /// </summary>
        static void CheckIdleTimer()
        {

            if (!Convert.ToBoolean(opts.Opt[(int)OptionsEnum.ProduceInactiveWarn]) ||
                (Convert.ToBoolean(opts.Opt[(int)OptionsEnum.ProduceInactiveWarn]) && ActiveTimer != null))
            {
                timerIdle.Enabled = false;

            }
            else if (Convert.ToBoolean(opts.Opt[(int)OptionsEnum.ProduceInactiveWarn]) && ActiveTimer == null)
            {
                CalcIdleTime = TimeSpan.Zero;
                TimeStartIdle = DateTime.Now;
                timerIdle.Enabled = true;

            }





        }


        #region Save and Load Code

        /// <summary>
        /// Overwrites the file with one line per timer holding the id, the name and the raw
        /// negative TimeSpan, for example "&lt;id&gt;,Work,-00:01:30".
        /// </summary>
        public static void SaveTimerToFile(string path)
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(path, false, Encoding.UTF8);
            foreach (TimerRun tr in Timers)
            {
                sw.WriteLine(tr.id + "," + tr.TimerName + "," + tr.CalcTime);
            }
            sw.Flush();
            sw.Close();
        }
     
        /// <summary>
        /// Needs the Timers table to have a primary key on the id and a row for every timer in
        /// Timers.
        /// </summary>
        public static void SaveTimerToDataset(System.Data.DataSet ds)
        {
            foreach (TimerRun tr in Timers)
            {
                ds.Tables["Timers"].Rows.Find(tr.id)["Name"] = tr.TimerName;
                ds.Tables["Timers"].Rows.Find(tr.id)["Time"] = tr.CalcTime;
            }
        }


        /// <summary>
        /// A missing file loads nothing, and loaded timers are added in the stopped state.
        /// </summary>
        public static void LoadTimerFromFile(string path)
        {

            if (!System.IO.File.Exists(path))
            {
                return;
            }

            System.IO.StreamReader sr = new System.IO.StreamReader(path, Encoding.UTF8);

            try
            {
                string line = string.Empty;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] lineParts = line.Split(',');
                    // The first field is the id and the last is the time; the middle fields are
                    // joined back together so a name containing commas survives. For example,
                    // "g,a,b,-00:01:30" gives the name "a,b".
                    AddTimer(new Guid(lineParts[0]), string.Join(",", lineParts, 1, lineParts.Length - 2), false, true, lineParts[lineParts.Length - 1], "", "");
                }
            }
            finally
            {
                sr.Close();
            }


        }
        /// <summary>
        /// Skips rows whose Deleted is true and treats a null Deleted as not deleted. Timers are
        /// added in the stopped state.
        /// </summary>
        public static void LoadTimerFromDataset(System.Data.DataSet ds)
        {

            bool Deleted=false;
            foreach (System.Data.DataRow dr in ds.Tables["Timers"].Rows)
            {
                Deleted = false;
                if (dr["Deleted"] != DBNull.Value && (bool) dr["Deleted"]==true)
                {
                    Deleted = true;
                }

                if (Deleted==false)
                {
                    AddTimer(new Guid(dr["Id"].ToString()), dr["Name"].ToString(), false, true, dr["time"].ToString(), "", "");
                }
            }
        }
        #endregion
        
        #region Add/Remove


        /// <summary>
        /// Uses an exact, case-sensitive comparison. On the first match it shows the warning box
        /// itself before returning true.
        /// </summary>
        public static bool CheckNameExists(String name)
        {
            foreach (TimerRun tr in Timers)
            {
                if (tr.TimerName == name)
                {
                    MessageBox.Show("The chosen timer name already exists.", "Timer name exists", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return true;

                }

            }
            return false;
        }


        static long GetTicks(TimeSpan ts)
        {

            return ts.Ticks;
        }

        /// <summary>
        /// Parses time into CalcTime when given, otherwise the count starts at zero. OnAddTimer
        /// fires before the timer joins Timers and OnTimerCreated after. When start is true,
        /// StartTimer runs with skipCheck true and startNotes, while notes go only to the add
        /// events.
        /// </summary>
        public static void AddTimer(Guid guid, String name, bool start, bool minimized, String time, string notes, String startNotes)
        {
            TimerRun tr = new TimerRun(guid, name);

            TimerEventArgs e = new TimerEventArgs();
            e.menu = tr.mMenu;
            e.timersIndex = Timers.Count; // the index it takes when added, after OnAddTimer
            e.name = tr.TimerName;
            e.id = tr.id;
            if (time.Length != 0) 
            {
                tr.CalcTime = TimeSpan.Parse(time);
            
            }
            e.time = TimerRun.GetTime(tr.CalcTime);
            e.ticks = Math.Abs(GetTicks(tr.CalcTime));
            e.notes = notes;
            tr.labelTime = e.time;

            
            OnAddTimer(tr, e);
   
            Timers.Add(tr);
            OnTimerCreated(tr, e);
            if (start) 
            {
                tr.StartTimer(true,startNotes); 
            }
                

        }

        public static void AddTimer(Guid guid, String name, bool start, bool minimized)
        {
            AddTimer(guid, name, start, minimized,"","","");
        }


        /// <summary>
        /// During system shutdown every timer stops without prompts. Otherwise the first cancelled
        /// stop prompt returns false, and timers earlier in the list stay stopped.
        /// </summary>
        public static bool StopAllTimers()
        {

            foreach (TimerRun tr in Timers)
            {
                if (System.Environment.HasShutdownStarted)
                {
                    tr.StopTimer(true);
                }
                else
                {


                    if (!tr.StopTimer(false))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

         /// <summary>
         /// The form's control button toggles the timer with prompts enabled, just like the menu
         /// items.
         /// </summary>
         void fTimer_OnControlClicked(object sender, EventArgs e)
        {
            if (TimerOn)
            {
                this.StopTimer(false);
            }
            else
            {
                this.StartTimer(false, String.Empty);
            }

        }

         void fTimer_OnResetClicked(object sender, EventArgs e)
        {
            this.ResetTimer();

        }


         /// <summary>
         /// Adds ts to the negative CalcTime, so a positive ts reduces the shown time: -01:00:00
         /// plus 00:10:00 shows 50 minutes. UpdateTime then refreshes the label and moves TimeStart
         /// to now.
         /// </summary>
         public void SubtractTime(TimeSpan ts)
         {
             this.CalcTime = (CalcTime + ts);
             UpdateTime();
         }

    }


    
}
