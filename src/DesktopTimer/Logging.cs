using System;
using System.Data;
using System.Globalization;

namespace DesktopTimer
{
	/// <summary>
	/// Writes timer events into the log dataset (tables GeneralLogs and Timers).
	/// </summary>
	public class Logging
	{
		/// <summary>
		/// Adds the Timers row, then its Created event. ShowInLog and CheckedInLog are stored as
		/// the text "True", while Deleted is a bool.
		/// </summary>
		public static void CreateLog(Guid id, string name, long ticks, DataSet ds, string notes)
		{
			DataRow timer = ds.Tables["Timers"].NewRow();
			timer["Id"] = id;
			timer["Name"] = name;
			timer["ShowInLog"] = "True";
			timer["CheckedInLog"] = "True";
			timer["Deleted"] = false;
			ds.Tables["Timers"].Rows.Add(timer);

			AddLog(id, "Created", ticks, ds, notes);
		}

		public static void StartLog(Guid id, string name, long ticks, DataSet ds, string notes)
		{
			AddLog(id, "Started", ticks, ds, notes);
		}

		public static void StopLog(Guid id, string name, long ticks, DataSet ds, string notes)
		{
			AddLog(id, "Stopped", ticks, ds, notes);
		}

		public static void RemoveLog(Guid id, string name, long ticks, DataSet ds, string notes)
		{
			AddLog(id, "Removed", ticks, ds, notes);

			// Rows.Find needs a primary key on Timers. An unknown id returns null and changes
			// nothing, but the Removed event row has already been added.
			DataRow timer = ds.Tables["Timers"].Rows.Find(id);
			if (timer != null)
				timer["Deleted"] = true;
		}

		public static void ResetLog(Guid id, string name, long ticks, DataSet ds, string notes)
		{
			AddLog(id, "Reset", ticks, ds, notes);
		}

		public static void IdleLog(Guid id, string name, long ticks, DataSet ds)
		{
			AddLog(id, "Idle Activated", ticks, ds, string.Empty);
		}

		public static void IdleDeductLog(Guid id, string name, long ticks, DataSet ds)
		{
			AddLog(id, "Idle Time Deducted", ticks, ds, string.Empty);
		}

		public static void ResumeLog(Guid id, string name, long ticks, DataSet ds)
		{
			AddLog(id, "Idle Resumed", ticks, ds, string.Empty);
		}

		/// <summary>
		/// Adds an event row; Elapsed is days:hours:minutes:seconds, as ChartGantt reads it.
		/// </summary>
		private static void AddLog(Guid id, string evt, long ticks, DataSet ds, string notes)
		{
			// Ticks are 100 ns units. Negative ticks give negative parts.
			TimeSpan ts = new TimeSpan(ticks);

			DataRow log = ds.Tables["GeneralLogs"].NewRow();
			log["Id"] = id;
			log["Date"] = DateTime.Now;
			log["Event"] = evt;
			// Parts are not zero-padded and milliseconds are dropped: 1 day 2 h 3 min 4.9 s gives
			// "1:2:3:4".
			log["Elapsed"] = string.Format(CultureInfo.CurrentCulture, "{0}:{1}:{2}:{3}", ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
			log["Notes"] = notes;
			ds.Tables["GeneralLogs"].Rows.Add(log);
		}

		/// <summary>
		/// A field of a comma-separated record (the CSV export, the server's messages): quoted, with its quotes
		/// doubled, when it holds a comma, a quote or a line break.
		/// </summary>
		public static string CsvField(object value)
		{
			// A null value becomes an empty field.
			string field = Convert.ToString(value);
			if (field.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) == -1)
				return field;
			// For a"b,c the result is "a""b,c", quotes included.
			return "\"" + field.Replace("\"", "\"\"") + "\"";
		}
	}
}
