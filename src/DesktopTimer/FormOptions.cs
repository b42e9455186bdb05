/*
 * Shows the program's settings in a fixed-size preferences dialog made of checkboxes, dropdown
 * lists, a track bar and number boxes. The constructor builds the controls, then passes the form
 * to the shared Options object, which fills them in, and removes some entries from the window's
 * system menu. OK hands the form back to Options to save and then closes. Default asks Options to
 * reset the controls, and Cancel closes without saving. Two checkboxes turn the controls that
 * depend on them on or off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LorneRio;

namespace DesktopTimer
{
	/// <summary>
	/// Summary description for FormOptions.
	/// </summary>
	public class FormOptions : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.CheckBox checkAll;
		internal System.Windows.Forms.CheckBox checkActive;
		internal System.Windows.Forms.CheckBox checkInactive;
		internal System.Windows.Forms.CheckBox checkActiveSys;
		internal System.Windows.Forms.CheckBox checkComputerInactive;
		internal System.Windows.Forms.CheckBox checkDeduct;
		internal System.Windows.Forms.CheckBox checkWarn;
		internal System.Windows.Forms.CheckBox checkWarnOnStart;
		internal System.Windows.Forms.CheckBox checkSplash;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonDefault;
		internal System.Windows.Forms.ComboBox comboResume;
		internal System.Windows.Forms.ComboBox comboNew;
		internal System.Windows.Forms.ComboBox comboClick;
		internal System.Windows.Forms.ComboBox comboDoubleClick;
		internal System.Windows.Forms.ComboBox comboStart;
		internal System.Windows.Forms.ComboBox comboStop;
		internal System.Windows.Forms.ComboBox comboRemove;
		internal System.Windows.Forms.ComboBox comboReset;
		/// <summary>
		/// The Options object passed to the constructor; the Load, Save and Defaults calls all go
		/// through it and receive this form.
		/// </summary>
		private Options cOpts;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private TitleTextLine titleTextLine1;
		private TitleTextLine titleTextLine2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private TitleTextLine titleTextLine3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private TitleTextLine titleTextLine4;
		private System.Windows.Forms.Label label12;
		private TitleTextLine titleTextLine5;
		private TitleTextLine titleTextLine6;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private TitleTextLine titleTextLine7;
		internal System.Windows.Forms.TrackBar trackOpacity;
		private System.Windows.Forms.Label lblResume;
		internal System.Windows.Forms.CheckBox checkStartUp;
		private System.ComponentModel.Container components = null;
		private TitleTextLine titleTextLine8;
		internal System.Windows.Forms.CheckBox checkServer;
		internal System.Windows.Forms.MaskedTextBox maskedIp;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label7;
		internal System.Windows.Forms.MaskedTextBox maskedPort;
		internal System.Windows.Forms.NumericUpDown numericWarn;
		internal System.Windows.Forms.NumericUpDown numericTitle;
		internal System.Windows.Forms.NumericUpDown numericTime;
		internal System.Windows.Forms.NumericUpDown numericComputerInactive;

		public FormOptions(Options options)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Loading has to follow InitializeComponent, because the controls must exist before
			// Options can set their values.
			cOpts = options;
			cOpts.LoadOptionsForm(this);

			// Passing 0 asks for the window's own copy of the system menu, so changes affect only
			// this form.
			IntPtr sysmenu = Win32.GetSystemMenu(this.Handle,0);
			int count=Win32.GetMenuItemCount(sysmenu);
			// Items are removed from the highest position down (count-3, count-4, count-5, then
			// count-7), so each removal leaves the lower positions unchanged. The item at count-6
			// is kept.
			Win32.RemoveMenu(sysmenu,count-3,Win32.MF_BYPOSITION|Win32.MF_DISABLED);
			Win32.RemoveMenu(sysmenu,count-4,Win32.MF_BYPOSITION|Win32.MF_DISABLED);
			Win32.RemoveMenu(sysmenu,count-5,Win32.MF_BYPOSITION|Win32.MF_DISABLED);
			Win32.RemoveMenu(sysmenu,count-7,Win32.MF_BYPOSITION|Win32.MF_DISABLED);
			// Redraws the menu bar so the edited menu takes effect.
			Win32.DrawMenuBar(this.Handle);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptions));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.comboNew = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.comboClick = new System.Windows.Forms.ComboBox();
			this.comboDoubleClick = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboStart = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboStop = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.comboRemove = new System.Windows.Forms.ComboBox();
			this.label11 = new System.Windows.Forms.Label();
			this.comboReset = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.trackOpacity = new System.Windows.Forms.TrackBar();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.checkAll = new System.Windows.Forms.CheckBox();
			this.checkActive = new System.Windows.Forms.CheckBox();
			this.checkInactive = new System.Windows.Forms.CheckBox();
			this.checkActiveSys = new System.Windows.Forms.CheckBox();
			this.checkComputerInactive = new System.Windows.Forms.CheckBox();
			this.checkDeduct = new System.Windows.Forms.CheckBox();
			this.comboResume = new System.Windows.Forms.ComboBox();
			this.lblResume = new System.Windows.Forms.Label();
			this.checkStartUp = new System.Windows.Forms.CheckBox();
			this.checkWarn = new System.Windows.Forms.CheckBox();
			this.checkWarnOnStart = new System.Windows.Forms.CheckBox();
			this.checkSplash = new System.Windows.Forms.CheckBox();
			this.buttonDefault = new System.Windows.Forms.Button();
			this.checkServer = new System.Windows.Forms.CheckBox();
			this.maskedIp = new System.Windows.Forms.MaskedTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.maskedPort = new System.Windows.Forms.MaskedTextBox();
			this.numericWarn = new System.Windows.Forms.NumericUpDown();
			this.numericTitle = new System.Windows.Forms.NumericUpDown();
			this.numericTime = new System.Windows.Forms.NumericUpDown();
			this.numericComputerInactive = new System.Windows.Forms.NumericUpDown();
			this.titleTextLine8 = new DesktopTimer.TitleTextLine();
			this.titleTextLine7 = new DesktopTimer.TitleTextLine();
			this.titleTextLine6 = new DesktopTimer.TitleTextLine();
			this.titleTextLine5 = new DesktopTimer.TitleTextLine();
			this.titleTextLine4 = new DesktopTimer.TitleTextLine();
			this.titleTextLine3 = new DesktopTimer.TitleTextLine();
			this.titleTextLine2 = new DesktopTimer.TitleTextLine();
			this.titleTextLine1 = new DesktopTimer.TitleTextLine();
			((System.ComponentModel.ISupportInitialize)(this.trackOpacity)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericWarn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericTitle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericComputerInactive)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOk.Location = new System.Drawing.Point(192, 498);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.butOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(280, 498);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.butCancel_Click);
			// 
			// label2
			// 
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(24, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 4;
			this.label2.Text = "On Create New";
			// 
			// comboNew
			// 
			this.comboNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboNew.Items.AddRange(new object[] {
															"Start Timer",
															"Don\'t Start Timer",
															"Ask Confirmation"});
			this.comboNew.Location = new System.Drawing.Point(112, 32);
			this.comboNew.Name = "comboNew";
			this.comboNew.Size = new System.Drawing.Size(144, 21);
			this.comboNew.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(24, 168);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 23);
			this.label3.TabIndex = 6;
			this.label3.Text = "Click";
			// 
			// label4
			// 
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(24, 200);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 23);
			this.label4.TabIndex = 7;
			this.label4.Text = "Wheel Click";
			// 
			// comboClick
			// 
			this.comboClick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboClick.Items.AddRange(new object[] {
															"Nothing",
															"Create New Timer",
															"Show Active Timer",
															"Show Preferences",
															"Show Manager",
															"Show Logs"});
			this.comboClick.Location = new System.Drawing.Point(88, 192);
			this.comboClick.Name = "comboClick";
			this.comboClick.Size = new System.Drawing.Size(128, 21);
			this.comboClick.TabIndex = 8;
			// 
			// comboDoubleClick
			// 
			this.comboDoubleClick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboDoubleClick.Items.AddRange(new object[] {
																"Nothing",
																"Create New Timer",
																"Show Active Timer",
																"Show Preferences",
																"Show Manager",
																"Show Logs"});
			this.comboDoubleClick.Location = new System.Drawing.Point(88, 160);
			this.comboDoubleClick.Name = "comboDoubleClick";
			this.comboDoubleClick.Size = new System.Drawing.Size(128, 21);
			this.comboDoubleClick.TabIndex = 9;
			// 
			// label5
			// 
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(296, 304);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(232, 23);
			this.label5.TabIndex = 12;
			this.label5.Text = "Show Title Delay                  seconds";
			// 
			// label6
			// 
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(296, 336);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(232, 23);
			this.label6.TabIndex = 13;
			this.label6.Text = "Show Time Delay                  seconds";
			// 
			// comboStart
			// 
			this.comboStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboStart.Items.AddRange(new object[] {
															"Start Immediately",
															"Warn if Stopping a Timer",
															"Ask Confirmation"});
			this.comboStart.Location = new System.Drawing.Point(352, 32);
			this.comboStart.Name = "comboStart";
			this.comboStart.Size = new System.Drawing.Size(144, 21);
			this.comboStart.TabIndex = 20;
			// 
			// label9
			// 
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Location = new System.Drawing.Point(296, 40);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(56, 23);
			this.label9.TabIndex = 19;
			this.label9.Text = "On Start";
			// 
			// comboStop
			// 
			this.comboStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboStop.Items.AddRange(new object[] {
															"Stop Immediately",
															"Ask Confirmation"});
			this.comboStop.Location = new System.Drawing.Point(352, 64);
			this.comboStop.Name = "comboStop";
			this.comboStop.Size = new System.Drawing.Size(144, 21);
			this.comboStop.TabIndex = 22;
			// 
			// label10
			// 
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Location = new System.Drawing.Point(296, 72);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 23);
			this.label10.TabIndex = 21;
			this.label10.Text = "On Stop";
			// 
			// comboRemove
			// 
			this.comboRemove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboRemove.Items.AddRange(new object[] {
															 "Remove Immediately",
															 "Ask Confirmation"});
			this.comboRemove.Location = new System.Drawing.Point(112, 64);
			this.comboRemove.Name = "comboRemove";
			this.comboRemove.Size = new System.Drawing.Size(144, 21);
			this.comboRemove.TabIndex = 24;
			// 
			// label11
			// 
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label11.Location = new System.Drawing.Point(24, 72);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(64, 23);
			this.label11.TabIndex = 23;
			this.label11.Text = "On Remove";
			// 
			// comboReset
			// 
			this.comboReset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboReset.Items.AddRange(new object[] {
															"Reset Immediately",
															"Ask Confirmation"});
			this.comboReset.Location = new System.Drawing.Point(352, 96);
			this.comboReset.Name = "comboReset";
			this.comboReset.Size = new System.Drawing.Size(144, 21);
			this.comboReset.TabIndex = 27;
			// 
			// label12
			// 
			this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label12.Location = new System.Drawing.Point(296, 104);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(56, 23);
			this.label12.TabIndex = 26;
			this.label12.Text = "On Reset";
			// 
			// label13
			// 
			this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label13.Location = new System.Drawing.Point(24, 296);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 23);
			this.label13.TabIndex = 31;
			this.label13.Text = "No focus opacity";
			// 
			// trackOpacity
			// 
			this.trackOpacity.Location = new System.Drawing.Point(120, 288);
			this.trackOpacity.Maximum = 100;
			this.trackOpacity.Minimum = 10;
			this.trackOpacity.Name = "trackOpacity";
			this.trackOpacity.Size = new System.Drawing.Size(128, 42);
			this.trackOpacity.SmallChange = 5;
			this.trackOpacity.TabIndex = 32;
			this.trackOpacity.TickFrequency = 10;
			this.trackOpacity.Value = 70;
			// 
			// label14
			// 
			this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label14.Location = new System.Drawing.Point(112, 320);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(48, 23);
			this.label14.TabIndex = 33;
			this.label14.Text = "10%";
			this.label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label15
			// 
			this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label15.Location = new System.Drawing.Point(216, 320);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(40, 23);
			this.label15.TabIndex = 34;
			this.label15.Text = "100%";
			this.label15.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label16
			// 
			this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label16.Location = new System.Drawing.Point(24, 344);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(64, 16);
			this.label16.TabIndex = 35;
			this.label16.Text = "View Timers";
			// 
			// checkAll
			// 
			this.checkAll.Checked = true;
			this.checkAll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkAll.Location = new System.Drawing.Point(96, 344);
			this.checkAll.Name = "checkAll";
			this.checkAll.Size = new System.Drawing.Size(40, 16);
			this.checkAll.TabIndex = 36;
			this.checkAll.Text = "All";
			// 
			// checkActive
			// 
			this.checkActive.Checked = true;
			this.checkActive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkActive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkActive.Location = new System.Drawing.Point(136, 344);
			this.checkActive.Name = "checkActive";
			this.checkActive.Size = new System.Drawing.Size(64, 16);
			this.checkActive.TabIndex = 37;
			this.checkActive.Text = "Active";
			// 
			// checkInactive
			// 
			this.checkInactive.Checked = true;
			this.checkInactive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkInactive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkInactive.Location = new System.Drawing.Point(192, 344);
			this.checkInactive.Name = "checkInactive";
			this.checkInactive.Size = new System.Drawing.Size(64, 16);
			this.checkInactive.TabIndex = 38;
			this.checkInactive.Text = "Inactive";
			// 
			// checkActiveSys
			// 
			this.checkActiveSys.Checked = true;
			this.checkActiveSys.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkActiveSys.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkActiveSys.Location = new System.Drawing.Point(24, 232);
			this.checkActiveSys.Name = "checkActiveSys";
			this.checkActiveSys.Size = new System.Drawing.Size(208, 16);
			this.checkActiveSys.TabIndex = 40;
			this.checkActiveSys.Text = "Show active timer in System tray";
			// 
			// checkComputerInactive
			// 
			this.checkComputerInactive.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.checkComputerInactive.Checked = true;
			this.checkComputerInactive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkComputerInactive.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkComputerInactive.Location = new System.Drawing.Point(24, 402);
			this.checkComputerInactive.Name = "checkComputerInactive";
			this.checkComputerInactive.Size = new System.Drawing.Size(243, 24);
			this.checkComputerInactive.TabIndex = 41;
			this.checkComputerInactive.Text = "Stop timer after user idle for                 minute";
			this.checkComputerInactive.CheckedChanged += new System.EventHandler(this.chkComputerInactive_CheckedChanged);
			// 
			// checkDeduct
			// 
			this.checkDeduct.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkDeduct.Location = new System.Drawing.Point(24, 426);
			this.checkDeduct.Name = "checkDeduct";
			this.checkDeduct.Size = new System.Drawing.Size(224, 24);
			this.checkDeduct.TabIndex = 43;
			this.checkDeduct.Text = "Deduct idle time from active timer.";
			// 
			// comboResume
			// 
			this.comboResume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboResume.Items.AddRange(new object[] {
															"Restart Timer",
															"Don\'t Restart Timer",
															"Ask Confirmation"});
			this.comboResume.Location = new System.Drawing.Point(152, 450);
			this.comboResume.Name = "comboResume";
			this.comboResume.Size = new System.Drawing.Size(104, 21);
			this.comboResume.TabIndex = 45;
			// 
			// lblResume
			// 
			this.lblResume.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblResume.Location = new System.Drawing.Point(24, 458);
			this.lblResume.Name = "lblResume";
			this.lblResume.Size = new System.Drawing.Size(120, 23);
			this.lblResume.TabIndex = 44;
			this.lblResume.Text = "On user resume from idle";
			// 
			// checkStartUp
			// 
			this.checkStartUp.Checked = true;
			this.checkStartUp.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkStartUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkStartUp.Location = new System.Drawing.Point(296, 160);
			this.checkStartUp.Name = "checkStartUp";
			this.checkStartUp.Size = new System.Drawing.Size(216, 24);
			this.checkStartUp.TabIndex = 46;
			this.checkStartUp.Text = "Start \'Desktop Timer\' on boot up";
			// 
			// checkWarn
			// 
			this.checkWarn.Checked = true;
			this.checkWarn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkWarn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkWarn.Location = new System.Drawing.Point(296, 208);
			this.checkWarn.Name = "checkWarn";
			this.checkWarn.Size = new System.Drawing.Size(238, 24);
			this.checkWarn.TabIndex = 47;
			this.checkWarn.Text = "No active timer warn every                minutes";
			this.checkWarn.CheckedChanged += new System.EventHandler(this.chkWarn_CheckedChanged);
			// 
			// checkWarnOnStart
			// 
			this.checkWarnOnStart.Checked = true;
			this.checkWarnOnStart.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkWarnOnStart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkWarnOnStart.Location = new System.Drawing.Point(296, 184);
			this.checkWarnOnStart.Name = "checkWarnOnStart";
			this.checkWarnOnStart.Size = new System.Drawing.Size(216, 24);
			this.checkWarnOnStart.TabIndex = 51;
			this.checkWarnOnStart.Text = "On startup warn no active timer";
			// 
			// checkSplash
			// 
			this.checkSplash.Checked = true;
			this.checkSplash.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkSplash.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkSplash.Location = new System.Drawing.Point(296, 232);
			this.checkSplash.Name = "checkSplash";
			this.checkSplash.Size = new System.Drawing.Size(200, 24);
			this.checkSplash.TabIndex = 52;
			this.checkSplash.Text = "Show splash screen on startup";
			this.checkSplash.Visible = false;
			// 
			// buttonDefault
			// 
			this.buttonDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDefault.Location = new System.Drawing.Point(456, 498);
			this.buttonDefault.Name = "buttonDefault";
			this.buttonDefault.Size = new System.Drawing.Size(75, 23);
			this.buttonDefault.TabIndex = 53;
			this.buttonDefault.Text = "Default";
			this.buttonDefault.Click += new System.EventHandler(this.cmdDefault_Click);
			// 
			// checkServer
			// 
			this.checkServer.AutoSize = true;
			this.checkServer.Location = new System.Drawing.Point(299, 402);
			this.checkServer.Name = "checkServer";
			this.checkServer.Size = new System.Drawing.Size(79, 17);
			this.checkServer.TabIndex = 55;
			this.checkServer.Text = "Use Server";
			this.checkServer.UseVisualStyleBackColor = true;
			this.checkServer.Visible = false;
			// 
			// maskedIp
			// 
			this.maskedIp.Location = new System.Drawing.Point(369, 428);
			this.maskedIp.Mask = "000.000.000.000";
			this.maskedIp.Name = "maskedIp";
			this.maskedIp.PromptChar = ' ';
			this.maskedIp.Size = new System.Drawing.Size(103, 20);
			this.maskedIp.TabIndex = 56;
			this.maskedIp.Visible = false;
			// 
			// label1
			// 
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(296, 431);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 23);
			this.label1.TabIndex = 57;
			this.label1.Text = "IP Address";
			this.label1.Visible = false;
			// 
			// label7
			// 
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(296, 458);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 23);
			this.label7.TabIndex = 58;
			this.label7.Text = "Port";
			this.label7.Visible = false;
			// 
			// maskedPort
			// 
			this.maskedPort.Location = new System.Drawing.Point(369, 451);
			this.maskedPort.Mask = "000000";
			this.maskedPort.Name = "maskedPort";
			this.maskedPort.PromptChar = ' ';
			this.maskedPort.Size = new System.Drawing.Size(103, 20);
			this.maskedPort.TabIndex = 59;
			this.maskedPort.Visible = false;
			// 
			// numericWarn
			// 
			this.numericWarn.Location = new System.Drawing.Point(445, 211);
			this.numericWarn.Maximum = new decimal(new int[] {60,
																 0,
																 0,
																 0});
			this.numericWarn.Minimum = new decimal(new int[] {1,
																 0,
																 0,
																 0});
			this.numericWarn.Name = "numericWarn";
			this.numericWarn.Size = new System.Drawing.Size(40, 20);
			this.numericWarn.TabIndex = 60;
			this.numericWarn.Value = new decimal(new int[] {1,
															   0,
															   0,
															   0});
			// 
			// numericTitle
			// 
			this.numericTitle.Location = new System.Drawing.Point(384, 299);
			this.numericTitle.Maximum = new decimal(new int[] {60,
																  0,
																  0,
																  0});
			this.numericTitle.Minimum = new decimal(new int[] {1,
																  0,
																  0,
																  0});
			this.numericTitle.Name = "numericTitle";
			this.numericTitle.Size = new System.Drawing.Size(41, 20);
			this.numericTitle.TabIndex = 61;
			this.numericTitle.Value = new decimal(new int[] {1,
																0,
																0,
																0});
			// 
			// numericTime
			// 
			this.numericTime.Location = new System.Drawing.Point(384, 334);
			this.numericTime.Maximum = new decimal(new int[] {60,
																 0,
																 0,
																 0});
			this.numericTime.Minimum = new decimal(new int[] {1,
																 0,
																 0,
																 0});
			this.numericTime.Name = "numericTime";
			this.numericTime.Size = new System.Drawing.Size(41, 20);
			this.numericTime.TabIndex = 62;
			this.numericTime.Value = new decimal(new int[] {1,
															   0,
															   0,
															   0});
			// 
			// numericComputerInactive
			// 
			this.numericComputerInactive.Location = new System.Drawing.Point(175, 405);
			this.numericComputerInactive.Maximum = new decimal(new int[] {60,
																			 0,
																			 0,
																			 0});
			this.numericComputerInactive.Minimum = new decimal(new int[] {1,
																			 0,
																			 0,
																			 0});
			this.numericComputerInactive.Name = "numericComputerInactive";
			this.numericComputerInactive.Size = new System.Drawing.Size(41, 20);
			this.numericComputerInactive.TabIndex = 63;
			this.numericComputerInactive.Value = new decimal(new int[] {1,
																		   0,
																		   0,
																		   0});
			// 
			// titleTextLine8
			// 
			this.titleTextLine8.Location = new System.Drawing.Point(280, 378);
			this.titleTextLine8.Name = "titleTextLine8";
			this.titleTextLine8.Size = new System.Drawing.Size(248, 16);
			this.titleTextLine8.TabIndex = 54;
			this.titleTextLine8.Title = "Server";
			this.titleTextLine8.Visible = false;
			// 
			// titleTextLine7
			// 
			this.titleTextLine7.Location = new System.Drawing.Point(8, 378);
			this.titleTextLine7.Name = "titleTextLine7";
			this.titleTextLine7.Size = new System.Drawing.Size(256, 16);
			this.titleTextLine7.TabIndex = 39;
			this.titleTextLine7.Title = "Computer Inactive [NT, 2000, XP only]";
			// 
			// titleTextLine6
			// 
			this.titleTextLine6.Location = new System.Drawing.Point(280, 136);
			this.titleTextLine6.Name = "titleTextLine6";
			this.titleTextLine6.Size = new System.Drawing.Size(248, 16);
			this.titleTextLine6.TabIndex = 30;
			this.titleTextLine6.Title = "Other";
			// 
			// titleTextLine5
			// 
			this.titleTextLine5.Location = new System.Drawing.Point(8, 272);
			this.titleTextLine5.Name = "titleTextLine5";
			this.titleTextLine5.Size = new System.Drawing.Size(256, 16);
			this.titleTextLine5.TabIndex = 29;
			this.titleTextLine5.Title = "Manager";
			// 
			// titleTextLine4
			// 
			this.titleTextLine4.Location = new System.Drawing.Point(280, 8);
			this.titleTextLine4.Name = "titleTextLine4";
			this.titleTextLine4.Size = new System.Drawing.Size(248, 16);
			this.titleTextLine4.TabIndex = 25;
			this.titleTextLine4.Title = "Timer Functions";
			// 
			// titleTextLine3
			// 
			this.titleTextLine3.Location = new System.Drawing.Point(8, 8);
			this.titleTextLine3.Name = "titleTextLine3";
			this.titleTextLine3.Size = new System.Drawing.Size(256, 16);
			this.titleTextLine3.TabIndex = 14;
			this.titleTextLine3.Title = "Timer General";
			// 
			// titleTextLine2
			// 
			this.titleTextLine2.Location = new System.Drawing.Point(280, 272);
			this.titleTextLine2.Name = "titleTextLine2";
			this.titleTextLine2.Size = new System.Drawing.Size(248, 16);
			this.titleTextLine2.TabIndex = 11;
			this.titleTextLine2.Title = "Timer Minimized";
			// 
			// titleTextLine1
			// 
			this.titleTextLine1.Location = new System.Drawing.Point(8, 136);
			this.titleTextLine1.Name = "titleTextLine1";
			this.titleTextLine1.Size = new System.Drawing.Size(256, 16);
			this.titleTextLine1.TabIndex = 10;
			this.titleTextLine1.Title = "System Tray";
			// 
			// FormOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(546, 536);
			this.Controls.Add(this.numericComputerInactive);
			this.Controls.Add(this.numericTime);
			this.Controls.Add(this.numericTitle);
			this.Controls.Add(this.numericWarn);
			this.Controls.Add(this.maskedPort);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.maskedIp);
			this.Controls.Add(this.checkServer);
			this.Controls.Add(this.titleTextLine8);
			this.Controls.Add(this.buttonDefault);
			this.Controls.Add(this.checkSplash);
			this.Controls.Add(this.checkWarnOnStart);
			this.Controls.Add(this.checkWarn);
			this.Controls.Add(this.checkStartUp);
			this.Controls.Add(this.checkComputerInactive);
			this.Controls.Add(this.checkActiveSys);
			this.Controls.Add(this.checkInactive);
			this.Controls.Add(this.checkActive);
			this.Controls.Add(this.checkAll);
			this.Controls.Add(this.comboResume);
			this.Controls.Add(this.lblResume);
			this.Controls.Add(this.checkDeduct);
			this.Controls.Add(this.titleTextLine7);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.trackOpacity);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.titleTextLine6);
			this.Controls.Add(this.titleTextLine5);
			this.Controls.Add(this.comboReset);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.titleTextLine4);
			this.Controls.Add(this.comboRemove);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.comboStop);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.comboStart);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.titleTextLine3);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.titleTextLine2);
			this.Controls.Add(this.titleTextLine1);
			this.Controls.Add(this.comboDoubleClick);
			this.Controls.Add(this.comboClick);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.comboNew);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormOptions";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Preferences - Dorviro Desktop Timer";
			this.Load += new System.EventHandler(this.frmOptions_Load);
			((System.ComponentModel.ISupportInitialize)(this.trackOpacity)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericWarn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericTitle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericComputerInactive)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Idle settings are usable only while idle stopping is checked. The designer starts this
		/// box checked, so loading false raises this event, and loading true leaves everything
		/// enabled.
		/// </summary>
		private void chkComputerInactive_CheckedChanged(object sender, System.EventArgs e)
		{
			lblResume.Enabled = comboResume.Enabled = numericComputerInactive.Enabled = this.checkDeduct.Enabled = checkComputerInactive.Checked;		
		}

		private void frmOptions_Load(object sender, System.EventArgs e)
		{
		}

		private void chkWarn_CheckedChanged(object sender, System.EventArgs e)
		{
			// The warning interval box is enabled only while the warning is on.
			numericWarn.Enabled = checkWarn.Checked;
		}

		private void cmdDefault_Click(object sender, System.EventArgs e)
		{
			// Only passes the form to Options; the dialog stays open, so OK or Cancel still
			// decides what happens next.
			cOpts.SetDefaults(this);
		}

		private void butOk_Click(object sender, System.EventArgs e)
		{
			// Saves before closing so the control values are still available. Because the button's
			// DialogResult is OK, a modal caller sees OK.
			cOpts.SaveOptionsForm(this);
			this.Close();
		}

		private void butCancel_Click(object sender, System.EventArgs e)
		{
			// SaveOptionsForm is not called, so changes made in the dialog are not saved.
			this.Close();
		}
	}
}
