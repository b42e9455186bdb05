/*
 * Runs the program as a hidden form whose only visible parts are two tray icons, and it owns the
 * log dataset, the option file and the program's start and shutdown. The constructor shows a
 * splash on its own thread and reads log.xml into dataSetLogs. It then subscribes to the static
 * events of TimerRun, its options and SystemIdle before loading opt.ini and the timers, so any
 * timer events raised during that load already reach this form. From then on each timer event
 * updates the tray "Timers" submenu and three tree roots shared with the manager window, and
 * records the event through Logging into the dataset and through ServerLog. Closing first stops
 * every timer; if that succeeds, it writes options, timers and logs back to disk.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Media;
using System.Xml;
using System.IO;
using System.Globalization;
using Microsoft.Win32;
using System.Diagnostics;
using LorneRio;

namespace DesktopTimer
{
	/// <summary>
	/// Summary description for FormMain.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Flipped by every tick of timerIcon; since it starts false, the first tick shows the
		/// warning icon, the second the normal one, and so on.
		/// </summary>
		private bool bIconNormal = false;

		/// <summary>
		/// Folder under the user's personal documents folder that holds opt.ini and log.xml; the
		/// constructor creates it when missing.
		/// </summary>
		private string SaveDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Desktop Timer";

		/// <summary>
		/// Stays false until the constructor has finished loading, so timer_Create records creation
		/// only for timers made after start-up.
		/// </summary>
		private bool StartLogging;
		/// <summary>
		/// Set by LoadLogs only when a log.xml exists but reading it failed, after it has been
		/// copied to log.xml.bak.
		/// </summary>
		private bool logUnread; // told after the other start warnings, above them

		//System idle
		private SystemIdle sysIdle;
		/// <summary>
		/// The timer stopped by the idle timeout, kept so systemIdle_Resume can log and restart it
		/// even though it is no longer reached through ActiveTimer.
		/// </summary>
		private TimerRun timerIdleStore;

		//windows
		private FormOptions fOptions;
		/// <summary>
		/// Non-null only while the add dialog is open; AddTimer uses it to focus the open dialog
		/// instead of opening a second one.
		/// </summary>
		private FormAdd fAdd;
		/// <summary>
		/// The log, options and manager windows are each kept as one instance and rebuilt only when
		/// null or disposed.
		/// </summary>
		private FormLog fLog;
		private FormManager fManager;
		private FormSplash fSplash;

		/// <summary>
		/// Main tray icon carrying the context menu; notifyIconActive is shown only while a timer
		/// is active and Opt[15] is true.
		/// </summary>
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.NotifyIcon notifyIconActive;
		/// <summary>
		/// Log store read from and written to log.xml; Relation1 links GeneralLogs to Timers by Id
		/// without creating constraints.
		/// </summary>
		private System.Data.DataSet dataSetLogs;
		private System.Data.DataTable dataTableGeneralLogs;
		private System.Data.DataColumn dataColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Data.DataColumn dataColumn4;
		private System.Data.DataColumn dataColumn5;
		private System.Data.DataColumn dataColumn6;
		private System.Data.DataTable dataTableTimers;
		private System.Data.DataColumn dataColumnId;
		private System.Data.DataColumn dataColumnName;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem addTimerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem timersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showActiveTimerToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem managerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem logsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;

		/// <summary>
		/// Each timer has one node under All, in the same order as the Timers submenu; the node's
		/// Tag is a clone that sits under Active or Inactive, and the clone's Tag holds the
		/// original's index under All.
		/// </summary>
		private System.Windows.Forms.TreeNode tnAll = new TreeNode("All");
		private System.Windows.Forms.TreeNode tnActive = new TreeNode("Active");
		private System.Windows.Forms.TreeNode tnInactive = new TreeNode("Inactive");
		/// <summary>
		/// Ticks every 1000 ms while enabled; it is enabled at the end of start-up and on every
		/// timer stop, and disabled on every start.
		/// </summary>
		private System.Windows.Forms.Timer timerIcon;
		private System.Data.DataColumn dataColumn7;
		private System.Data.DataColumn dataColumn8;
		private System.Data.DataColumn dataColumn3;
		private System.Data.DataColumn dataColumn9;

		private System.ComponentModel.IContainer components;

		public FormMain()
		{

			InitializeComponent();

			// splash window
			this.fSplash = new FormSplash();

			// The splash runs its own message loop on a separate thread, so it stays visible while
			// this constructor does the loading; fSplash.Stop below ends it.
			System.Threading.Thread oFormSplash = new System.Threading.Thread(new System.Threading.ThreadStart(this.fSplash.Start));
			oFormSplash.Start();

			// The folder must exist before log.xml is read here and before the closing handler
			// writes opt.ini and log.xml into it.
			if(!Directory.Exists(SaveDirectory))
					Directory.CreateDirectory(SaveDirectory);

			// Logs are read first because LoadTimerFromDataset below builds the timers from this
			// same dataset.
			LoadLogs();


			// These are static events, so the subscriptions last for the life of the process.
			TimerRun.OnAddTimer += new TimerEventHandler(this.timer_Added);
			TimerRun.OnRenameTimer += new TimerRenameEventHandler(this.TimerRun_OnRenameTimer);
			TimerRun.OnBeforeRemoveTimer += new TimerEventHandler(this.timer_BeforeRemoved);
			TimerRun.OnAfterRemoveTimer += new EventHandler(this.timer_AfterRemoved);
			TimerRun.OnActiveTimerChange += new TimerActiveChangeEventHandler(this.timer_ActiveChanged);
			TimerRun.OnTimerStart += new TimerEventHandler(this.timer_Start);
			TimerRun.OnTimerStop += new TimerEventHandler(this.timer_Stop);
			TimerRun.OnTimerCreated += new TimerEventHandler(this.timer_Create);

			TimerRun.opts.OnTaskbarChange += new EventHandler(this.opts_TaskbarChange);
			TimerRun.opts.OnTitleDurationChanged += new EventHandler(this.opts_TitleTimeChange);
			TimerRun.opts.OnActiveTimerSysTrayChanged += new EventHandler(this.opts_ActiveSysTrayChanged);
			TimerRun.opts.OnStartupChanged += new EventHandler(this.opts_StartUpChanged);
			TimerRun.opts.OnIdleWarnChanged += new EventHandler(this.opts_IdleWarnChanged);
			TimerRun.opts.OnServerUseChanged +=new EventHandler(opts_OnServerUseChanged);
			TimerRun.opts.OnServerIpChanged +=new EventHandler(opts_OnServerIpChanged);
			TimerRun.opts.OnServerPortChanged +=new EventHandler(opts_OnServerPortChanged);

			
			TimerRun.OnTimeChange += new TimerEventHandler(this.timer_TimeChanged);
			TimerRun.OnTimeReset += new TimerEventHandler(this.timer_TimeReset);
			TimerRun.OnInactiveTimeout += new EventHandler(this.timer_InactiveTimeOut);

			SystemIdle.OnIdleTimeout += new EventHandler(this.systemIdle_Timeout);
			SystemIdle.OnResume += new EventHandler(this.systemIdle_Resume);

			// Options and timers are loaded only after every handler above is attached.
			TimerRun.opts.LoadFromIniFile(this.SaveDirectory + "\\opt.ini");
			TimerRun.LoadTimerFromDataset(dataSetLogs);

			// display the start up warning
			if(Convert.ToBoolean(TimerRun.opts.Opt[23])==true)
				ShowWarning("Desktop Timer Warning", "There is currently no active timer.");

			//
			//***set up startup options***
			//			
			RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
			// Opt[20] follows the registry rather than opt.ini: no value named after the
			// executable under the Run key gives "False", any value gives "True".
			object obj = key.GetValue(Application.ProductName + ".exe");
			key.Close();
			if(obj == null)
			{
				TimerRun.opts.Opt[20] = "False";
			}
			else
			{
				TimerRun.opts.Opt[20] = "True";
			}

			// Created after the options are loaded because CheckIdleWarn reads the idle options
			// and the active timer.
			sysIdle = new SystemIdle();
			this.CheckIdleWarn();

			StartLogging = true;
			// The splash closes before the log warning is shown, so that warning is not hidden
			// behind it.
			fSplash.Stop();
			if(logUnread)
				ShowWarning("Desktop Timer Warning", "The log file could not be read. It is kept as log.xml.bak.");
			// Flashing starts here, and the first timer start stops it.
			this.StartIconFlash();

			// Opt[25] switches server logging; login happens only after all local loading is done.
			if(Convert.ToBoolean(TimerRun.opts.Opt[25]) == true)
				ServerLog.Login();
		}

		/// <summary>
		/// Any change to the server port, address or use option logs in again while Opt[25] is
		/// true; turning it off logs out.
		/// </summary>
		void opts_OnServerPortChanged(object sender, EventArgs e)
		{
			if(Convert.ToBoolean(TimerRun.opts.Opt[25]) == true)
				ServerLog.Login();
		}

		void opts_OnServerIpChanged(object sender, EventArgs e)
		{
			if(Convert.ToBoolean(TimerRun.opts.Opt[25]) == true)
				ServerLog.Login();
		}

		void opts_OnServerUseChanged(object sender, EventArgs e)
		{
			if(Convert.ToBoolean(TimerRun.opts.Opt[25]) == true)
				ServerLog.Login();
			else
				ServerLog.Logout();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// Mono's NotifyIcon does not join the container it is given: left to its finalizer, it calls X11 while the runtime shuts down
				notifyIcon.Dispose();
				// Both tray icons are disposed explicitly, besides the container.
				notifyIconActive.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showActiveTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.managerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.notifyIconActive = new System.Windows.Forms.NotifyIcon(this.components);
			this.dataSetLogs = new System.Data.DataSet();
			this.dataTableGeneralLogs = new System.Data.DataTable();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dataColumn4 = new System.Data.DataColumn();
			this.dataColumn5 = new System.Data.DataColumn();
			this.dataColumn6 = new System.Data.DataColumn();
			this.dataTableTimers = new System.Data.DataTable();
			this.dataColumnId = new System.Data.DataColumn();
			this.dataColumnName = new System.Data.DataColumn();
			this.dataColumn7 = new System.Data.DataColumn();
			this.dataColumn8 = new System.Data.DataColumn();
			this.dataColumn3 = new System.Data.DataColumn();
			this.timerIcon = new System.Windows.Forms.Timer(this.components);
			this.dataColumn9 = new System.Data.DataColumn();
			this.contextMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataSetLogs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableGeneralLogs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableTimers)).BeginInit();
			this.SuspendLayout();
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "DesktopTimer";
			this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTimerToolStripMenuItem,
            this.timersToolStripMenuItem,
            this.showActiveTimerToolStripMenuItem,
            this.toolStripMenuItem1,
            this.preferencesToolStripMenuItem,
            this.managerToolStripMenuItem,
            this.logsToolStripMenuItem,
            this.toolStripMenuItem2,
            this.helpToolStripMenuItem,
            this.toolStripMenuItem3,
            this.exitToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(186, 198);
			// 
			// addTimerToolStripMenuItem
			// 
			this.addTimerToolStripMenuItem.Name = "addTimerToolStripMenuItem";
			this.addTimerToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.addTimerToolStripMenuItem.Text = "Add Timer...";
			this.addTimerToolStripMenuItem.Click += new System.EventHandler(this.addTimerToolStripMenuItem_Click);
			// 
			// timersToolStripMenuItem
			// 
			this.timersToolStripMenuItem.Enabled = false;
			this.timersToolStripMenuItem.Name = "timersToolStripMenuItem";
			this.timersToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.timersToolStripMenuItem.Text = "Timers";
			// 
			// showActiveTimerToolStripMenuItem
			// 
			this.showActiveTimerToolStripMenuItem.Enabled = false;
			this.showActiveTimerToolStripMenuItem.Name = "showActiveTimerToolStripMenuItem";
			this.showActiveTimerToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.showActiveTimerToolStripMenuItem.Text = "Show Active Timer...";
			this.showActiveTimerToolStripMenuItem.Click += new System.EventHandler(this.showActiveTimerToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(182, 6);
			// 
			// preferencesToolStripMenuItem
			// 
			this.preferencesToolStripMenuItem.Image = DesktopTimer.Properties.Resources.prefs;
			this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
			this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.preferencesToolStripMenuItem.Text = "Preferences...";
			this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
			// 
			// managerToolStripMenuItem
			// 
			this.managerToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("managerToolStripMenuItem.Image")));
			this.managerToolStripMenuItem.Name = "managerToolStripMenuItem";
			this.managerToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.managerToolStripMenuItem.Text = "Manager...";
			this.managerToolStripMenuItem.Click += new System.EventHandler(this.managerToolStripMenuItem_Click);
			// 
			// logsToolStripMenuItem
			// 
			this.logsToolStripMenuItem.Image = DesktopTimer.Properties.Resources.logs;
			this.logsToolStripMenuItem.Name = "logsToolStripMenuItem";
			this.logsToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.logsToolStripMenuItem.Text = "Logs...";
			this.logsToolStripMenuItem.Click += new System.EventHandler(this.logsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(182, 6);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.toolStripMenuItem4,
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// contentsToolStripMenuItem
			// 
			this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
			this.contentsToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
			this.contentsToolStripMenuItem.Text = "Contents...";
			this.contentsToolStripMenuItem.Click += new EventHandler(this.contentsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(194, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
			this.aboutToolStripMenuItem.Text = "About Desktop Timer...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(182, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// notifyIconActive
			// 
			this.notifyIconActive.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconActive.Icon")));
			this.notifyIconActive.Text = "Active Timer";
			this.notifyIconActive.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIconActive_MouseUp);
			this.notifyIconActive.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIconActive_MouseDown);
			// 
			// dataSetLogs
			// 
			this.dataSetLogs.DataSetName = "DesktopTimerLogs";
			this.dataSetLogs.Locale = new System.Globalization.CultureInfo("en-GB");
			this.dataSetLogs.Namespace = "DesktopTimerLogs";
			this.dataSetLogs.Relations.AddRange(new System.Data.DataRelation[] {
            new System.Data.DataRelation("Relation1", "Timers", "DesktopTimerLogs", "GeneralLogs", "DesktopTimerLogs", new string[] {
                        "Id"}, new string[] {
                        "Id"}, false)});
			this.dataSetLogs.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTableGeneralLogs,
            this.dataTableTimers});
			// 
			// dataTableGeneralLogs
			// 
			this.dataTableGeneralLogs.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6});
			this.dataTableGeneralLogs.TableName = "GeneralLogs";
			// 
			// dataColumn1
			// 
			this.dataColumn1.Caption = "Id";
			this.dataColumn1.ColumnName = "Id";
			this.dataColumn1.DataType = typeof(System.Guid);
			// 
			// dataColumn2
			// 
			this.dataColumn2.Caption = "Date";
			this.dataColumn2.ColumnName = "Date";
			this.dataColumn2.DataType = typeof(System.DateTime);
			// 
			// dataColumn4
			// 
			this.dataColumn4.Caption = "Event";
			this.dataColumn4.ColumnName = "Event";
			// 
			// dataColumn5
			// 
			this.dataColumn5.Caption = "Elapsed";
			this.dataColumn5.ColumnName = "Elapsed";
			// 
			// dataColumn6
			// 
			this.dataColumn6.Caption = "Notes";
			this.dataColumn6.ColumnName = "Notes";
			// 
			// dataTableTimers
			// 
			this.dataTableTimers.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumnId,
            this.dataColumnName,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn3,
            this.dataColumn9});
			this.dataTableTimers.Constraints.AddRange(new System.Data.Constraint[] {
                        new System.Data.UniqueConstraint("Constraint1", new string[] {
                                "Id"}, true)});
			this.dataTableTimers.PrimaryKey = new System.Data.DataColumn[] {
        this.dataColumnId};
			this.dataTableTimers.TableName = "Timers";
			// 
			// dataColumnId
			// 
			this.dataColumnId.AllowDBNull = false;
			this.dataColumnId.Caption = "Id";
			this.dataColumnId.ColumnName = "Id";
			this.dataColumnId.DataType = typeof(System.Guid);
			this.dataColumnId.ReadOnly = true;
			// 
			// dataColumnName
			// 
			this.dataColumnName.Caption = "Name";
			this.dataColumnName.ColumnName = "Name";
			// 
			// dataColumn7
			// 
			this.dataColumn7.ColumnName = "ShowInLog";
			// 
			// dataColumn8
			// 
			this.dataColumn8.ColumnName = "CheckedInLog";
			// 
			// dataColumn3
			// 
			this.dataColumn3.ColumnName = "Time";
			// 
			// timerIcon
			// 
			this.timerIcon.Interval = 1000;
			this.timerIcon.Tick += new System.EventHandler(this.timerIcon_Tick);
			// 
			// dataColumn9
			// 
			this.dataColumn9.ColumnName = "Deleted";
			this.dataColumn9.DataType = typeof(bool);
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(135, 41);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Location = new System.Drawing.Point(-32000, -32000);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMain";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "[Hidden Controller] Desktop Timer";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.contextMenuStrip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataSetLogs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableGeneralLogs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataTableTimers)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			//check for previous instance of application
			Process p = Process.GetCurrentProcess();
			string processname = p.ProcessName;

			// The count includes this process, so a value above 1 means another copy is running;
			// Application.Exit then has no message loop to end and Main simply returns.
			if(Process.GetProcessesByName(processname).Length > 1)
			{
				
				// there is already an instance of app running 
				Application.Exit();				
			}
			else
			{
				Application.Run(new FormMain());
			}
			
		}

		/// <summary>
		/// The form itself sits off-screen and out of the taskbar, so the tray icon made visible
		/// here is the program's only entry point.
		/// </summary>
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			this.notifyIcon.Visible = true;
			
		}

		private void opts_IdleWarnChanged(object sender, System.EventArgs e)
		{
			CheckIdleWarn();
		}

		/// <summary>
		/// The idle watch runs only while Opt[16] is true and a timer is active; Opt[17] is in
		/// minutes, so 5 gives 1000 * 5 * 60 = 300000 ms. Options changes, active-timer changes and
		/// idle resume all call this to start or stop the watch.
		/// </summary>
		private void CheckIdleWarn()
		{
			if(Convert.ToBoolean(TimerRun.opts.Opt[16])== true && TimerRun.ActiveTimer != null)
				sysIdle.Start(1000 * Convert.ToInt32(TimerRun.opts.Opt[17]) * 60);
			else
			{
				sysIdle.Stop();
			}
		}

		#region Menu Controllers

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void mnuAdd_Click(object sender, System.EventArgs e)
		{
			AddTimer();
		}
		/// <summary>
		/// Shows the add dialog modally, then decides through Opt[1] how the new timer is made and
		/// hands the result to TimerRun.AddTimer.
		/// </summary>
		public void AddTimer()
		{
			if(fAdd != null)
			{
				fAdd.Focus();
				return;
			}

			fAdd = new FormAdd();
			this.Activate();

			if(fAdd.ShowDialog(this) == DialogResult.OK)
			{
				string notes = string.Empty;
				//check for same timer name
				if(TimerRun.CheckNameExists(fAdd.textName.Text))
				{
					// A name that already exists ends the add without a message and without adding
					// anything.
					fAdd.Dispose();
					fAdd = null;
					return;
				}
					

				bool bCreateNew = false;

				// Opt[1] chooses the value passed as the third argument of TimerRun.AddTimer: 0
				// passes true without asking, 1 passes false without asking, 2 asks through
				// FormNewConfirmation.
				if(Convert.ToInt32(TimerRun.opts.Opt[1]) == 0)
				{
					bCreateNew = true;
					
				}
				else if(Convert.ToInt32(TimerRun.opts.Opt[1]) == 2)
				{
					FormNewConfirmation fConf = new FormNewConfirmation();
					fConf.SetConfirmNew(fAdd.textName.Text);
					DialogResult dr = fConf.ShowDialog(this);
					// Cancel aborts the whole add; the dialog is disposed and cleared so the next
					// call opens a fresh one.
					if(dr == DialogResult.Cancel)
					{
						fAdd.Dispose();
						fAdd = null;
						return;
					}
					else if(dr == DialogResult.Yes)
					{
						bCreateNew = true;

						// Ticking the box stores the answer, Yes as 0 and No as 1, so later adds
						// skip the question.
						if(fConf.checkShow.Checked)
							TimerRun.opts.Opt[1] = 0;
					}
					else if(dr == DialogResult.No)
					{
						bCreateNew = false;

						if(fConf.checkShow.Checked)
							TimerRun.opts.Opt[1] = 1;
					}

					// Confirmation notes exist only in the asking case; otherwise notes stays
					// empty.
					notes = fConf.textNotes.Text;
					
				}

				// Each timer gets a new Guid, which becomes the key of its row in the Timers
				// table.
				TimerRun.AddTimer(Guid.NewGuid(),fAdd.textName.Text,bCreateNew, false,string.Empty,fAdd.textNotes.Text, notes);

			}
			fAdd.Dispose();
			fAdd = null;
		}
		#endregion

		#region LOGGING
		/// <summary>
		/// Reads log.xml with DTD processing prohibited and no resolver. A missing file throws, the
		/// catch finds no file, and start-up goes on with empty tables.
		/// </summary>
		private void LoadLogs()
		{
			try
			{
				XmlReaderSettings settings = new XmlReaderSettings();
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using(FileStream file = File.OpenRead(this.SaveDirectory + "//log.xml"))
				using(XmlReader reader = XmlReader.Create(file, settings))
					this.dataSetLogs.ReadXml(reader);
			}
			catch(Exception e)
			{
				string s = e.Message;
				// a log that can't be read is kept aside: Exit writes the log anew in its place
				if(File.Exists(this.SaveDirectory + "//log.xml"))
				{
					// The backup overwrites any earlier log.xml.bak, so only the most recent
					// unreadable log is kept.
					File.Copy(this.SaveDirectory + "//log.xml", this.SaveDirectory + "//log.xml.bak", true);
					logUnread = true;
				}
			}			
		}

		/// <summary>
		/// Writes the whole dataset to log.xml; called by the closing handler after the timers have
		/// been copied into the dataset.
		/// </summary>
		private void SaveLogs()
		{
			try
			{
				// Tables[0] is GeneralLogs, the first table added; a column named Name added there
				// at run time is dropped before writing, so it never reaches log.xml.
				if(dataSetLogs.Tables[0].Columns["Name"] != null)
					dataSetLogs.Tables[0].Columns.Remove(dataSetLogs.Tables[0].Columns["Name"]);
				this.dataSetLogs.WriteXml(this.SaveDirectory + "//log.xml");
			}
			catch(Exception e)
			{
				string s = e.Message;
				// Retry calls SaveLogs again and repeats until the write succeeds or the user
				// cancels; Cancel returns and the closing goes on without a saved log.
				if(MessageBox.Show("Problem writing the log file: " + s + Environment.NewLine + "Retry, or Cancel to exit without saving the log.", "Write error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation) == DialogResult.Retry)
					SaveLogs();
			}
		}
		#endregion

		#region TIMERS

		/// <summary>
		/// Does nothing when no timer is active.
		/// </summary>
		public static void ShowActiveTimer()
		{
			if(TimerRun.ActiveTimer != null)
				TimerRun.ActiveTimer.ShowTimer();
		}
		#endregion
		#region PREFERENCES
		private void mnuPrefs_Click(object sender, System.EventArgs e)
		{
			OpenPreferences();
		}

		/// <summary>
		/// A window the user has closed is disposed, so a new one is built; setting Normal brings
		/// back a minimised window.
		/// </summary>
		public void OpenPreferences()
		{
			if(fOptions == null || fOptions.IsDisposed)
			{
				fOptions = new FormOptions(TimerRun.opts);
			}
			fOptions.Show();
			fOptions.WindowState = FormWindowState.Normal;
			fOptions.Activate();

		}
		/// <summary>
		/// Values 1 to 5 pick an action; any other value, such as 0, makes the click do nothing.
		/// </summary>
		private void OpenOnClick(int option)
		{
			switch(option)
			{
				case 1:
					this.AddTimer();
					break;
				case 2:
					ShowActiveTimer();
					break;
				case 3:
					this.OpenPreferences();
					break;
				case 4:
					this.ShowManager();
					break;
				case 5:
					this.ShowLogs();
					break;
					
			}
		}
		#endregion

		#region IDLE TIMEOUT

		/// <summary>
		/// The watch only runs while a timer is active, so ActiveTimer is set here. Idle time is
		/// logged with the ticks taken before the timer is stopped.
		/// </summary>
		private void systemIdle_Timeout(object sender, EventArgs e)
		{
			Logging.IdleLog(TimerRun.ActiveTimer.id, TimerRun.ActiveTimer.TimerName, TimerRun.ActiveTimer.GetTimerTicks(), dataSetLogs);
			ServerLog.IdleTimer(TimerRun.ActiveTimer.TimerName, TimerRun.ActiveTimer.GetTimerTicks());
			int idleMins = Convert.ToInt32(TimerRun.opts.Opt[17]);
			ShowWarning("Desktop Timer Warning", string.Format(CultureInfo.CurrentCulture, "The user has been idle for {0} minutes, active timer will be stopped.",idleMins));
			// The reference is taken before StopTimer, so it is kept whatever stopping does to
			// ActiveTimer.
			timerIdleStore = TimerRun.ActiveTimer;
			TimerRun.ActiveTimer.StopTimer(true);

			if(Convert.ToBoolean(TimerRun.opts.Opt[18]) == true)
			{
				// With Opt[18] true the idle minutes are taken off the stopped timer: Opt[17] = 10
				// subtracts 10 minutes, and the log then records the ticks left after the
				// deduction.
				TimeSpan ts = new TimeSpan(0, 0, idleMins, 0 ,0);
                timerIdleStore.SubtractTime(ts);
				Logging.IdleDeductLog(timerIdleStore.id, timerIdleStore.TimerName, timerIdleStore.GetTimerTicks(), dataSetLogs);
				ServerLog.IdleDeductTimer(timerIdleStore.TimerName, timerIdleStore.GetTimerTicks());
				ShowWarning("Desktop Timer Warning",
					string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} minutes of idle time have been deducted from the active timer.", idleMins));
			}
			// Started only after the timer is stopped, so the watch now waits for the user to come
			// back and raise OnResume.
			sysIdle.StartTestResume();
		}

		private void systemIdle_Resume(object sender, EventArgs e)
		{
			Logging.ResumeLog(timerIdleStore.id, timerIdleStore.TimerName, timerIdleStore.GetTimerTicks(), dataSetLogs);
			ServerLog.ResumeTimer(timerIdleStore.TimerName, timerIdleStore.GetTimerTicks());
			// Opt[19] chooses the reaction: 0 restarts the stored timer, 1 only shows a notice, 2
			// shows a notice and asks; any other value only logs the resume.
			switch(Convert.ToInt32(TimerRun.opts.Opt[19]))
			{
				case 0:
					//restart timer
					ShowWarning("Desktop Timer Warning", "The user has resumed using system, previous active timer has been restarted.");
					timerIdleStore.StartTimer(false, "");
						break;
				case 1:
					//no auto restart, display notification
					ShowWarning("Desktop Timer Warning", "The user has resumed using system, there are currently no active timers.");
						break;
				case 2:
					ShowWarning("Desktop Timer Warning", "The user has resumed using system, there are currently no active timers.");
					FormConfirmation fConf = new FormConfirmation();
					fConf.SetConfirmIdleRestart(timerIdleStore.TimerName);
					if(fConf.ShowDialog(this) == DialogResult.OK)
					{
						// Ticking the box sets Opt[19] to 0, so later resumes restart without
						// asking.
						if(fConf.checkShow.Checked)
							TimerRun.opts.Opt[19] = 0;
						timerIdleStore.StartTimer(false, "");
					}
					
					fConf.Dispose();
					break;
			   }
			// Restarts the idle watch if a timer is active again, or stops it otherwise.
			this.CheckIdleWarn();
		}
		#endregion

		#region RUNNING TIMERS
		private void mnuActive_Click(object sender, System.EventArgs e)
		{
			ShowActiveTimer();
		}

		private void opts_TaskbarChange(object sender, EventArgs e)
		{
		}

		private void opts_TitleTimeChange(object sender, EventArgs e)
		{
			// Each timer refreshes its own title when the title-duration option changes.
			foreach(TimerRun timer in TimerRun.Timers)
				timer.TitleDurationChange();
		}

		private void opts_ActiveSysTrayChanged(object sender, EventArgs e)
		{
			if(TimerRun.ActiveTimer != null)
				notifyIconActive.Visible = Convert.ToBoolean(TimerRun.opts.Opt[15]); 
			else
				notifyIconActive.Visible = false;
		}

		private void opts_StartUpChanged(object sender, EventArgs e)
		{
			// True writes a value under LocalMachine's Run key holding the full path of the
			// executable in the start-up folder; False deletes it, and the false argument means a
			// missing value raises no error.
			if(Convert.ToBoolean(TimerRun.opts.Opt[20])==true)
			{
				RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
				key.SetValue(Application.ProductName + ".exe", Application.StartupPath + "\\" + Application.ProductName + ".exe");
				key.Close();
			}
			else
			{
				RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
				key.DeleteValue(Application.ProductName + ".exe", false);
				key.Close();
			}
		}

		private void notifyIcon_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The middle button uses the action in Opt[5], the left button the one in Opt[6]; the
			// right button only opens the context menu.
			if(e.Button == MouseButtons.Middle)
			{
				OpenOnClick(Convert.ToInt32(TimerRun.opts.Opt[5]));
			}
			else if(e.Button == MouseButtons.Left)
			{
				OpenOnClick(Convert.ToInt32(TimerRun.opts.Opt[6]));
			}
		}

		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// If any timer refuses to stop, the close is cancelled and nothing is saved.
			if(StopAllTimers() == false)
				e.Cancel = true;

			if(e.Cancel == false)
			{
				// Timers go into the dataset before SaveLogs writes it, so log.xml holds their
				// current state.
				TimerRun.opts.SaveToIniFile(this.SaveDirectory + "\\opt.ini");
				TimerRun.SaveTimerToDataset(dataSetLogs);
				SaveLogs();
			}
		}

		private static bool StopAllTimers()
		{
			return TimerRun.StopAllTimers();
		}

		#endregion

		#region TIMER EVENTS
		private void timer_Added(object sender, TimerEventArgs e)
		{

			// Each new timer gets a submenu entry whose drop-down is the timer's own menu.
			this.timersToolStripMenuItem.Enabled = true;

			ToolStripMenuItem mItem = (ToolStripMenuItem)this.timersToolStripMenuItem.DropDownItems.Add(e.name);
            mItem.DropDown = e.menu;


			//add to manager list
			TreeNode tn = tnAll.Nodes.Add(e.name + "     [" + e.time + "]");
			// The All node shows name and time. Its clone goes under Inactive, so a new timer is
			// listed as inactive; for the third timer the clone's Tag is 2.
			tn.ImageIndex = (int)TimerRun.imageIndexValues.CLOCK;
			tn.SelectedImageIndex = (int)TimerRun.imageIndexValues.CLOCK;
			TreeNode tnCopy = (TreeNode)tnAll.Nodes[tnAll.Nodes.Count - 1].Clone();
			tnCopy.Tag = tn.Index; //inActive Copy node
			tn.Tag = tnCopy;
			tnInactive.Nodes.Add((TreeNode)tn.Tag);


		}
		private void TimerRun_OnRenameTimer(object sender, TimerRenameEventArgs e)
		{

			// timersIndex addresses submenu items and All nodes alike, so both must stay in the
			// same order as TimerRun's timers.
			ToolStripMenuItem mItem = (ToolStripMenuItem)this.timersToolStripMenuItem.DropDownItems[e.timersIndex];
			mItem.Text = e.name;

			//update the manager's nodes, their time kept after the name
			TreeNode tnTemp = tnAll.Nodes[e.timersIndex];
			// Only the old-name prefix is replaced: "Work     [01:00]" renamed "Job" keeps the
			// text from position 4, giving "Job     [01:00]".
			tnTemp.Text = e.name + tnTemp.Text.Substring(e.oldName.Length);
			((TreeNode)tnTemp.Tag).Text = tnTemp.Text;

			//update  dataset
			dataSetLogs.Tables["Timers"].Rows.Find(e.id)["Name"] = e.name;

			// The log window is updated only when one has been opened.
			if(fLog != null)
				fLog.RenameTimer(e.timersIndex, e.name);
		}
		private void timer_BeforeRemoved(object sender, TimerEventArgs e)
		{
			// The removal is logged first, while the event still carries the timer's ticks and
			// notes.
			Logging.RemoveLog(e.id, e.name, e.ticks, this.dataSetLogs, e.notes);
			ServerLog.RemoveTimer(e.name, e.ticks, e.notes);

			this.timersToolStripMenuItem.DropDownItems.RemoveAt(e.timersIndex);
			// The submenu is disabled when its last entry goes.
			if(this.timersToolStripMenuItem.DropDownItems.Count == 0)
			{
				this.timersToolStripMenuItem.Enabled = false;

			}
			else
			{
				this.timersToolStripMenuItem.Enabled = true;
			}

			//remove from manager
			try
			{
				// The clone is under either Active or Inactive; both removals are tried, and any
				// exception is swallowed.
				tnActive.Nodes.Remove((TreeNode)tnAll.Nodes[e.timersIndex].Tag);
			}
			catch(Exception ex)
			{
				string s = ex.Message;
			}
			try
			{
				tnInactive.Nodes.Remove((TreeNode)tnAll.Nodes[e.timersIndex].Tag);

			}
			catch(Exception ex)
			{
				string s = ex.Message;
			}
			// Removing a node shifts later indexes, so every clone's Tag is set again: removing
			// index 1 of 3 moves the former index 2 to 1, and its clone's Tag becomes 1.
			tnAll.Nodes[e.timersIndex].Remove();
			foreach(TreeNode tn in tnAll.Nodes) //the copies keep the index of their node under All
				((TreeNode)tn.Tag).Tag = tn.Index;
		}

		private void timer_InactiveTimeOut(object sender, EventArgs e)
		{
			ShowWarning("Desktop Timer Warning", "There is currently no active timer.");
		}

		private void StartIconFlash()
		{
			this.timerIcon.Enabled = true;
		}

		/// <summary>
		/// Restores the normal icon, since a tick may have left the warning icon showing.
		/// </summary>
		private void StopIconFlash()
		{
			this.timerIcon.Enabled = false;
			this.notifyIcon.Icon = DesktopTimer.Properties.Resources.app;
		}
        
		private void timer_AfterRemoved(object sender, EventArgs e)
		{
			if(TimerRun.Timers.Count < 1)
			{
				//disable mnus
				this.timersToolStripMenuItem.Enabled = false;
			}
		}
		#endregion
		#region ABOUT

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			ShowAbout();
		}
		#endregion
		#region TIMER EVENT LOGS
		private void timer_Create(object sender, TimerEventArgs e)
		{
			// Timers built during start-up are not logged as created.
			if(this.StartLogging)
			{
				Logging.CreateLog(e.id, e.name, e.ticks, this.dataSetLogs, e.notes);
				ServerLog.CreateTimer(e.name, e.ticks, e.notes);
			}
		}
      
		private void timer_Stop(object sender, TimerEventArgs e)
		{
			// Stopping a timer starts the flash; starting one ends it.
			StartIconFlash();

			Logging.StopLog(e.id, e.name, e.ticks, this.dataSetLogs, e.notes);
			ServerLog.StopTimer(e.name, e.ticks, e.notes);

		}
		private void timer_Start(object sender, TimerEventArgs e)
		{
			StopIconFlash();

			Logging.StartLog(e.id, e.name, e.ticks, this.dataSetLogs, e.notes);
			ServerLog.StartTimer(e.name, e.ticks, e.notes);
		}
		#endregion

		#region CHANGE IN ACTIVE

		private void timer_ActiveChanged(object sender, TimerActiveChangeEventArgs e)
		{
			//change taskbar if needed
			if(Convert.ToInt32(TimerRun.opts.Opt[0]) == 1)
				opts_TaskbarChange(this, e);

			//disable active timer menu if no active timer
			if(TimerRun.ActiveTimer == null)
			{
                // Item 2 of the context menu is "Show Active Timer...", the third entry added.
                this.contextMenuStrip.Items[2].Enabled = false;
			}
			else
			{
				if(this.contextMenuStrip.Items[2].Enabled == false)
				{
					this.contextMenuStrip.Items[2].Enabled = true;

				}

				
			}

			//If there is a previous active timer
			if(e.PreviousActiveTimersIndex != -1)
			{
				
				//change treeview icon to small clock

				this.tnAll.Nodes[e.PreviousActiveTimersIndex].ImageIndex = (int)TimerRun.imageIndexValues.CLOCK_SMALL;
				// The previous active timer's nodes get the small clock, and its clone moves from
				// Active back to Inactive at the previous index.
				this.tnAll.Nodes[e.PreviousActiveTimersIndex].SelectedImageIndex = (int)TimerRun.imageIndexValues.CLOCK_SMALL;
				TreeNode tnTemp = (TreeNode)this.tnAll.Nodes[e.PreviousActiveTimersIndex].Tag;
				this.tnActive.Nodes.Remove(tnTemp);
				tnTemp.ImageIndex = (int)TimerRun.imageIndexValues.CLOCK_SMALL;
				tnTemp.SelectedImageIndex = (int)TimerRun.imageIndexValues.CLOCK_SMALL;
				if(!this.tnInactive.Nodes.Contains(tnTemp)) // a started timer's stop has moved the previous one already
					this.tnInactive.Nodes.Insert(e.PreviousActiveTimersIndex, tnTemp);
			    
				// The active tray icon is hidden whenever a timer stops being active, and shown
				// again below only if one is active and Opt[15] is true.
				this.notifyIconActive.Visible = false;
			}
			//if there is a active timer
			if(TimerRun.ActiveTimer != null)
			{
				//change treeview icon to active clock

				this.tnAll.Nodes[e.timersIndex].ImageIndex = (int)TimerRun.imageIndexValues.CLOCK_ACTIVE;
				this.tnAll.Nodes[e.timersIndex].SelectedImageIndex = (int)TimerRun.imageIndexValues.CLOCK_ACTIVE;
				// The new active timer's clone moves from Inactive to Active with the active clock
				// icon.
				this.tnInactive.Nodes.Remove((TreeNode)tnAll.Nodes[e.timersIndex].Tag);
				TreeNode tnTemp = (TreeNode)this.tnAll.Nodes[e.timersIndex].Tag;
				tnTemp.ImageIndex = (int)TimerRun.imageIndexValues.CLOCK_ACTIVE;
				tnTemp.SelectedImageIndex = (int)TimerRun.imageIndexValues.CLOCK_ACTIVE;
				this.tnActive.Nodes.Add(tnTemp);

				if(Convert.ToBoolean(TimerRun.opts.Opt[15]))
					notifyIconActive.Visible = true;
			}
			else
			{
				notifyIconActive.Visible = false;
			}
			// The idle watch follows the active timer: started when one is active and the option
			// is on, stopped otherwise.
			CheckIdleWarn();
		}

		private void timer_TimeChanged(object sender, TimerEventArgs e)
		{
			try
			{
				// Both the All node and its clone get the new time; the tray tooltip changes only
				// while the active icon is shown. Any exception here is swallowed.
				tnAll.Nodes[e.timersIndex].Text = e.name + "     [" + e.time + "]";
				TreeNode tmpNode = (TreeNode)tnAll.Nodes[e.timersIndex].Tag;
				tmpNode.Text = e.name + "     [" + e.time + "]";
				if(this.notifyIconActive.Visible == true)
					this.notifyIconActive.Text = "Active Timer: " + e.name + " - " + e.time;

			}
			catch(Exception ex)
			{
				string s = ex.Message;
			}

		}

		private void timer_TimeReset(object sender, TimerEventArgs e)
		{
			// A reset is logged, and both nodes go back to the plain clock icon with the new time.
			Logging.ResetLog(e.id, e.name, e.ticks, this.dataSetLogs, e.notes);
			ServerLog.ResetTimer(e.name, e.ticks, e.notes);
			tnAll.Nodes[e.timersIndex].Text = e.name + "     [" + e.time + "]";
			TreeNode tnTemp = (TreeNode)tnAll.Nodes[e.timersIndex].Tag;

			tnAll.Nodes[e.timersIndex].ImageIndex = (int)TimerRun.imageIndexValues.CLOCK;
			tnAll.Nodes[e.timersIndex].SelectedImageIndex = (int)TimerRun.imageIndexValues.CLOCK;
			tnTemp.ImageIndex = (int)TimerRun.imageIndexValues.CLOCK;
			tnTemp.SelectedImageIndex = (int)TimerRun.imageIndexValues.CLOCK;

			tnTemp.Text = e.name + "     [" + e.time + "]";
		}
	
		private void mnuManager_Click(object sender, System.EventArgs e)
		{
			ShowManager();						   
		}
		#endregion

		#region Windows
		private static void ShowWarning(string title, string main)
		{
			FormNotifyWindow fW = new FormNotifyWindow(title, main);
			// Every warning appears as a 200 by 100 notification window.
			fW.SetDimensions(200, 100);
			fW.Notify();
		}
		
		private void notifyIconActive_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Middle || e.Button == MouseButtons.Left)
				ShowActiveTimer();
		}
		#endregion
		#region LOGS
		private void mnuLogs_Click(object sender, System.EventArgs e)
		{
			ShowLogs();
		}

		public void ShowLogs()
		{
			if(fLog == null || fLog.IsDisposed)
			{
				// The log window is given this form's dataset itself, so it works on the same rows
				// that the logging here adds.
				fLog = new FormLog(dataSetLogs);
				
			}
			fLog.Show();
			fLog.WindowState = FormWindowState.Normal;
			fLog.Activate();
		}
		#endregion

		#region MANAGER

		public void ShowManager()
		{
			if(fManager == null || fManager.IsDisposed)
			{
				// The manager gets the Timers menu item, this form and the three root nodes, so it
				// shows the same nodes the timer events here update.
				fManager = new FormManager(timersToolStripMenuItem, this, new System.Windows.Forms.TreeNode[] {tnAll, tnActive, tnInactive});
			}
			fManager.Show();
			fManager.WindowState = FormWindowState.Normal;
			fManager.Activate();

		}

		#endregion

		#region ABOUT WINDOW

		public void ShowAbout()
		{
			Version v = new Version(Application.ProductVersion);
			string ver = "[alpha] " + v.Major + "." + v.Minor + "." + v.Revision;
			string copyright = "Copyright (c) 2004 - 2008 Dorviro Ltd All rights reserved.";
			string notes = "Desktop Timer may be used for non-commercial use only. Refer to license agreement for further details.";
			string lic = "License for commercial use can be obtained from Dorviro Ltd.";
			string email = "support@vendor.example";
			string site = "www.vendor.example/desktop-timer.html?app";
			string license = "license.rtf";
            // Both images are loaded from resources embedded under this type's namespace.
            Image broughtTo = new System.Drawing.Bitmap(typeof(FormMain), "Images.aboutbg.jpg");
            Image JwLogo = new System.Drawing.Bitmap(typeof(FormMain), "Images.about-logo.jpg");
            LorneRio.AboutBox.Show(this, broughtTo, JwLogo, "Desktop Timer", ver, copyright, notes, lic, email, site, license);

		}
		//exit
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (fLog != null)
            {
                // The log window is closed and cleared before Close runs the closing handlers that
                // save and write the logs.
                fLog.Close();
                fLog.Dispose();
                fLog = null;
            }
			this.Close();
		}

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAbout();
        }

		private void logsToolStripMenuItem_Click(object sender, EventArgs e)
		{
            ShowLogs();
		}

		private void managerToolStripMenuItem_Click(object sender, EventArgs e)
		{
            ShowManager();
		}

		private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
		{
            OpenPreferences();
		}

		private void addTimerToolStripMenuItem_Click(object sender, EventArgs e)
		{
            AddTimer();
		}

		private void showActiveTimerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowActiveTimer();
		}

        private ContextMenuStrip GetActiveTimerMenu()
        {
            // Returns null when no timer is active, which leaves the active icon with no menu.
            return TimerRun.ActiveTimer != null ? TimerRun.ActiveTimer.mMenu : null;
        }

		private void notifyIconActive_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
			{
                // The menu is assigned when the right button is pressed, so it belongs to
                // whichever timer is active at that moment.
                notifyIconActive.ContextMenuStrip = GetActiveTimerMenu();

			}
		}

	
		#endregion

		private void timerIcon_Tick(object sender, EventArgs e)
		{
			if(this.bIconNormal == true)
				this.notifyIcon.Icon = DesktopTimer.Properties.Resources.app;
			else
				this.notifyIcon.Icon = DesktopTimer.Properties.Resources.app_warning;

			this.bIconNormal = !this.bIconNormal;
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Logs out of the server on every closing.
			ServerLog.Logout();
		}

		private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Mono cannot open a URL by itself: the desktop's xdg-open hands it to the browser
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open", "http://www.vendor.example/desktop-timer.html?app");
			else
				System.Diagnostics.Process.Start("http://www.vendor.example/desktop-timer.html?app");
		}
	}
}
