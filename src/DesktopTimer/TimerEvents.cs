/*
 * Declares the delegate signatures and argument classes that TimerRun's static events pass to
 * their handlers. The argument fields are internal, so only code in this assembly can fill in or
 * read them.
 */
using System;
using System.Windows.Forms;

namespace DesktopTimer
{
    public delegate void TimerEventHandler(object sender, TimerEventArgs e);
    public delegate void TimerRenameEventHandler(object sender, TimerRenameEventArgs e);
    public delegate void TimerActiveChangeEventHandler(object sender, TimerActiveChangeEventArgs e);

    public class TimerEventArgs : EventArgs
    {
        internal ContextMenuStrip menu;
        internal int timersIndex;
        internal String name;
        internal String time;
        internal long ticks;
        internal Guid id;
        internal String notes;

    }

     public class TimerRenameEventArgs : EventArgs
    {
        internal int timersIndex;
        internal string name;
        internal string oldName;
        internal Guid id;
    }

    public class TimerActiveChangeEventArgs : TimerEventArgs
    {
        /// <summary>
        /// The position in Timers of the timer that was active before the change. StartTimer sets
        /// -1 when no timer was active, and so does RemoveTimer.
        /// </summary>
        public int PreviousActiveTimersIndex;
    }
}
