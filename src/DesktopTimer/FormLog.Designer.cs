 namespace DesktopTimer
{
    partial class FormLog
    {
        #region Variables

        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripFile;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gridViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chartViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem columnsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolbarsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ganttToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem elapsedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem notesToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton csvToolStripButton;
        private System.Windows.Forms.ToolStripButton htmlToolStripButton;
        private System.Windows.Forms.ToolStripButton imageToolStripButton;
        private System.Windows.Forms.ToolStripButton closeToolStripButton;
        private System.Windows.Forms.ToolStrip toolStripGantt;
        private System.Windows.Forms.ToolStripComboBox scaleToolStripComboBox;
        private System.Windows.Forms.ToolStripButton horizontalToolStripButton;
        private System.Windows.Forms.ToolStripButton verticalToolStripButton;
        private System.Windows.Forms.ToolStripButton legendToolStripButton;
        private System.Windows.Forms.ToolStripButton previousToolStripButton;
        private System.Windows.Forms.ToolStripButton nextToolStripButton;
        private System.Windows.Forms.DataGridView dataGridLogs;
        private System.Windows.Forms.ToolStrip toolStripFilter;
        private System.Windows.Forms.ToolStripDropDownButton timerToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem csvToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem htmlToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton eventToolStripDropDownButton; 
        private System.Windows.Forms.ToolStripButton toToolStripButton;
        private System.Windows.Forms.ToolStripButton fromToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem createdToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stoppedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem idleActivatedToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem idleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem idleResumedToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip toolStripView;
        private System.Windows.Forms.ToolStripButton gridToolStripButton;
        private System.Windows.Forms.ToolStripButton chartToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton columnToolStripDropDown;
        private System.Windows.Forms.ToolStripMenuItem dateToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem eventToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem nameToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem elapsedToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem notesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ganttToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem generalToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem filterToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private ChartGantt chartGantt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem addRemoveTimerToolStripItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripControlHost dateTimePickerFromHost;
        private System.Windows.Forms.ToolStripControlHost dateTimePickerToHost;
        private System.Windows.Forms.DateTimePicker dtPickerFrom;
        private System.Windows.Forms.DateTimePicker dtPickerTo;
        private System.Data.DataSet datasetLog;

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLog));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.dataGridLogs = new System.Windows.Forms.DataGridView();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.csvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.htmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chartViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.columnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elapsedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.notesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ganttToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripView = new System.Windows.Forms.ToolStrip();
            this.gridToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.chartToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.columnToolStripDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.dateToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.nameToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.eventToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.elapsedToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.notesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.ganttToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.generalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.filterToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripGantt = new System.Windows.Forms.ToolStrip();
            this.scaleToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.horizontalToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.verticalToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.legendToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.previousToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.nextToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripFile = new System.Windows.Forms.ToolStrip();
            this.csvToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.htmlToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.imageToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripFilter = new System.Windows.Forms.ToolStrip();
            this.timerToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.addRemoveTimerToolStripItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.eventToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.createdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stoppedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.idleActivatedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.idleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.idleResumedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.chartGantt = new ChartGantt();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLogs)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.toolStripView.SuspendLayout();
            this.toolStripGantt.SuspendLayout();
            this.toolStripFile.SuspendLayout();
            this.toolStripFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.chartGantt);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGridLogs);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(602, 274);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(602, 373);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripView);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripGantt);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripFilter);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripFile);
            // 
            // dataGridLogs
            // 
            this.dataGridLogs.AllowUserToAddRows = false;
            this.dataGridLogs.AllowUserToDeleteRows = false;
            this.dataGridLogs.AllowUserToOrderColumns = true;
            this.dataGridLogs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridLogs.Location = new System.Drawing.Point(33, 13);
            this.dataGridLogs.Name = "dataGridLogs";
            this.dataGridLogs.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridLogs.Size = new System.Drawing.Size(132, 163);
            this.dataGridLogs.TabIndex = 0;
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(602, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.csvToolStripMenuItem,
            this.htmlToolStripMenuItem,
            this.toolStripMenuItem3,
            this.imageToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // csvToolStripMenuItem
            // 
            this.csvToolStripMenuItem.Image = global::DesktopTimer.Properties.Resources.csv;
            this.csvToolStripMenuItem.Name = "csvToolStripMenuItem";
            this.csvToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.csvToolStripMenuItem.Text = "CSV";
            this.csvToolStripMenuItem.Click += new System.EventHandler(this.csvToolStripMenuItem_Click);
            // 
            // htmlToolStripMenuItem
            // 
            this.htmlToolStripMenuItem.Image = global::DesktopTimer.Properties.Resources.htm;
            this.htmlToolStripMenuItem.Name = "htmlToolStripMenuItem";
            this.htmlToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.htmlToolStripMenuItem.Text = "HTML";
            this.htmlToolStripMenuItem.Click += new System.EventHandler(this.htmlToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(112, 6);
            // 
            // imageToolStripMenuItem
            // 
            this.imageToolStripMenuItem.Enabled = false;
            this.imageToolStripMenuItem.Image = global::DesktopTimer.Properties.Resources.gif;
            this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
            this.imageToolStripMenuItem.Size = new System.Drawing.Size(115, 22);
            this.imageToolStripMenuItem.Text = "Image";
            this.imageToolStripMenuItem.Click += new System.EventHandler(this.imageToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(114, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridViewToolStripMenuItem,
            this.chartViewToolStripMenuItem,
            this.toolStripMenuItem2,
            this.columnsToolStripMenuItem,
            this.toolbarsToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // gridViewToolStripMenuItem
            // 
            this.gridViewToolStripMenuItem.Checked = true;
            this.gridViewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.gridViewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("gridViewToolStripMenuItem.Image")));
            this.gridViewToolStripMenuItem.Name = "gridViewToolStripMenuItem";
            this.gridViewToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.gridViewToolStripMenuItem.Text = "Grid View";
            this.gridViewToolStripMenuItem.Click += new System.EventHandler(this.gridViewToolStripMenuItem_Click);
            // 
            // chartViewToolStripMenuItem
            // 
            this.chartViewToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("chartViewToolStripMenuItem.Image")));
            this.chartViewToolStripMenuItem.Name = "chartViewToolStripMenuItem";
            this.chartViewToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.chartViewToolStripMenuItem.Text = "Chart View";
            this.chartViewToolStripMenuItem.Click += new System.EventHandler(this.chartViewToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(134, 6);
            // 
            // columnsToolStripMenuItem
            // 
            this.columnsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateToolStripMenuItem,
            this.nameToolStripMenuItem,
            this.eventToolStripMenuItem,
            this.elapsedToolStripMenuItem,
            this.notesToolStripMenuItem});
            this.columnsToolStripMenuItem.Name = "columnsToolStripMenuItem";
            this.columnsToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.columnsToolStripMenuItem.Text = "Columns";
            // 
            // dateToolStripMenuItem
            // 
            this.dateToolStripMenuItem.Checked = true;
            this.dateToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dateToolStripMenuItem.Name = "dateToolStripMenuItem";
            this.dateToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.dateToolStripMenuItem.Text = "Date";
            this.dateToolStripMenuItem.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.dateToolStripMenuItem.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // nameToolStripMenuItem
            // 
            this.nameToolStripMenuItem.Checked = true;
            this.nameToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
            this.nameToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.nameToolStripMenuItem.Text = "Name";
            this.nameToolStripMenuItem.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // eventToolStripMenuItem
            // 
            this.eventToolStripMenuItem.Checked = true;
            this.eventToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.eventToolStripMenuItem.Name = "eventToolStripMenuItem";
            this.eventToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.eventToolStripMenuItem.Text = "Event";
            this.eventToolStripMenuItem.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // elapsedToolStripMenuItem
            // 
            this.elapsedToolStripMenuItem.Checked = true;
            this.elapsedToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.elapsedToolStripMenuItem.Name = "elapsedToolStripMenuItem";
            this.elapsedToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.elapsedToolStripMenuItem.Text = "Elapsed";
            this.elapsedToolStripMenuItem.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // notesToolStripMenuItem
            // 
            this.notesToolStripMenuItem.Checked = true;
            this.notesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.notesToolStripMenuItem.Name = "notesToolStripMenuItem";
            this.notesToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.notesToolStripMenuItem.Text = "Notes";
            this.notesToolStripMenuItem.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // toolbarsToolStripMenuItem
            // 
            this.toolbarsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ganttToolStripMenuItem,
            this.generalToolStripMenuItem,
            this.viewToolStripMenuItem1,
            this.filterToolStripMenuItem});
            this.toolbarsToolStripMenuItem.Name = "toolbarsToolStripMenuItem";
            this.toolbarsToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.toolbarsToolStripMenuItem.Text = "Toolbars";
            // 
            // ganttToolStripMenuItem
            // 
            this.ganttToolStripMenuItem.Checked = true;
            this.ganttToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ganttToolStripMenuItem.Name = "ganttToolStripMenuItem";
            this.ganttToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.ganttToolStripMenuItem.Text = "Gantt";
            this.ganttToolStripMenuItem.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // generalToolStripMenuItem
            // 
            this.generalToolStripMenuItem.Checked = true;
            this.generalToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.generalToolStripMenuItem.Name = "generalToolStripMenuItem";
            this.generalToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.generalToolStripMenuItem.Text = "File";
            this.generalToolStripMenuItem.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem1
            // 
            this.viewToolStripMenuItem1.Checked = true;
            this.viewToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.viewToolStripMenuItem1.Name = "viewToolStripMenuItem1";
            this.viewToolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.viewToolStripMenuItem1.Text = "View";
            this.viewToolStripMenuItem1.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // filterToolStripMenuItem
            // 
            this.filterToolStripMenuItem.Checked = true;
            this.filterToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.filterToolStripMenuItem.Name = "filterToolStripMenuItem";
            this.filterToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.filterToolStripMenuItem.Text = "Filter";
            this.filterToolStripMenuItem.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // toolStripView
            // 
            this.toolStripView.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridToolStripButton,
            this.chartToolStripButton,
            this.toolStripSeparator2,
            this.columnToolStripDropDown,
            this.toolStripDropDownButton4});
            this.toolStripView.Location = new System.Drawing.Point(3, 24);
            this.toolStripView.Name = "toolStripView";
            this.toolStripView.Size = new System.Drawing.Size(187, 25);
            this.toolStripView.TabIndex = 4;
            // 
            // gridToolStripButton
            // 
            this.gridToolStripButton.Checked = true;
            this.gridToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.gridToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.gridToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("gridToolStripButton.Image")));
            this.gridToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.gridToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.gridToolStripButton.Name = "gridToolStripButton";
            this.gridToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.gridToolStripButton.Text = "Show Grid View";
            this.gridToolStripButton.Click += new System.EventHandler(this.gridViewToolStripMenuItem_Click);
            // 
            // chartToolStripButton
            // 
            this.chartToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.chartToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("chartToolStripButton.Image")));
            this.chartToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.chartToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.chartToolStripButton.Name = "chartToolStripButton";
            this.chartToolStripButton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.chartToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.chartToolStripButton.Text = "Show Chart View";
            this.chartToolStripButton.Click += new System.EventHandler(this.chartViewToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // columnToolStripDropDown
            // 
            this.columnToolStripDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.columnToolStripDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateToolStripMenuItem1,
            this.nameToolStripMenuItem1,
            this.eventToolStripMenuItem1,
            this.elapsedToolStripMenuItem1,
            this.notesToolStripMenuItem1});
            this.columnToolStripDropDown.Image = ((System.Drawing.Image)(resources.GetObject("columnToolStripDropDown.Image")));
            this.columnToolStripDropDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.columnToolStripDropDown.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.columnToolStripDropDown.Name = "columnToolStripDropDown";
            this.columnToolStripDropDown.Size = new System.Drawing.Size(60, 22);
            this.columnToolStripDropDown.Text = "Columns";
            // 
            // dateToolStripMenuItem1
            // 
            this.dateToolStripMenuItem1.Checked = true;
            this.dateToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dateToolStripMenuItem1.Name = "dateToolStripMenuItem1";
            this.dateToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.dateToolStripMenuItem1.Text = "Date";
            this.dateToolStripMenuItem1.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // nameToolStripMenuItem1
            // 
            this.nameToolStripMenuItem1.Checked = true;
            this.nameToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.nameToolStripMenuItem1.Name = "nameToolStripMenuItem1";
            this.nameToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.nameToolStripMenuItem1.Text = "Name";
            this.nameToolStripMenuItem1.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // eventToolStripMenuItem1
            // 
            this.eventToolStripMenuItem1.Checked = true;
            this.eventToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.eventToolStripMenuItem1.Name = "eventToolStripMenuItem1";
            this.eventToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.eventToolStripMenuItem1.Text = "Event";
            this.eventToolStripMenuItem1.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // elapsedToolStripMenuItem1
            // 
            this.elapsedToolStripMenuItem1.Checked = true;
            this.elapsedToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.elapsedToolStripMenuItem1.Name = "elapsedToolStripMenuItem1";
            this.elapsedToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.elapsedToolStripMenuItem1.Text = "Elapsed";
            this.elapsedToolStripMenuItem1.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // notesToolStripMenuItem1
            // 
            this.notesToolStripMenuItem1.Checked = true;
            this.notesToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.notesToolStripMenuItem1.Name = "notesToolStripMenuItem1";
            this.notesToolStripMenuItem1.Size = new System.Drawing.Size(122, 22);
            this.notesToolStripMenuItem1.Text = "Notes";
            this.notesToolStripMenuItem1.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // toolStripDropDownButton4
            // 
            this.toolStripDropDownButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ganttToolStripMenuItem1,
            this.generalToolStripMenuItem1,
            this.viewToolStripMenuItem2,
            this.filterToolStripMenuItem1});
            this.toolStripDropDownButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton4.Image")));
            this.toolStripDropDownButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton4.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
            this.toolStripDropDownButton4.Size = new System.Drawing.Size(61, 22);
            this.toolStripDropDownButton4.Text = "Toolbars";
            // 
            // ganttToolStripMenuItem1
            // 
            this.ganttToolStripMenuItem1.Checked = true;
            this.ganttToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ganttToolStripMenuItem1.Name = "ganttToolStripMenuItem1";
            this.ganttToolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.ganttToolStripMenuItem1.Text = "Gantt";
            this.ganttToolStripMenuItem1.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // generalToolStripMenuItem1
            // 
            this.generalToolStripMenuItem1.Checked = true;
            this.generalToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.generalToolStripMenuItem1.Name = "generalToolStripMenuItem1";
            this.generalToolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.generalToolStripMenuItem1.Text = "File";
            this.generalToolStripMenuItem1.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem2
            // 
            this.viewToolStripMenuItem2.Checked = true;
            this.viewToolStripMenuItem2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.viewToolStripMenuItem2.Name = "viewToolStripMenuItem2";
            this.viewToolStripMenuItem2.Size = new System.Drawing.Size(112, 22);
            this.viewToolStripMenuItem2.Text = "View";
            this.viewToolStripMenuItem2.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // filterToolStripMenuItem1
            // 
            this.filterToolStripMenuItem1.Checked = true;
            this.filterToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.filterToolStripMenuItem1.Name = "filterToolStripMenuItem1";
            this.filterToolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
            this.filterToolStripMenuItem1.Text = "Filter";
            this.filterToolStripMenuItem1.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // toolStripGantt
            // 
            this.toolStripGantt.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripGantt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scaleToolStripComboBox,
            this.horizontalToolStripButton,
            this.verticalToolStripButton,
            this.toolStripSeparator4,
            this.legendToolStripButton,
            this.toolStripSeparator3,
            this.previousToolStripButton,
            this.nextToolStripButton});
            this.toolStripGantt.Location = new System.Drawing.Point(3, 49);
            this.toolStripGantt.Name = "toolStripGantt";
            this.toolStripGantt.Size = new System.Drawing.Size(265, 25);
            this.toolStripGantt.TabIndex = 2;
            // 
            // scaleToolStripComboBox
            // 
            this.scaleToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scaleToolStripComboBox.Enabled = false;
            this.scaleToolStripComboBox.Items.AddRange(new object[] {
            "Minutes",
            "Hours"});
            this.scaleToolStripComboBox.Name = "scaleToolStripComboBox";
            this.scaleToolStripComboBox.Size = new System.Drawing.Size(121, 25);
            this.scaleToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.scaleToolStripComboBox_SelectedIndexChanged);
            // 
            // horizontalToolStripButton
            // 
            this.horizontalToolStripButton.Checked = true;
            this.horizontalToolStripButton.CheckOnClick = true;
            this.horizontalToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.horizontalToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.horizontalToolStripButton.Enabled = false;
            this.horizontalToolStripButton.Image = global::DesktopTimer.Properties.Resources.hgrid;
            this.horizontalToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.horizontalToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.horizontalToolStripButton.Name = "horizontalToolStripButton";
            this.horizontalToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.horizontalToolStripButton.Text = "Horizontal Grid Lines";
            this.horizontalToolStripButton.Click += new System.EventHandler(this.gridLinesToolStripButton_Click);
            // 
            // verticalToolStripButton
            // 
            this.verticalToolStripButton.Checked = true;
            this.verticalToolStripButton.CheckOnClick = true;
            this.verticalToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.verticalToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.verticalToolStripButton.Enabled = false;
            this.verticalToolStripButton.Image = global::DesktopTimer.Properties.Resources.vgrid;
            this.verticalToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.verticalToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.verticalToolStripButton.Name = "verticalToolStripButton";
            this.verticalToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.verticalToolStripButton.Text = "Vertical Grid Lines";
            this.verticalToolStripButton.Click += new System.EventHandler(this.gridLinesToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // legendToolStripButton
            // 
            this.legendToolStripButton.CheckOnClick = true;
            this.legendToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.legendToolStripButton.Enabled = false;
            this.legendToolStripButton.Image = global::DesktopTimer.Properties.Resources.legend;
            this.legendToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.legendToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.legendToolStripButton.Name = "legendToolStripButton";
            this.legendToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.legendToolStripButton.Text = "Show Legend";
            this.legendToolStripButton.Click += new System.EventHandler(this.legendToolStripButton_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // previousToolStripButton
            // 
            this.previousToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.previousToolStripButton.Enabled = false;
            this.previousToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("previousToolStripButton.Image")));
            this.previousToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.previousToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.previousToolStripButton.Name = "previousToolStripButton";
            this.previousToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.previousToolStripButton.Text = "Goto Previous Event";
            this.previousToolStripButton.Click += new System.EventHandler(this.previousToolStripButton_Click);
            // 
            // nextToolStripButton
            // 
            this.nextToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextToolStripButton.Enabled = false;
            this.nextToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("nextToolStripButton.Image")));
            this.nextToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.nextToolStripButton.Name = "nextToolStripButton";
            this.nextToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.nextToolStripButton.Text = "Goto Next Event";
            this.nextToolStripButton.Click += new System.EventHandler(this.nextToolStripButton_Click);
            // 
            // toolStripFile
            // 
            this.toolStripFile.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.csvToolStripButton,
            this.htmlToolStripButton,
            this.toolStripSeparator5,
            this.imageToolStripButton,
            this.toolStripSeparator1,
            this.closeToolStripButton});
            this.toolStripFile.Location = new System.Drawing.Point(167, 74);
            this.toolStripFile.Name = "toolStripFile";
            this.toolStripFile.Size = new System.Drawing.Size(88, 25);
            this.toolStripFile.TabIndex = 1;
            // 
            // csvToolStripButton
            // 
            this.csvToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.csvToolStripButton.Image = global::DesktopTimer.Properties.Resources.csv;
            this.csvToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.csvToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.csvToolStripButton.Name = "csvToolStripButton";
            this.csvToolStripButton.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.csvToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.csvToolStripButton.Text = "Export CSV";
            this.csvToolStripButton.Click += new System.EventHandler(this.csvToolStripButton_Click);
            // 
            // htmlToolStripButton
            // 
            this.htmlToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.htmlToolStripButton.Image = global::DesktopTimer.Properties.Resources.htm;
            this.htmlToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.htmlToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.htmlToolStripButton.Name = "htmlToolStripButton";
            this.htmlToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.htmlToolStripButton.Text = "Export HTML";
            this.htmlToolStripButton.Click += new System.EventHandler(this.htmlToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator5.Visible = false;
            // 
            // imageToolStripButton
            // 
            this.imageToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.imageToolStripButton.Enabled = false;
            this.imageToolStripButton.Image = global::DesktopTimer.Properties.Resources.gif;
            this.imageToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.imageToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.imageToolStripButton.Name = "imageToolStripButton";
            this.imageToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.imageToolStripButton.Text = "Export Chart Image";
            this.imageToolStripButton.Click += new System.EventHandler(this.imageToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // closeToolStripButton
            // 
            this.closeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.closeToolStripButton.Image = global::DesktopTimer.Properties.Resources.close;
            this.closeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.closeToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.closeToolStripButton.Text = "Close Logs";
            this.closeToolStripButton.Click += new System.EventHandler(this.closeToolStripButton_Click);
            // 
            // toolStripFilter
            // 
            this.toolStripFilter.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.timerToolStripDropDownButton,
            this.eventToolStripDropDownButton,
            this.fromToolStripButton,
            this.toToolStripButton});
            this.toolStripFilter.Location = new System.Drawing.Point(3, 74);
            this.toolStripFilter.Name = "toolStripFilter";
            this.toolStripFilter.Size = new System.Drawing.Size(164, 25);
            this.toolStripFilter.TabIndex = 3;
            // 
            // timerToolStripDropDownButton
            // 
            this.timerToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.timerToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addRemoveTimerToolStripItem,
            this.toolStripSeparator6});
            this.timerToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("timerToolStripDropDownButton.Image")));
            this.timerToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.timerToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.timerToolStripDropDownButton.Name = "timerToolStripDropDownButton";
            this.timerToolStripDropDownButton.Size = new System.Drawing.Size(51, 22);
            this.timerToolStripDropDownButton.Text = "Timers";
            // 
            // addRemoveTimerToolStripItem
            // 
            this.addRemoveTimerToolStripItem.Name = "addRemoveTimerToolStripItem";
            this.addRemoveTimerToolStripItem.Size = new System.Drawing.Size(181, 22);
            this.addRemoveTimerToolStripItem.Text = "Add/Remove Timers";
            this.addRemoveTimerToolStripItem.Click += new System.EventHandler(this.addRemoveTimerToolStripItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(178, 6);
            // 
            // eventToolStripDropDownButton
            // 
            this.eventToolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.eventToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createdToolStripMenuItem,
            this.startedToolStripMenuItem,
            this.stoppedToolStripMenuItem,
            this.removedToolStripMenuItem,
            this.resetToolStripMenuItem,
            this.idleActivatedToolStripMenuItem,
            this.idleToolStripMenuItem,
            this.idleResumedToolStripMenuItem});
            this.eventToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("eventToolStripDropDownButton.Image")));
            this.eventToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.eventToolStripDropDownButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.eventToolStripDropDownButton.Name = "eventToolStripDropDownButton";
            this.eventToolStripDropDownButton.Size = new System.Drawing.Size(53, 22);
            this.eventToolStripDropDownButton.Text = "Events";
            // 
            // createdToolStripMenuItem
            // 
            this.createdToolStripMenuItem.Checked = true;
            this.createdToolStripMenuItem.CheckOnClick = true;
            this.createdToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createdToolStripMenuItem.Name = "createdToolStripMenuItem";
            this.createdToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.createdToolStripMenuItem.Text = "Created";
            this.createdToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // startedToolStripMenuItem
            // 
            this.startedToolStripMenuItem.Checked = true;
            this.startedToolStripMenuItem.CheckOnClick = true;
            this.startedToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.startedToolStripMenuItem.Name = "startedToolStripMenuItem";
            this.startedToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.startedToolStripMenuItem.Text = "Started";
            this.startedToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // stoppedToolStripMenuItem
            // 
            this.stoppedToolStripMenuItem.Checked = true;
            this.stoppedToolStripMenuItem.CheckOnClick = true;
            this.stoppedToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.stoppedToolStripMenuItem.Name = "stoppedToolStripMenuItem";
            this.stoppedToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.stoppedToolStripMenuItem.Text = "Stopped";
            this.stoppedToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // removedToolStripMenuItem
            // 
            this.removedToolStripMenuItem.Checked = true;
            this.removedToolStripMenuItem.CheckOnClick = true;
            this.removedToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.removedToolStripMenuItem.Name = "removedToolStripMenuItem";
            this.removedToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.removedToolStripMenuItem.Text = "Removed";
            this.removedToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Checked = true;
            this.resetToolStripMenuItem.CheckOnClick = true;
            this.resetToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // idleActivatedToolStripMenuItem
            // 
            this.idleActivatedToolStripMenuItem.Checked = true;
            this.idleActivatedToolStripMenuItem.CheckOnClick = true;
            this.idleActivatedToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.idleActivatedToolStripMenuItem.Name = "idleActivatedToolStripMenuItem";
            this.idleActivatedToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.idleActivatedToolStripMenuItem.Text = "Idle Activated";
            this.idleActivatedToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // idleToolStripMenuItem
            // 
            this.idleToolStripMenuItem.Checked = true;
            this.idleToolStripMenuItem.CheckOnClick = true;
            this.idleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.idleToolStripMenuItem.Name = "idleToolStripMenuItem";
            this.idleToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.idleToolStripMenuItem.Text = "Idle Time Deducted";
            this.idleToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // idleResumedToolStripMenuItem
            // 
            this.idleResumedToolStripMenuItem.Checked = true;
            this.idleResumedToolStripMenuItem.CheckOnClick = true;
            this.idleResumedToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.idleResumedToolStripMenuItem.Name = "idleResumedToolStripMenuItem";
            this.idleResumedToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.idleResumedToolStripMenuItem.Text = "Idle Resumed";
            this.idleResumedToolStripMenuItem.Click += new System.EventHandler(this.eventsToolStripMenuItem_Click);
            // 
            // fromToolStripButton
            // 
            this.fromToolStripButton.CheckOnClick = true;
            this.fromToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fromToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("fromToolStripButton.Image")));
            this.fromToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fromToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.fromToolStripButton.Name = "fromToolStripButton";
            this.fromToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.fromToolStripButton.Text = "Use From Date";
            this.fromToolStripButton.Click += new System.EventHandler(this.dateToolStripButton_Click);
            // 
            // toToolStripButton
            // 
            this.toToolStripButton.CheckOnClick = true;
            this.toToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("toToolStripButton.Image")));
            this.toToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toToolStripButton.Margin = new System.Windows.Forms.Padding(0, 1, 1, 2);
            this.toToolStripButton.Name = "toToolStripButton";
            this.toToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.toToolStripButton.Text = "Use To Date";
            this.toToolStripButton.Click += new System.EventHandler(this.dateToolStripButton_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.CreatePrompt = true;
            // 
            // chartGantt
            // 
            this.chartGantt.BackColor = System.Drawing.Color.White;
            this.chartGantt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartGantt.Gridline = ChartGantt.Gridlines.Both;
            this.chartGantt.GridTick = ChartGantt.GridTicks.Minutes;
            this.chartGantt.Location = new System.Drawing.Point(197, 13);
            this.chartGantt.Name = "chartGantt";
            this.chartGantt.ShowLegend = false;
            this.chartGantt.Size = new System.Drawing.Size(149, 163);
            this.chartGantt.TabIndex = 1;
            this.chartGantt.Visible = false;
            // 
            // FormLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 373);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.MinimumSize = new System.Drawing.Size(500, 400);
            this.Name = "FormLog";
            this.Text = "Logs - Dorviro Desktop Timer";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLog_FormClosed);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridLogs)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStripView.ResumeLayout(false);
            this.toolStripView.PerformLayout();
            this.toolStripGantt.ResumeLayout(false);
            this.toolStripGantt.PerformLayout();
            this.toolStripFile.ResumeLayout(false);
            this.toolStripFile.PerformLayout();
            this.toolStripFilter.ResumeLayout(false);
            this.toolStripFilter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
