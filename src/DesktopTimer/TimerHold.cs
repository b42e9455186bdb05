/*
 * Groups a timer's id and name with a float offset, a flag and an untyped, initially empty list.
 */
using System;
using System.Collections;

namespace DesktopTimer {
    public class TimerHold {
        internal Guid timerId;
        internal string timerName;
        internal float top;
        internal bool drawY;
        internal ArrayList states = new ArrayList();
        public TimerHold(Guid id, string name) { timerId = id; timerName = name; }
    }
}
