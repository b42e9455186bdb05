/*
 * Records a state string with a DateTime and a TimeSpan, all assigned by the constructor.
 */
using System;

namespace DesktopTimer {
    public class TimerState {
        public string State;
        public DateTime dt;
        public TimeSpan ts;
        public TimerState(string state, DateTime dateTime, TimeSpan timeSpan) {
            State = state;
            dt = dateTime;
            ts = timeSpan;
        }
    }
}
