/*
 * Detects user inactivity from GetLastInputInfo, polled once a second by two Windows Forms timers.
 * Start(timeout) enables idle polling; once the milliseconds since the last input reach the
 * timeout, polling stops and the static OnIdleTimeout fires. StartTestResume switches to resume
 * polling and records the last-input tick; when a later tick appears, resume polling stops and
 * OnResume fires. Both events are static, shared by all instances, and raised directly, so each
 * needs a subscriber before its timer runs.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LorneRio;

namespace DesktopTimer
{
	public class SystemIdle
	{
		private int iLastActive;
		private long IdleTimeOut;
		private TimeSpan CalcTimeIdle = TimeSpan.Zero;
		private DateTime TimeStart = DateTime.Now;
		private Timer timerIdle = null;
		private Timer timerResume = null;

		public static event EventHandler OnIdleTimeout;
		public static event EventHandler OnResume;

		public void Start(long timeoutMilliseconds)
		{
			IdleTimeOut = timeoutMilliseconds;
			timerIdle.Enabled = true;
		}

		public void StartTestResume()
		{
			timerIdle.Enabled = false;
			timerResume.Enabled = true;
			iLastActive = GetLastActiveTime();
		}

		public void StopTestResume()
		{
			timerResume.Enabled = false;
		}

		public void Stop()
		{
			timerIdle.Enabled = false;
		}

		public SystemIdle()
		{
			timerIdle = new Timer();
			timerIdle.Tick += new EventHandler(timerIdle_Tick);
			timerIdle.Interval = 1000;

			timerResume = new Timer();
			timerResume.Tick += new EventHandler(timerResume_Tick);
			timerResume.Interval = 1000;
		}

		private static int GetLastActiveTime()
		{
			Win32.LASTINPUTINFO lastInPut = new Win32.LASTINPUTINFO();
			lastInPut.cbSize = Marshal.SizeOf(lastInPut);
			if (Win32.GetLastInputInfo(ref lastInPut))
			{
				return lastInPut.dwTime;
			}
			else
			{
				return -1;
			}
		}

		private static int GetIdleTime()
		{
			Win32.LASTINPUTINFO lastInPut = new Win32.LASTINPUTINFO();
			lastInPut.cbSize = Marshal.SizeOf(lastInPut);
			if (Win32.GetLastInputInfo(ref lastInPut))
			{
				// Both values are milliseconds since boot. Example: 500000 - 440000 gives 60000 ms
				// idle. A failed read returns -1, which never reaches a non-negative timeout.
				return (Environment.TickCount - lastInPut.dwTime);
			}
			else
			{
				return -1;
			}
		}

		void timerIdle_Tick(object sender, EventArgs e)
		{
			if (GetIdleTime() >= IdleTimeOut)
			{
				// Stop
				Stop();

				OnIdleTimeout(this, new EventArgs());
			}
		}

		void timerResume_Tick(object sender, EventArgs e)
		{
			// Resume From Idle
			if (iLastActive < GetLastActiveTime())
			{
				// Stop
				StopTestResume();

				OnResume(this, new EventArgs());
			}
		}
	}
}
