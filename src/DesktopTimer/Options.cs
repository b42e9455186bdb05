/*
 * Keeps every program setting in one 28-slot object array, with a second array of defaults built
 * by the constructor and copied into the first. LoadOptionsForm and SetDefaults push values into
 * the FormOptions controls. SaveOptionsForm compares the controls with the current values, writes
 * them back, and then raises a change event for each group that differs. Settings persist either
 * as one comma-separated line or as "Key = value" lines, and both loaders override the
 * idle-monitoring slots on non-NT platforms. Slots hold mixed types (int, decimal, bool,
 * "True"/"False" strings), so most reads go through Convert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LorneRio;
using System.Windows.Forms;
using System.IO;

namespace DesktopTimer
{
	/// <summary>
	/// Each value is an index into Opt and OptDefaults. Slots without a member here are addressed
	/// by bare number throughout the class.
	/// </summary>
	public enum OptionsEnum { AskStart = 2, AskStop = 3, AskRemove = 4, AskReset = 7, TitleDefaultTime = 8, TitleChangeTime = 9, ProduceInactiveWarn = 21, InactiveWarnMins = 22 }

	public class Options
	{
		#region Events

		/// <summary>
		/// Raised only at the end of SaveOptionsForm, after Opt has been overwritten, so handlers
		/// read the new values.
		/// </summary>
		public event EventHandler OnTaskbarChange;
		public event EventHandler OnTitleDurationChanged;
		public event EventHandler OnActiveTimerSysTrayChanged;
		public event EventHandler OnStartupChanged;
		public event EventHandler OnNoActiveWarnChanged;
		public event EventHandler OnIdleWarnChanged;
		public event EventHandler OnTreeViewChanged;
		public event EventHandler OnServerUseChanged;
		public event EventHandler OnServerIpChanged;
		public event EventHandler OnServerPortChanged;

		#endregion

		#region Variables

		/// <summary>
		/// Current values, indexes 0 to 27. The type of a slot depends on who wrote it last:
		/// defaults store ints and "True" strings, SaveOptionsForm stores decimals and strings,
		/// LoadFromFile stores ints or strings, and LoadFromIniFile stores strings or bools.
		/// Readers therefore convert rather than cast.
		/// </summary>
		public object[] Opt = new object[28];
		/// <summary>
		/// Read with direct (int) unboxing casts in SetDefaults, so each default used there must
		/// stay a boxed int; a decimal or string would throw InvalidCastException.
		/// </summary>
		public object[] OptDefaults = new object[28];

		#endregion

		#region Define Default Options

		void LoadDefaults()
		{
			OptDefaults[0] = 1;
			OptDefaults[1] = 2;
			OptDefaults[(int)OptionsEnum.AskStart] = 1;
			OptDefaults[(int)OptionsEnum.AskStop] = 1;
			OptDefaults[(int)OptionsEnum.AskRemove] = 1;
			OptDefaults[5] = 2;
			OptDefaults[6] = 1;
			OptDefaults[(int)OptionsEnum.AskReset] = 1;
			OptDefaults[(int)OptionsEnum.TitleDefaultTime] = 3;
			OptDefaults[(int)OptionsEnum.TitleChangeTime] = 2;
			OptDefaults[10] = 0;
			OptDefaults[11] = 70;
			OptDefaults[12] = "True";
			OptDefaults[13] = "True";
			OptDefaults[14] = "True";
			OptDefaults[15] = "True";

			// Off NT, the idle slots get int 0, which Convert.ToBoolean reads as false, to match
			// the disabled checkbox in LoadOptionsForm.
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				OptDefaults[16] = "True";
				OptDefaults[17] = 10;
				OptDefaults[18] = "True";
				OptDefaults[19] = 0;
			}
			else
			{
				OptDefaults[16] = 0;
				OptDefaults[17] = 10;
				OptDefaults[18] = 0;
				OptDefaults[19] = 0;
			}

			// On Startup
			OptDefaults[20] = "True";

			// Warnings
			OptDefaults[(int)OptionsEnum.ProduceInactiveWarn] = "True";
			OptDefaults[(int)OptionsEnum.InactiveWarnMins] = 5;
			OptDefaults[23] = "True";

			// SpashScreen
			OptDefaults[24] = "True";

			// Logging Server
			OptDefaults[25] = false;
			OptDefaults[26] = "...";
			OptDefaults[27] = 20;
		}

		#endregion

		public Options()
		{
			LoadDefaults();

			// GetUpperBound(0) is 27, so all 28 slots are copied, which is why Opt must be at
			// least as long as OptDefaults.
			for (int x = 0; x <= OptDefaults.GetUpperBound(0); x++)
			{
				Opt[x] = OptDefaults[x];
			}
		}

		/// <summary>
		/// Only fills the dialog; Opt changes only when SaveOptionsForm later reads these controls
		/// back.
		/// </summary>
		public void SetDefaults(FormOptions options)
		{
			options.comboNew.SelectedIndex = ((int)OptDefaults[1]);
			options.comboStart.SelectedIndex = ((int)OptDefaults[(int)OptionsEnum.AskStart]);
			options.comboStop.SelectedIndex = ((int)OptDefaults[(int)OptionsEnum.AskStop]);
			options.comboRemove.SelectedIndex = ((int)OptDefaults[(int)OptionsEnum.AskRemove]);
			options.comboClick.SelectedIndex = ((int)OptDefaults[5]);
			options.comboDoubleClick.SelectedIndex = ((int)OptDefaults[6]);
			options.comboReset.SelectedIndex = ((int)OptDefaults[(int)OptionsEnum.AskReset]);
			// NumericUpDown.Value, TrackBar.Value and ComboBox.SelectedIndex throw
			// ArgumentOutOfRangeException for out-of-range values, so stored numbers must fit each
			// control's range.
			options.numericTitle.Value = ((int)OptDefaults[(int)OptionsEnum.TitleDefaultTime]);
			options.numericTime.Value = ((int)OptDefaults[(int)OptionsEnum.TitleChangeTime]);
			options.trackOpacity.Value = ((int)OptDefaults[11]);
			options.checkAll.Checked = Convert.ToBoolean(OptDefaults[12]);
			options.checkActive.Checked = Convert.ToBoolean(OptDefaults[13]);
			options.checkInactive.Checked = Convert.ToBoolean(OptDefaults[14]);
			options.checkActiveSys.Checked = Convert.ToBoolean(OptDefaults[15]);
			options.checkComputerInactive.Checked = Convert.ToBoolean(OptDefaults[16]);
			options.numericComputerInactive.Value = ((int)OptDefaults[17]);
			options.checkDeduct.Checked = Convert.ToBoolean(OptDefaults[18]);
			options.comboResume.SelectedIndex = ((int)OptDefaults[19]);
			options.checkStartUp.Checked = Convert.ToBoolean(OptDefaults[20]);
			options.checkWarn.Checked = Convert.ToBoolean(OptDefaults[(int)OptionsEnum.ProduceInactiveWarn]);
			options.numericWarn.Value = ((int)OptDefaults[(int)OptionsEnum.InactiveWarnMins]);
			options.checkWarnOnStart.Checked = Convert.ToBoolean(OptDefaults[23]);
			options.checkSplash.Checked = Convert.ToBoolean(OptDefaults[24]);
			options.checkServer.Checked = Convert.ToBoolean(OptDefaults[25]);
			options.maskedIp.Text = (string)OptDefaults[26];
			options.maskedPort.Text = OptDefaults[27].ToString();
		}

		public void LoadOptionsForm(FormOptions options)
		{
			options.comboNew.SelectedIndex = Convert.ToInt32(Opt[1]);
			options.comboStart.SelectedIndex = Convert.ToInt32(Opt[(int)OptionsEnum.AskStart]);
			options.comboStop.SelectedIndex = Convert.ToInt32(Opt[(int)OptionsEnum.AskStop]);
			options.comboRemove.SelectedIndex = Convert.ToInt32(Opt[(int)OptionsEnum.AskRemove]);
			options.comboClick.SelectedIndex = Convert.ToInt32(Opt[5]);
			options.comboDoubleClick.SelectedIndex = Convert.ToInt32(Opt[6]);
			options.comboReset.SelectedIndex = Convert.ToInt32(Opt[(int)OptionsEnum.AskReset]);
			options.numericTitle.Value = Convert.ToInt32(Opt[(int)OptionsEnum.TitleDefaultTime]);
			options.numericTime.Value = Convert.ToInt32(Opt[(int)OptionsEnum.TitleChangeTime]);
			options.trackOpacity.Value = Convert.ToInt32(Opt[11]);
			options.checkAll.Checked = Convert.ToBoolean(Opt[12]);
			options.checkActive.Checked = Convert.ToBoolean(Opt[13]);
			options.checkInactive.Checked = Convert.ToBoolean(Opt[14]);
			options.checkActiveSys.Checked = Convert.ToBoolean(Opt[15]);

			// This only greys the box out; on these platforms both loaders have already forced
			// slot 16 to "False".
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
			{
				options.checkComputerInactive.Enabled = false;
			}

			options.checkComputerInactive.Checked = Convert.ToBoolean(Opt[16]);
			options.numericComputerInactive.Value = Convert.ToInt32(Opt[17]);
			options.checkDeduct.Checked = Convert.ToBoolean(Opt[18]);
			options.comboResume.SelectedIndex = Convert.ToInt32(Opt[19]);
			options.checkStartUp.Checked = Convert.ToBoolean(Opt[20]);
			options.checkWarn.Checked = Convert.ToBoolean(Opt[(int)OptionsEnum.ProduceInactiveWarn]);
			options.numericWarn.Value = Convert.ToInt32(Opt[(int)OptionsEnum.InactiveWarnMins]);
			options.checkWarnOnStart.Checked = Convert.ToBoolean(Opt[23]);
			options.checkSplash.Checked = Convert.ToBoolean(Opt[24]);
			options.checkServer.Checked = Convert.ToBoolean(Opt[25]);
			options.maskedIp.Text = (string)Opt[26];
			options.maskedPort.Text = Opt[27].ToString();
		}

		/// <summary>
		/// Comparisons must all run before the writes below, because they read the old values, and
		/// the events fire last so handlers see the saved values.
		/// </summary>
		public void SaveOptionsForm(FormOptions options)
		{
			bool btreeview = false;
			bool btaskbar = false;
			bool btitledur = false;
			bool bactivesys = false;
			bool bstartup = false;
			bool bnoactivewarn = false;
			bool bidlewarn = false;
			bool bserveruse = false;
			bool bserverip = false;
			bool bserverport = false;

			if (options.checkAll.Checked != Convert.ToBoolean(Opt[12]) || options.checkActive.Checked != Convert.ToBoolean(Opt[13]) ||
				options.checkInactive.Checked != Convert.ToBoolean(Opt[14]))
			{
				btreeview = true;
			}

			if (Convert.ToInt32(Opt[(int)OptionsEnum.TitleDefaultTime]) != options.numericTitle.Value || Convert.ToInt32(Opt[(int)OptionsEnum.TitleChangeTime]) != options.numericTime.Value)
			{
				btitledur = true;
			}

			if (Convert.ToBoolean(Opt[15]) != options.checkActiveSys.Checked)
			{
				bactivesys = true;
			}

			if (Convert.ToBoolean(Opt[20]) != options.checkStartUp.Checked)
			{
				bstartup = true;
			}

			if (Convert.ToBoolean(Opt[(int)OptionsEnum.ProduceInactiveWarn]) != options.checkWarn.Checked)
			{
				bnoactivewarn = true;
			}

			if (Convert.ToBoolean(Opt[16]) != options.checkComputerInactive.Checked || Convert.ToInt32(Opt[17]) != options.numericComputerInactive.Value)
			{
				bidlewarn = true;
			}

			if (Convert.ToBoolean(Opt[25]) != options.checkServer.Checked)
			{
				bserveruse = true;
			}

			if (Convert.ToString(Opt[26]) != options.maskedIp.Text)
			{
				bserverip = true;
			}

			// Convert.ToInt32 throws FormatException on non-numeric port text; that happens before
			// any slot is written, so Opt is left unchanged and no event fires.
			if (Convert.ToInt32(Opt[27]) != Convert.ToInt32(options.maskedPort.Text))
			{
				bserverport = true;
			}

			// From here, numeric controls store decimals, check boxes store "True"/"False"
			// strings, and the port is stored as text.
			Opt[1] = options.comboNew.SelectedIndex;
			Opt[(int)OptionsEnum.AskStart] = options.comboStart.SelectedIndex;
			Opt[(int)OptionsEnum.AskStop] = options.comboStop.SelectedIndex;
			Opt[(int)OptionsEnum.AskRemove] = options.comboRemove.SelectedIndex;
			Opt[5] = options.comboClick.SelectedIndex;
			Opt[6] = options.comboDoubleClick.SelectedIndex;
			Opt[(int)OptionsEnum.AskReset] = options.comboReset.SelectedIndex;
			Opt[(int)OptionsEnum.TitleDefaultTime] = options.numericTitle.Value;
			Opt[(int)OptionsEnum.TitleChangeTime] = options.numericTime.Value;
			Opt[11] = options.trackOpacity.Value;
			Opt[12] = Convert.ToString(options.checkAll.Checked);
			Opt[13] = Convert.ToString(options.checkActive.Checked);
			Opt[14] = Convert.ToString(options.checkInactive.Checked);
			Opt[15] = Convert.ToString(options.checkActiveSys.Checked);
			Opt[16] = Convert.ToString(options.checkComputerInactive.Checked);
			Opt[17] = options.numericComputerInactive.Value;
			Opt[18] = Convert.ToString(options.checkDeduct.Checked);
			Opt[19] = options.comboResume.SelectedIndex;
			Opt[20] = Convert.ToString(options.checkStartUp.Checked);
			Opt[(int)OptionsEnum.ProduceInactiveWarn] = Convert.ToString(options.checkWarn.Checked);
			Opt[(int)OptionsEnum.InactiveWarnMins] = options.numericWarn.Value;
			Opt[23] = Convert.ToString(options.checkWarnOnStart.Checked);
			Opt[24] = Convert.ToString(options.checkSplash.Checked);
			Opt[25] = Convert.ToString(options.checkServer.Checked);
			Opt[26] = Convert.ToString(options.maskedIp.Text);
			Opt[27] = Convert.ToString(options.maskedPort.Text);

			// Each event fires in this fixed order, only when its group changed and at least one
			// handler is attached.
			if (btreeview && OnTreeViewChanged != null)
			{
				OnTreeViewChanged(this, new EventArgs());
			}
			if (btaskbar && OnTaskbarChange != null)
			{
				OnTaskbarChange(this, new EventArgs());
			}
			if (btitledur && OnTitleDurationChanged != null)
			{
				OnTitleDurationChanged(this, new EventArgs());
			}
			if (bactivesys && OnActiveTimerSysTrayChanged != null)
			{
				OnActiveTimerSysTrayChanged(this, new EventArgs());
			}
			if (bstartup && OnStartupChanged != null)
			{
				OnStartupChanged(this, new EventArgs());
			}
			if (bnoactivewarn && OnNoActiveWarnChanged != null)
			{
				OnNoActiveWarnChanged(this, new EventArgs());
			}
			if (bidlewarn && OnIdleWarnChanged != null)
			{
				OnIdleWarnChanged(this, new EventArgs());
			}
			if (bserveruse && OnServerUseChanged != null)
			{
				OnServerUseChanged(this, new EventArgs());
			}
			if (bserverip && OnServerIpChanged != null)
			{
				OnServerIpChanged(this, new EventArgs());
			}
			if (bserverport && OnServerPortChanged != null)
			{
				OnServerPortChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Writes one ASCII line with every slot's ToString joined by commas. Example: slots 1, 2,
		/// 1 begin "1,2,1,...". A value containing a comma would shift every later slot when
		/// LoadFromFile reads it back.
		/// </summary>
		public void SaveToFile(string path)
		{
			StreamWriter sw = new StreamWriter(path, false, System.Text.Encoding.ASCII);

			StringBuilder data = new StringBuilder();
			foreach (object o in Opt)
			{
				data.Append("," + o.ToString());
			}
			// Drops the comma added before the first value.
			data.Remove(0, 1);

			sw.Write(data.ToString());
			sw.Flush();
			sw.Close();
		}

		/// <summary>
		/// Deleting first and then appending amounts to an overwrite. Slots 0, 10 and 24 are not
		/// written, and LoadFromIniFile does not read them either, so they keep whatever value is
		/// in memory.
		/// </summary>
		public void SaveToIniFile(string path)
		{
			System.IO.File.Delete(path);

			StreamWriter sw = new StreamWriter(path, true, System.Text.Encoding.ASCII);

			sw.WriteLine("OnNew           = " + Opt[1]);
			sw.WriteLine("OnStart         = " + Opt[(int)OptionsEnum.AskStart]);
			sw.WriteLine("OnStop          = " + Opt[(int)OptionsEnum.AskStop]);
			sw.WriteLine("OnRemove        = " + Opt[(int)OptionsEnum.AskRemove]);
			sw.WriteLine("OnClick         = " + Opt[5]);
			sw.WriteLine("OnDblClick      = " + Opt[6]);
			sw.WriteLine("OnReset         = " + Opt[(int)OptionsEnum.AskReset]);
			sw.WriteLine("TitleTextSecs   = " + Opt[(int)OptionsEnum.TitleDefaultTime]);
			sw.WriteLine("TitleTimeSecs   = " + Opt[(int)OptionsEnum.TitleChangeTime]);
			sw.WriteLine("ManagerOpacity  = " + Opt[11]);
			sw.WriteLine("ManagerAll      = " + Opt[12]);
			sw.WriteLine("ManagerActive   = " + Opt[13]);
			sw.WriteLine("ManagerInactive = " + Opt[14]);
			sw.WriteLine("ActiveSysTray   = " + Opt[15]);
			sw.WriteLine("StopOnIdle      = " + Opt[16]);
			sw.WriteLine("StopIdleMins    = " + Opt[17]);
			sw.WriteLine("DeductIdleTime  = " + Opt[18]);
			sw.WriteLine("OnResume        = " + Opt[19]);
			sw.WriteLine("LoadOnBoot      = " + Opt[20]);
			sw.WriteLine("WarnUse         = " + Opt[(int)OptionsEnum.ProduceInactiveWarn]);
			sw.WriteLine("WarnMins        = " + Opt[(int)OptionsEnum.InactiveWarnMins]);
			sw.WriteLine("WarnOnLoad      = " + Opt[23]);
			sw.WriteLine("ServerUse       = " + Opt[25]);
			sw.WriteLine("ServerIP        = " + Opt[26]);
			sw.WriteLine("ServerPort      = " + Opt[27]);

			sw.Flush();
			sw.Close();
		}

		/// <summary>
		/// Reads only the first line and assigns its comma-separated fields to slots in order from
		/// 0. A short line leaves the remaining slots as they were. An empty file (null line) or
		/// more than 28 fields throws, which the catch swallows; slots already written stay changed
		/// and the platform override below is skipped.
		/// </summary>
		public void LoadFromFile(string path)
		{
			if (File.Exists(path))
			{
				StreamReader sr = new StreamReader(path, System.Text.Encoding.ASCII);
				
				try
				{
					string data = sr.ReadLine();

					string[] buffer = data.Split(',');

					int x = 0;
					foreach (string line in buffer)
					{
						int result;

						// Numeric text such as "70" becomes an int, while "True", "False" and
						// dotted addresses stay strings. A decimal saved as "3" comes back as int
						// 3.
						if (int.TryParse(line, out result))
						{
							Opt[x++] = result;
						}
						else
						{
							Opt[x++] = line;
						}
					}

					// Disable Monitor Computer Inactive on no Win32NT
					if (Environment.OSVersion.Platform != PlatformID.Win32NT)
					{
						Opt[16] = "False";
						Opt[17] = 10;
						Opt[18] = "False";
						Opt[19] = 0;
					}

				}
				catch (Exception e)
				{
					string s = e.Message;
				}
				finally
				{
					sr.Close();
				}
			}
		}

		/// <summary>
		/// Splits each line on '=' and matches the trimmed key; unknown keys are ignored, and only
		/// the text before a second '=' is kept. A line without '=' (including a blank one) makes
		/// buffer[1] throw, so reading stops there with earlier assignments kept and the override
		/// skipped.
		/// </summary>
		public void LoadFromIniFile(string path)
		{
			if (File.Exists(path))
			{
				StreamReader sr = new StreamReader(path, System.Text.Encoding.ASCII);

				try
				{
					string data = null;

					while ((data = sr.ReadLine()) != null)
					{						
						string[] buffer = data.Split('=');
						string l = buffer[0].Trim();
						string r = buffer[1].Trim();

						switch (l)
						{
							case "OnNew":
								Opt[1] = r;
								break;
							case "OnStart":
								Opt[(int)OptionsEnum.AskStart] = r;
								break;
							case "OnStop":
								Opt[(int)OptionsEnum.AskStop] = r;
								break;
							case "OnRemove":
								Opt[(int)OptionsEnum.AskRemove] = r;
								break;
							case "OnClick":
								Opt[5] = r;
								break;
							case "OnDblClick":
								Opt[6] = r;
								break;
							case "OnReset":
								Opt[(int)OptionsEnum.AskReset] = r;
								break;
							case "TitleTextSecs":
								Opt[(int)OptionsEnum.TitleDefaultTime] = r;
								break;
							case "TitleTimeSecs":
								Opt[(int)OptionsEnum.TitleChangeTime] = r;
								break;
							case "ManagerOpacity":
								Opt[11] = r;
								break;
							case "ManagerAll":
								// Only the three Manager keys are converted to bool;
								// Convert.ToBoolean throws on anything but "True"/"False" text,
								// which ends loading the same way.
								Opt[12] = Convert.ToBoolean(r);
								break;
							case "ManagerActive":
								Opt[13] = Convert.ToBoolean(r);
								break;
							case "ManagerInactive":
								Opt[14] = Convert.ToBoolean(r);
								break;
							case "ActiveSysTray":
								Opt[15] = r;
								break;
							case "StopOnIdle":
								Opt[16] = r;
								break;
							case "StopIdleMins":
								Opt[17] = r;
								break;
							case "DeductIdleTime":
								Opt[18] = r;
								break;
							case "OnResume":
								Opt[19] = r;
								break;
							case "LoadOnBoot":
								Opt[20] = r;
								break;
							case "WarnUse":
								Opt[(int)OptionsEnum.ProduceInactiveWarn] = r;
								break;
							case "WarnMins":
								Opt[(int)OptionsEnum.InactiveWarnMins] = r;
								break;
							case "WarnOnLoad":
								Opt[23] = r;
								break;
							case "ServerUse":
								Opt[25] = r;
								break;
							case "ServerIP":
								Opt[26] = r;
								break;
							case "ServerPort":
								Opt[27] = r;
								break;
						}
					}

					// Disable Monitor Computer Inactive on no Win32NT
					if (Environment.OSVersion.Platform != PlatformID.Win32NT)
					{
						Opt[16] = "False";
						Opt[17] = 10;
						Opt[18] = "False";
						Opt[19] = 0;
					}

				}
				catch (Exception e)
				{
					string s = e.Message;
				}
				finally
				{
					sr.Close();
				}
			}
		}
	}
}
