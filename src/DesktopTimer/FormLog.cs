/*
 * Shows the "GeneralLogs" table of a shared DataSet either as an editable grid or as a Gantt
 * chart, and lets the user filter, export and lay out that view. The grid and the chart read the
 * same DefaultView, so SetGridFilter's RowFilter and the grid's Sort shape what both show, and
 * SetView swaps between them while parking grid-only state. The timer and event menus plus two
 * optional date bounds are compiled into that RowFilter on every change. Toolbar, column and
 * filter state is written to a 45-line settings file on close and read back at construction in the
 * same fixed order. Exports go to CSV or HTML from the grid's visible columns, or to an image from
 * the chart.
 */
using Dorviro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;

namespace DesktopTimer
{
    public partial class FormLog : Form
    {
        #region Variables

        private bool[] bLogS = new bool[] { true, true }; //started and stopped are forced on in chart view, saves their grid view state
        /// <summary>
        /// Holds the grid's DefaultView.Sort while the chart view is shown, because the chart view
        /// clears the sort; SetView puts it back when the grid returns.
        /// </summary>
        private string m_sCurrentGridSort = "";

        /// <summary>
        /// Selects which of the two content controls SetView shows; the values are only compared,
        /// never stored.
        /// </summary>
        private enum LogViews : int { grid, chart };

        #endregion

        #region Create/Destroy

        /// <summary>
        /// The order of steps matters: the designer controls must exist before the pickers are
        /// inserted, the grid columns must exist before LoadSettings touches them by name, and the
        /// filter and grid lines are applied last so they reflect the restored settings.
        /// </summary>
        public FormLog(DataSet ds)
        {
            // Assigned before InitializeComponent; that method does not touch the dataset.
            datasetLog = ds;

            InitializeComponent();

            // The Filter toolbar starts as Timers, Events, From, To (indices 0 to 3). Inserting
            // the From picker at 3 gives Timers, Events, From, FromPicker, To, so the To picker
            // then goes in at 5, after its own toggle button.
            dtPickerFrom = InitializeDateTimePickerHost(ref dateTimePickerFromHost, 3);
            dtPickerTo = InitializeDateTimePickerHost(ref dateTimePickerToHost, 5);

            // Adds a computed Name column when the first table lacks one. Its expression
            // "Parent.Name" copies Name from the related parent row, which needs that table to
            // have exactly one parent relation.
            if (ds.Tables[0].Columns["Name"] == null)
            {
                DataColumn cNewName = new DataColumn("Name");
                cNewName.Expression = "Parent.Name";
                ds.Tables[0].Columns.Add(cNewName);
            }

            // Mono's DataGridView makes its columns anew when its handle is created: create it before they are set up,
            // inside its panel's, which takes it into the window even if the chart view hides it before that is shown
            IntPtr panelHandle = toolStripContainer1.ContentPanel.Handle;
            IntPtr gridHandle = dataGridLogs.Handle;
            dataGridLogs.DataSource = ds.Tables["GeneralLogs"];
            // Moves Name to the third display position, because a computed column is appended
            // after the table's other columns.
            dataGridLogs.Columns["Name"].DisplayIndex = 2;

            // Setting the index raises SelectedIndexChanged, so the chart starts on a minute scale
            // before LoadSettings may restore another choice.
            scaleToolStripComboBox.SelectedIndex = 0;

            // Fills the timer menu from the Timers table. The filter it applies here is applied
            // again at the end of the constructor.
            LoadTimersList();

            // The chart reads the grid's DefaultView, so every RowFilter and Sort set through the
            // table also applies to the chart.
            chartGantt.SetDataSet(ds.Tables["GeneralLogs"].DefaultView);

            // Both controls fill the content panel and overlap; SetView decides which one is
            // visible.
            dataGridLogs.Dock = DockStyle.Fill;
            chartGantt.Dock = DockStyle.Fill;

            // Keeps the legend button in step when the chart hides its legend by itself; the
            // handler only ever unchecks the button.
            chartGantt.OnLegendShowChanged += new System.EventHandler(chartGantt_OnLegendShowChanged);

            // Setting Checked in code raises no Click events. That is why the filter and grid
            // lines are reapplied explicitly in the next two calls.
            LoadSettings();

            SetGridFilter();
            SetGridLines();
        }

        /// <summary>
        /// Called from FormClosed. It writes one value per line to "ddt.dat", relative to the
        /// current directory. LoadSettings reads the lines back by position, so adding, removing or
        /// reordering any line here must be mirrored there.
        /// </summary>
        private void SaveSettings()
        {
            StreamWriter sw = new StreamWriter("ddt.dat", false);

            // Booleans are written as "True"/"False", which Convert.ToBoolean accepts when they
            // are read back.
            sw.WriteLine(gridViewToolStripMenuItem.Checked);
            sw.WriteLine(chartViewToolStripMenuItem.Checked);

            sw.WriteLine(ganttToolStripMenuItem1.Checked);
            sw.WriteLine(generalToolStripMenuItem.Checked);
            sw.WriteLine(viewToolStripMenuItem1.Checked);
            sw.WriteLine(filterToolStripMenuItem1.Checked);

            // Toolbar positions are saved as Top then Left, for the toolbars in the order Gantt,
            // File, View, Filter.
            sw.WriteLine(toolStripGantt.Top);
            sw.WriteLine(toolStripGantt.Left);
            sw.WriteLine(toolStripFile.Top);
            sw.WriteLine(toolStripFile.Left);
            sw.WriteLine(toolStripView.Top);
            sw.WriteLine(toolStripView.Left);
            sw.WriteLine(toolStripFilter.Top);
            sw.WriteLine(toolStripFilter.Left);

            sw.WriteLine(fromToolStripButton.Checked);
            sw.WriteLine(toToolStripButton.Checked);
            // The pickers are stored as raw ticks, so restoring them does not depend on date
            // formatting.
            sw.WriteLine(dtPickerFrom.Value.Ticks);
            sw.WriteLine(dtPickerTo.Value.Ticks);

            sw.WriteLine(horizontalToolStripButton.Checked);
            sw.WriteLine(verticalToolStripButton.Checked);
            // The scale is stored as its display text ("Minutes" or "Hours") rather than as an
            // index.
            sw.WriteLine(scaleToolStripComboBox.Text);

            // Each column's menu-bar item and toolbar item are kept equal by SetColumns, so either
            // item gives the same state.
            sw.WriteLine(dateToolStripMenuItem.Checked);
            sw.WriteLine(nameToolStripMenuItem1.Checked);
            sw.WriteLine(eventToolStripMenuItem1.Checked);
            sw.WriteLine(elapsedToolStripMenuItem1.Checked);
            sw.WriteLine(notesToolStripMenuItem1.Checked);

            sw.WriteLine(createdToolStripMenuItem.Checked);
            sw.WriteLine(startedToolStripMenuItem.Checked);
            sw.WriteLine(stoppedToolStripMenuItem.Checked);
            sw.WriteLine(removedToolStripMenuItem.Checked);
            sw.WriteLine(resetToolStripMenuItem.Checked);
            sw.WriteLine(idleActivatedToolStripMenuItem.Checked);
            sw.WriteLine(idleToolStripMenuItem.Checked);
            sw.WriteLine(idleResumedToolStripMenuItem.Checked);

            // Width and DisplayIndex pairs for the five named columns, read back in the same
            // pairs.
            sw.WriteLine(dataGridLogs.Columns["Date"].Width);
            sw.WriteLine(dataGridLogs.Columns["Date"].DisplayIndex);
            sw.WriteLine(dataGridLogs.Columns["Name"].Width);
            sw.WriteLine(dataGridLogs.Columns["Name"].DisplayIndex);
            sw.WriteLine(dataGridLogs.Columns["Event"].Width);
            sw.WriteLine(dataGridLogs.Columns["Event"].DisplayIndex);
            sw.WriteLine(dataGridLogs.Columns["Elapsed"].Width);
            sw.WriteLine(dataGridLogs.Columns["Elapsed"].DisplayIndex);
            sw.WriteLine(dataGridLogs.Columns["Notes"].Width);
            sw.WriteLine(dataGridLogs.Columns["Notes"].DisplayIndex);

            // If the form closes in chart view, SetView has already cleared this sort, so an empty
            // sort is saved.
            sw.WriteLine(datasetLog.Tables["GeneralLogs"].DefaultView.Sort);

            if (sw != null)
                sw.Close();
        }

        /// <summary>
        /// Restores the settings in the exact line order SetView writes them; with no file, the
        /// designer defaults stand. Because every designer default is checked (or unchecked for the
        /// date toggles), each entry only has to act when it differs from that default. For
        /// example, a saved "False" for Gantt hides that toolbar, and a saved "True" does nothing.
        /// </summary>
        public void LoadSettings()
        {
            if (!File.Exists("ddt.dat"))
                return;

            StreamReader sr = new StreamReader("ddt.dat", false);

            // The first two lines select the view. Grid is already the initial state, so a "True"
            // in the second line is what switches to the chart.
            bool bTest = Convert.ToBoolean(sr.ReadLine());
            if (bTest)
                SetView(LogViews.grid);

            bTest = Convert.ToBoolean(sr.ReadLine());
            if (bTest)
                SetView(LogViews.chart);

            // The toolbar flags are looked up by the names SetToolbars switches on; the File
            // toolbar is the one whose menu items are named general.
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                SetToolbars("Gantt", false);

            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                SetToolbars("File", false);

            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                SetToolbars("View", false);

            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                SetToolbars("Filter", false);

            toolStripGantt.Top = Convert.ToInt32(sr.ReadLine());
            toolStripGantt.Left = Convert.ToInt32(sr.ReadLine());
            toolStripFile.Top = Convert.ToInt32(sr.ReadLine());
            toolStripFile.Left = Convert.ToInt32(sr.ReadLine());
            toolStripView.Top = Convert.ToInt32(sr.ReadLine());
            toolStripView.Left = Convert.ToInt32(sr.ReadLine());
            toolStripFilter.Top = Convert.ToInt32(sr.ReadLine());
            toolStripFilter.Left = Convert.ToInt32(sr.ReadLine());

            // Only a "True" needs action, because both date toggles start unchecked.
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (bTest)
                fromToolStripButton.Checked = true;
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (bTest)
                toToolStripButton.Checked = true;
            // Rebuilds each picker's value from the tick count saved by SaveSettings.
            dtPickerFrom.Value = new DateTime(long.Parse(sr.ReadLine().ToString()));
            dtPickerTo.Value = new DateTime(long.Parse(sr.ReadLine().ToString()));

            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                horizontalToolStripButton.Checked = false;
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                verticalToolStripButton.Checked = false;
            scaleToolStripComboBox.Text = sr.ReadLine().ToString();

            // Hiding a column through SetColumns also unchecks both of its menu items.
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                SetColumns("Date", false);
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                SetColumns("Name", false);
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                SetColumns("Event", false);
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                SetColumns("Elapsed", false);
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                SetColumns("Notes", false);

            // Event items start checked; a "False" unchecks one. The filter built from them is
            // applied by the constructor's later SetGridFilter call.
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                createdToolStripMenuItem.Checked = false;
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                startedToolStripMenuItem.Checked = false;
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                stoppedToolStripMenuItem.Checked = false;
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                removedToolStripMenuItem.Checked = false;
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                resetToolStripMenuItem.Checked = false;
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                idleActivatedToolStripMenuItem.Checked = false;
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                idleToolStripMenuItem.Checked = false;
            bTest = Convert.ToBoolean(sr.ReadLine());
            if (!bTest)
                idleResumedToolStripMenuItem.Checked = false;

            // DisplayIndex is restored one column at a time; the grid shifts the other columns
            // each time, so the final order follows the order of these assignments.
            dataGridLogs.Columns["Date"].Width = Convert.ToInt32(sr.ReadLine());
            dataGridLogs.Columns["Date"].DisplayIndex = Convert.ToInt32(sr.ReadLine());
            // Every column except Notes is made read-only, so only notes can be edited in the
            // grid.
            dataGridLogs.Columns["Date"].ReadOnly = true;
            dataGridLogs.Columns["Name"].Width = Convert.ToInt32(sr.ReadLine());
            dataGridLogs.Columns["Name"].DisplayIndex = Convert.ToInt32(sr.ReadLine());
            dataGridLogs.Columns["Name"].ReadOnly = true;
            dataGridLogs.Columns["Event"].Width = Convert.ToInt32(sr.ReadLine());
            dataGridLogs.Columns["Event"].DisplayIndex = Convert.ToInt32(sr.ReadLine());
            dataGridLogs.Columns["Event"].ReadOnly = true;
            dataGridLogs.Columns["Elapsed"].Width = Convert.ToInt32(sr.ReadLine());
            dataGridLogs.Columns["Elapsed"].DisplayIndex = Convert.ToInt32(sr.ReadLine());
            dataGridLogs.Columns["Elapsed"].ReadOnly = true;
            dataGridLogs.Columns["Notes"].Width = Convert.ToInt32(sr.ReadLine());
            dataGridLogs.Columns["Notes"].DisplayIndex = Convert.ToInt32(sr.ReadLine());
            dataGridLogs.Columns["Notes"].ReadOnly = false;

            // Restores the grid sort last, after the columns it may name are set up.
            datasetLog.Tables["GeneralLogs"].DefaultView.Sort = Convert.ToString(sr.ReadLine());

            if (sr != null)
                sr.Close();
        }

        /// <summary>
        /// Rebuilds the timer entries of the Timers drop-down. The first two items (Add/Remove
        /// Timers and a separator) are fixed, and timer entries start at index 2.
        /// </summary>
        private void LoadTimersList()
        {
            // Removes everything after the two fixed items by deleting at index 2 repeatedly. With
            // 5 items, i is 5 and j runs 2, 3, 4, so three removals leave 2.
            for (int i = timerToolStripDropDownButton.DropDownItems.Count, j = 2; j < i; j++)
            {
                timerToolStripDropDownButton.DropDownItems.RemoveAt(2);
            }
            DataRowCollection drc = datasetLog.Tables["Timers"].Rows;

            {
                foreach (DataRow dr in drc)
                {
                    // Only timers flagged ShowInLog get an entry. Each entry's Tag holds the timer
                    // Id that SetGridFilter and ts_Click use.
                    if (Convert.ToBoolean(dr["ShowInLog"]))
                    {
                        ToolStripMenuItem item = ((ToolStripMenuItem)timerToolStripDropDownButton.DropDownItems.Add(dr["Name"].ToString()));
                        item.Tag = dr["Id"];
                        if (Convert.ToBoolean(dr["CheckedInLog"]))
                        {
                            item.Checked = true;
                        }
                        // With CheckOnClick set, Checked is already toggled when ts_Click runs.
                        item.CheckOnClick = true;
                        item.Click += new EventHandler(ts_Click);
                    }
                }
            }
            // Refilters so the grid matches the rebuilt list right away.
            SetGridFilter();
        }

        /// <summary>
        /// Raised by the chart when its legend is hidden; only the button state is updated here.
        /// </summary>
        void chartGantt_OnLegendShowChanged(object sender, EventArgs e)
        {
            legendToolStripButton.Checked = false;
        }

        /// <summary>
        /// Records a timer entry's new check state on its Timers row, so LoadTimersList can restore
        /// it, and refilters.
        /// </summary>
        void ts_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            DataRowCollection drc = datasetLog.Tables["Timers"].Rows;
            // Find looks the row up by the Timers table's primary key, which therefore must be the
            // Id stored in the Tag.
            DataRow dr = drc.Find(item.Tag);
            // Stored as "True"/"False" text, which Convert.ToBoolean in LoadTimersList reads back.
            dr["CheckedInLog"] = item.Checked.ToString();
            SetGridFilter();
        }

        /// <summary>
        /// index counts timer entries only; the offset of 2 skips the two fixed items at the top of
        /// the drop-down.
        /// </summary>
        public void RenameTimer(int index, string name)
        {
            timerToolStripDropDownButton.DropDownItems[index + 2].Text = name;
        }

        /// <summary>
        /// Wraps a new DateTimePicker in a ToolStripControlHost and inserts it at the given index
        /// of the Filter toolbar. The host is returned through the ref parameter and the picker as
        /// the result, and both are kept in fields.
        /// </summary>
        private DateTimePicker InitializeDateTimePickerHost(ref ToolStripControlHost tsch, int position)
        {
            DateTimePicker ctlDTPicker = new DateTimePicker();
            tsch = new ToolStripControlHost(ctlDTPicker);
            tsch.Font = this.Font;
            tsch.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsch.Text = DateTime.Now.ToLongDateString();
            ctlDTPicker.Format = DateTimePickerFormat.Long;
            ctlDTPicker.Width = 130;
            // Any edit of the picker's date refilters the rows immediately.
            ctlDTPicker.TextChanged += new EventHandler(date_TextChanged);
            toolStripFilter.Items.Insert(position, tsch);
            return ctlDTPicker;
        }

        void date_TextChanged(object sender, EventArgs e)
        {
            SetGridFilter();
        }

        #endregion 

        #region File

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Writes the grid rows, as currently filtered and sorted, to a CSV file chosen by the
        /// user. The file starts with a title line, then a header, then one line per row.
        /// </summary>
        private void SaveLogToCSV()
        {
            saveFileDialog.Title = "Save to CSV";
            saveFileDialog.FileName = "Logs.csv";
            saveFileDialog.Filter = "Comma Seperated Values (*.csv)|*.csv";
            saveFileDialog.FilterIndex = 0;

            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                if (saveFileDialog.FileName.Length != 0)
                {
                    string savePath = saveFileDialog.FileName;
                    StringBuilder files = new StringBuilder();
                    // Records the column indexes of the visible columns, so the rows below emit
                    // the same cells as the header. The columns are taken in collection order, not
                    // in on-screen DisplayIndex order.
                    ArrayList indexes = new ArrayList();
                    int index = 0;
                    foreach (DataGridViewColumn dataGridViewColumn in dataGridLogs.Columns)
                    {
                        if (dataGridViewColumn.Visible)
                        {
                            files.Append("," + dataGridViewColumn.HeaderText);
                            indexes.Add(index);
                        }
                        index++;
                    }

                    // Each header name is prefixed with a comma, so removing the first character
                    // drops the leading one. For example, ",Date,Name" becomes "Date,Name".
                    files.Remove(0, 1);
                    files.Append(Environment.NewLine);

                    for (int i = 0; i < dataGridLogs.RowCount; i++)
                    {
                        StringBuilder row = new StringBuilder();
                        for (int j = 0; j < indexes.Count; j++)
                        {
                            row.Append(@",");
                            // Uses each cell's FormattedValue, so the text matches what the grid
                            // shows; each value passes through Logging.CsvField before it is
                            // joined.
                            row.Append(Logging.CsvField(dataGridLogs[(int)indexes[j], i].FormattedValue));
                        }
                        row.Remove(0, 1);
                        files.Append(row.ToString() + Environment.NewLine);
                    }
                    
                    try
                    {
                        // An existing file is deleted before writing. The dialog's CreatePrompt
                        // setting already asks before a new file is made.
                        if (File.Exists(savePath))
                            File.Delete(savePath);
                        StreamWriter sw = new StreamWriter(savePath, false);
                        sw.Write("Desktop Timer - Log export " + DateTime.Now + Environment.NewLine + files.ToString());
                        sw.Close();
                    }
                    catch
                    {
                        MessageBox.Show(this, "Problem writing CSV file." + Environment.NewLine +
                            "File maybe in use by another process or is read only.", "Write error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        private void csvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveLogToCSV();
        }

        private void htmlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveLogToHTML();
        }

        /// <summary>
        /// Writes the visible grid rows as an HTML table. The stylesheet is inlined from
        /// dtt_export.css in the user's Documents folder under "Desktop Timer", and WriteCSS
        /// creates that file first if it is missing.
        /// </summary>
        private void SaveLogToHTML()
        {
            string CssPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\Desktop Timer\\dtt_export.css";
            if (!File.Exists(CssPath))
                WriteCSS(CssPath);

            // The stylesheet is opened before the save dialog and closed at the end, whether or
            // not the user saves.
            StreamReader sr = File.OpenText(CssPath);

            saveFileDialog.Title = "Save to Web Page";
            saveFileDialog.FileName = "Logs.htm";
            saveFileDialog.Filter = "Web Page (*.htm; *.html)|*.htm; *.html";
            saveFileDialog.FilterIndex = 0;

            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                if (saveFileDialog.FileName.Length != 0)
                {
                    string savePath = saveFileDialog.FileName;
                    try
                    {
                        if (File.Exists(savePath))
                            File.Delete(savePath);
                        StreamWriter sw = new StreamWriter(savePath, false);
                        HtmlTextWriter h = new HtmlTextWriter(sw);
                        // WriteFullBeginTag wraps its argument in angle brackets, which is how the
                        // doctype declaration is produced.
                        h.WriteFullBeginTag("!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Strict//EN\" \"http://www.w3.org/TR/html4/strict.dtd\"");
                        h.WriteLine();
                        h.WriteFullBeginTag("HTML");
                        h.WriteLine();
                        h.Indent++;
                        h.WriteFullBeginTag("HEAD");
                        h.WriteLine();
                        h.Indent++;
                        h.WriteFullBeginTag("TITLE");
                        h.Write("Desktop Timer - Log export " + DateTime.Now);
                        h.WriteEndTag("TITLE");
                        h.WriteLine();
                        // WriteBeginTag leaves the tag open so the attribute can be added; the
                        // explicit '>' closes it.
                        h.WriteBeginTag("STYLE");
                        h.WriteAttribute("type", "text/css");
                        h.Write('>');
                        h.WriteLine();
                        String line = string.Empty;
                        // Copies the stylesheet line by line into the STYLE block, so the exported
                        // page needs no separate file.
                        while ((line = sr.ReadLine()) != null)
                            h.WriteLine(line);
                        h.WriteEndTag("STYLE");
                        h.WriteLine();
                        h.WriteBeginTag("META");
                        h.WriteAttribute("http-equiv", "Content-Type");
                        h.WriteAttribute("content", "text/html; charset=utf-8");
                        h.Write('>');
                        h.WriteLine();
                        h.WriteLine();
                        h.Indent--;
                        h.WriteEndTag("HEAD");
                        h.WriteLine();
                        h.WriteFullBeginTag("BODY");
                        h.WriteLine();
                        h.Indent++;
                        h.WriteFullBeginTag("H1");
                        h.Write("Desktop Timer - Log export " + DateTime.Now);
                        h.WriteEndTag("H1");
                        h.WriteLine();
                        h.WriteFullBeginTag("TABLE");

                        ArrayList indexes = new ArrayList();
                        int index = 0;
                        h.WriteLine();
                        h.Indent++;
                        h.WriteBeginTag("TR");
                        // The class names heading, odd and even match the rules that WriteCSS
                        // writes.
                        h.WriteAttribute("class", "heading");
                        h.Write('>');
                        h.WriteLine();
                        h.Indent++;
                        foreach (DataGridViewColumn dataGridViewColumn in dataGridLogs.Columns)
                        {
                            if (dataGridViewColumn.Visible)
                            {
                                h.WriteFullBeginTag("TD");
                                // Header texts are written as is, while the cell values below are
                                // HTML-encoded.
                                h.Write(dataGridViewColumn.HeaderText);
                                h.WriteEndTag("TD");
                                h.WriteLine();
                                indexes.Add(index);
                            }
                            index++;
                        }
                        h.Indent--;
                        h.WriteEndTag("TR");

                        // Rows alternate starting with "odd", so the first data row gets the odd
                        // style.
                        bool bIsOdd = true;
                        for (int i = 0; i < dataGridLogs.RowCount; i++)
                        {
                            h.WriteLine();
                            h.WriteBeginTag("TR");
                            if (bIsOdd)
                                h.WriteAttribute("class", "odd");
                            else
                                h.WriteAttribute("class", "even");
                            h.Write('>');
                            h.WriteLine();
                            h.Indent++;
                            for (int j = 0; j < indexes.Count; j++)
                            {
                                h.WriteFullBeginTag("TD");
                                // FormattedValue is converted to text and encoded, so characters
                                // such as < or & in notes do not break the markup.
                                h.WriteEncodedText(Convert.ToString(dataGridLogs[(int)indexes[j], i].FormattedValue));
                                h.WriteEndTag("TD");
                                h.WriteLine();
                            }
                            h.Indent--;
                            h.WriteEndTag("TR");

                            bIsOdd = !bIsOdd;
                        }

                        h.WriteLine();
                        h.Indent--;
                        h.WriteEndTag("TABLE");
                        h.WriteLine();
                        h.Indent--;
                        h.WriteEndTag("BODY");
                        h.WriteLine();
                        h.Indent--;
                        h.WriteEndTag("HTML");
                        sw.Close();
                        h.Close();
                    }
                    catch
                    {
                        MessageBox.Show(this, "Problem writing HTML file." + Environment.NewLine +
                            "File maybe in use by another process or is read only.", "Write error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            sr.Close();
        }

        /// <summary>
        /// Writes the default stylesheet used by SaveLogToHTML. If this fails, a message is shown,
        /// and the caller's later File.OpenText on the same path will not find the file.
        /// </summary>
        private void WriteCSS(string path)
        {
            try
            {
                StreamWriter sw = new StreamWriter(path, false);

                sw.WriteLine("body {");
                sw.WriteLine("\tbackground: #D3D3D3;");
                sw.WriteLine("\tcolor: #000;");
                sw.WriteLine("\tfont-family: sans-serif;");
                sw.WriteLine("\tfont-size: 10px;");
                sw.WriteLine("\tfont-style: normal;");
                sw.WriteLine("}");

                sw.WriteLine("h1 {");
                sw.WriteLine("\tmargin-left: 2px;");
                sw.WriteLine("\tfont-size: 11px;");
                sw.WriteLine("\tfont-weight: bold;");
                sw.WriteLine("\tcolor: #191970;");
                sw.WriteLine("}");

                sw.WriteLine("table {");
                sw.WriteLine("\tpadding: 0;");
                sw.WriteLine("\tmargin: 0;");
                sw.WriteLine("\tborder-collapse: collapse;");
                sw.WriteLine("}");
                sw.WriteLine("tr {");
                sw.WriteLine("");
                sw.WriteLine("}");
                sw.WriteLine("tr.heading {");
                sw.WriteLine("\tcolor: #F5F5F5;");
                sw.WriteLine("\tbackground: #191970;");
                sw.WriteLine("\tfont-size: 11px;");
                sw.WriteLine("\tfont-weight: bold;");
                sw.WriteLine("}");
                sw.WriteLine("tr.even {");
                sw.WriteLine("\tcolor: #191970;");
                sw.WriteLine("\tbackground: #E6E6FA;");
                sw.WriteLine("}");
                sw.WriteLine("tr.odd {");
                sw.WriteLine("\tcolor: #191970;");
                sw.WriteLine("\tbackground: #F5F5F5;");
                sw.WriteLine("}");
                sw.WriteLine("td {");
                sw.WriteLine("\tpadding: 1px 5px 0 3px;");
                sw.WriteLine("\tfont-size: 10px;");
                sw.WriteLine("}");

                sw.Close();
                sw = null;
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Problem writing CSS file." + Environment.NewLine +
                        "File maybe in use by another process or is read only.", "Write error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void csvToolStripButton_Click(object sender, EventArgs e)
        {
            SaveLogToCSV();
        }

        private void htmlToolStripButton_Click(object sender, EventArgs e)
        {
            SaveLogToHTML();
        }

        #endregion

        #region View

        /// <summary>
        /// Shows or hides one toolbar and sets both of its menu items: one under View &gt; Toolbars
        /// and one in the View toolbar's drop-down. The name is a menu item's Text, so an unknown
        /// name changes nothing.
        /// </summary>
        private void SetToolbars(string name, bool on)
        {
            switch (name)
            {
                case "Gantt":
                    toolStripGantt.Visible = on;
                    ganttToolStripMenuItem.Checked = on;
                    ganttToolStripMenuItem1.Checked = on;
                    break;
                case "File":
                    toolStripFile.Visible = on;
                    generalToolStripMenuItem.Checked = on;
                    generalToolStripMenuItem1.Checked = on;
                    break;
                case "View":
                    toolStripView.Visible = on;
                    viewToolStripMenuItem1.Checked = on;
                    viewToolStripMenuItem2.Checked = on;
                    break;
                case "Filter":
                    toolStripFilter.Visible = on;
                    filterToolStripMenuItem.Checked = on;
                    filterToolStripMenuItem1.Checked = on;
                    break;
            }
        }
        private void toolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These menu items lack CheckOnClick, so Checked still holds the old state here and
            // negating it toggles the toolbar.
            ToolStripMenuItem ts = (ToolStripMenuItem)sender;
            SetToolbars(ts.Text, !ts.Checked);
        }

        /// <summary>
        /// Shows or hides one named grid column and keeps its two menu items checked the same way,
        /// as SetToolbars does for toolbars.
        /// </summary>
        private void SetColumns(string name, bool on)
        {
            switch (name)
            {
                case "Date":
                    dataGridLogs.Columns["Date"].Visible = on;
                    dateToolStripMenuItem.Checked = on;
                    dateToolStripMenuItem1.Checked = on;
                    break;
                case "Name":
                    dataGridLogs.Columns["Name"].Visible = on;
                    nameToolStripMenuItem.Checked = on;
                    nameToolStripMenuItem1.Checked = on;
                    break;
                case "Event":
                    dataGridLogs.Columns["Event"].Visible = on;
                    eventToolStripMenuItem.Checked = on;
                    eventToolStripMenuItem1.Checked = on;
                    break;
                case "Elapsed":
                    dataGridLogs.Columns["Elapsed"].Visible = on;
                    elapsedToolStripMenuItem.Checked = on;
                    elapsedToolStripMenuItem1.Checked = on;
                    break;
                case "Notes":
                    dataGridLogs.Columns["Notes"].Visible = on;
                    notesToolStripMenuItem.Checked = on;
                    notesToolStripMenuItem1.Checked = on;
                    break;
            }
        }
        private void columnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As with the toolbars, the item's Text selects the column and the negated current
            // check gives the new state.
            ToolStripMenuItem ts = (ToolStripMenuItem)sender;
            SetColumns(ts.Text, !ts.Checked);
        }

        #endregion

        #region Filter

        private void closeToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Compiles the timer, event and date menus into one DataView RowFilter. Each checked timer
        /// gets its own group, and the groups are joined with OR. For example, timers 3 and 7 with
        /// Started and Stopped checked and From on give "(id = '3' AND (Event = 'Started' OR Event
        /// = 'Stopped') AND Date &gt; '…')" OR the same group for id 7.
        /// </summary>
        private void SetGridFilter()
        {
            string sFilter = string.Empty;
            string sEvents = string.Empty;
            string sDT = string.Empty;

            // The lower bound is exclusive and the upper bound inclusive. Each bound is added only
            // when its toggle button is checked.
            if (fromToolStripButton.Checked)
                sDT += " AND Date > '" + dtPickerFrom.Value + "'";
            if (toToolStripButton.Checked)
                sDT += " AND Date <= '" + dtPickerTo.Value + "'";

            foreach (ToolStripMenuItem menu in eventToolStripDropDownButton.DropDownItems)
            {
                if (menu.Checked)
                {
                    if (sEvents.Length > 0)
                        sEvents += " OR ";
                    // Matches on the menu item's display text, so the item texts must equal the
                    // Event values stored in the log.
                    sEvents += "Event = '" + menu.Text + "'";
                }
            }
            if (sEvents.Length == 0)
                sEvents = "Event = ''";

            // Starts at 2 to skip the fixed Add/Remove item and the separator, as in
            // LoadTimersList.
            for (int i = 2; i < timerToolStripDropDownButton.DropDownItems.Count; i++)
            {
                ToolStripMenuItem timerItem = (ToolStripMenuItem)timerToolStripDropDownButton.DropDownItems[i];
                if (timerItem.Checked)
                {
                    if (sFilter.Length > 0)
                        sFilter += " OR ";
                    sFilter += "(id = '" + timerItem.Tag + "' AND (" + sEvents + ")" + sDT + ")";
                }
            }
            if (sFilter.Length == 0)
                sFilter = "(id = '')";

            // The filter is set on the shared DefaultView, so the chart view is filtered the same
            // way.
            datasetLog.Tables["GeneralLogs"].DefaultView.RowFilter = sFilter;
            // The first grid column is hidden again after every refilter; it is not offered in
            // either Columns menu.
            dataGridLogs.Columns[0].Visible = false;
        }

        private void eventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetGridFilter();
        }

        private void dateToolStripButton_Click(object sender, EventArgs e)
        {
            SetGridFilter();
        }
        #endregion

        #region View

        /// <summary>
        /// Switches between grid and chart and adjusts the filter, sort, menus and exports to suit
        /// the chosen view. The chart view needs Started and Stopped events, so their grid-view
        /// checks are stored in bLogS and forced on. Switching back restores both of those and the
        /// saved grid sort.
        /// </summary>
        private void SetView(LogViews view)
        {
            if (LogViews.chart == view)
            {
                bLogS[0] = startedToolStripMenuItem.Checked;
                bLogS[1] = stoppedToolStripMenuItem.Checked;
 
                startedToolStripMenuItem.Enabled = false;
                startedToolStripMenuItem.Checked = true;
                stoppedToolStripMenuItem.Enabled = false;
                stoppedToolStripMenuItem.Checked = true;

                // Column visibility applies only to the grid, so both Columns menus are disabled
                // while the chart is shown.
                columnToolStripDropDown.Enabled = false;
                columnsToolStripMenuItem.Enabled = false;

                // Refilters after forcing Started and Stopped on, so the chart receives those
                // rows.
                SetGridFilter();

                m_sCurrentGridSort = datasetLog.Tables["GeneralLogs"].DefaultView.Sort;
                // The sort is cleared on the shared view while the chart is shown and returned
                // from m_sCurrentGridSort when the grid comes back.
                datasetLog.Tables["GeneralLogs"].DefaultView.Sort = "";

                gridViewToolStripMenuItem.Checked = false;
                chartViewToolStripMenuItem.Checked = true;
                gridToolStripButton.Checked = false;
                chartToolStripButton.Checked = true;

                dataGridLogs.Visible = false;
                chartGantt.Visible = true;

                // Enables every item on the Gantt toolbar, separators included; all of them start
                // disabled in the designer.
                foreach (ToolStripItem tsi in toolStripGantt.Items)
                    tsi.Enabled = true;

                // Only the image export works in chart view, and only CSV and HTML work in grid
                // view.
                csvToolStripButton.Enabled = false;
                csvToolStripMenuItem.Enabled = false;
                htmlToolStripButton.Enabled = false;
                htmlToolStripMenuItem.Enabled = false;
                imageToolStripButton.Enabled = true;
                imageToolStripMenuItem.Enabled = true;
            }
            else if (LogViews.grid == view)
            {
                // Restores the Started and Stopped checks saved on entering the chart view; before
                // any chart visit both are true.
                startedToolStripMenuItem.Checked = bLogS[0];
                startedToolStripMenuItem.Enabled = true;
                stoppedToolStripMenuItem.Checked = bLogS[1];
                stoppedToolStripMenuItem.Enabled = true;

                gridViewToolStripMenuItem.Checked = true;
                chartViewToolStripMenuItem.Checked = false;
                gridToolStripButton.Checked = true;
                chartToolStripButton.Checked = false;

                columnToolStripDropDown.Enabled = true;
                columnsToolStripMenuItem.Enabled = true;

                dataGridLogs.Visible = true;
                chartGantt.Visible = false;

                // Refilters with the restored event checks before the saved sort is put back.
                SetGridFilter();

                datasetLog.Tables["GeneralLogs"].DefaultView.Sort = m_sCurrentGridSort;  

                foreach (ToolStripItem tsi in toolStripGantt.Items)
                    tsi.Enabled = false;

                csvToolStripButton.Enabled = true;
                csvToolStripMenuItem.Enabled = true;
                htmlToolStripButton.Enabled = true;
                htmlToolStripMenuItem.Enabled = true;
                imageToolStripButton.Enabled = false;
                imageToolStripMenuItem.Enabled = false;
            }
        }
        
        private void gridViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetView(LogViews.grid);
        }

        private void chartViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetView(LogViews.chart);
        }

        #endregion

        #region Gantt Controls

        private void previousToolStripButton_Click(object sender, EventArgs e)
        {
            chartGantt.FindPreviousEvent();
        }

        private void nextToolStripButton_Click(object sender, EventArgs e)
        {
            chartGantt.FindNextEvent();
        }

        private void legendToolStripButton_Click(object sender, EventArgs e)
        {
            // The button has CheckOnClick, so its Checked value is already the new state.
            chartGantt.ShowLegend = legendToolStripButton.Checked;
        }

        /// <summary>
        /// Maps the two toggle buttons to the four gridline modes. Both checked gives Both, one
        /// checked gives that direction, and neither gives None. The constructor also calls this so
        /// restored button states take effect.
        /// </summary>
        private void SetGridLines()
        {
            if (horizontalToolStripButton.Checked && verticalToolStripButton.Checked)
                chartGantt.Gridline = ChartGantt.Gridlines.Both;
            else if (horizontalToolStripButton.Checked)
                chartGantt.Gridline = ChartGantt.Gridlines.Horizontal;
            else if (verticalToolStripButton.Checked)
                chartGantt.Gridline = ChartGantt.Gridlines.Vertical;
            else
                chartGantt.Gridline = ChartGantt.Gridlines.None;
        }
        private void gridLinesToolStripButton_Click(object sender, EventArgs e)
        {
            SetGridLines();
        }

        private void scaleToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 and 1 follow the designer's item order, "Minutes" then "Hours"; any other
            // index leaves the scale unchanged.
            if (scaleToolStripComboBox.SelectedIndex == 0)
                chartGantt.GridTick = ChartGantt.GridTicks.Minutes;
            else if (scaleToolStripComboBox.SelectedIndex == 1)
                chartGantt.GridTick = ChartGantt.GridTicks.Hours;
        }
        #endregion

        #region Chart Export

        private void imageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveLogToImage();
        }

        /// <summary>
        /// Offers five image types and saves the chart in the type the user picks.
        /// </summary>
        private void SaveLogToImage()
        {
            saveFileDialog.Title = "Save to Image";
            saveFileDialog.FileName = "chart";
            // Builds filter entries from the format names, for example "Png (*.png)|*.png", in the
            // order Bmp, Gif, Jpeg, Png, Tiff.
            saveFileDialog.Filter = ImageFormat.Bmp.ToString() + " (*." +
               ImageFormat.Bmp.ToString().ToLower(CultureInfo.CurrentCulture) +
               ")|*." + ImageFormat.Bmp.ToString().ToLower(CultureInfo.CurrentCulture);
            saveFileDialog.Filter = saveFileDialog.Filter + "|" + ImageFormat.Gif.ToString() + " (*." +
               ImageFormat.Gif.ToString().ToLower(CultureInfo.CurrentCulture) +
               ")|*." + ImageFormat.Gif.ToString().ToLower(CultureInfo.CurrentCulture);
            saveFileDialog.Filter = saveFileDialog.Filter + "|" + ImageFormat.Jpeg.ToString() + " (*." +
               ImageFormat.Jpeg.ToString().ToLower(CultureInfo.CurrentCulture) +
               ")|*." + ImageFormat.Jpeg.ToString().ToLower(CultureInfo.CurrentCulture);
            saveFileDialog.Filter = saveFileDialog.Filter + "|" + ImageFormat.Png.ToString() + " (*." +
               ImageFormat.Png.ToString().ToLower(CultureInfo.CurrentCulture) +
               ")|*." + ImageFormat.Png.ToString().ToLower(CultureInfo.CurrentCulture);
            saveFileDialog.Filter = saveFileDialog.Filter + "|" + ImageFormat.Tiff.ToString() + " (*." +
               ImageFormat.Tiff.ToString().ToLower(CultureInfo.CurrentCulture) +
               ")|*." + ImageFormat.Tiff.ToString().ToLower(CultureInfo.CurrentCulture);

            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                if (saveFileDialog.FileName.Length != 0)
                {
                    ImageFormat imageFormat = ImageFormat.Bmp;
                    // FilterIndex is 1-based and follows the filter order built above, so 1 is Bmp
                    // and 5 is Tiff. Bmp is also the default when the index matches no case.
                    switch (saveFileDialog.FilterIndex)
                    {
                        case 1:
                            imageFormat = ImageFormat.Bmp;
                            break;
                        case 2:
                            imageFormat = ImageFormat.Gif;
                            break;
                        case 3:
                            imageFormat = ImageFormat.Jpeg;
                            break;
                        case 4:
                            imageFormat = ImageFormat.Png;
                            break;
                        case 5:
                            imageFormat = ImageFormat.Tiff;
                            break;
                    }

                    chartGantt.ExportImage(saveFileDialog.FileName, imageFormat);
                }
            }
        }

        private void imageToolStripButton_Click(object sender, EventArgs e)
        {
            SaveLogToImage();
        }

        #endregion

        /// <summary>
        /// Opens the timer selection dialog modally on the same dataset, then rebuilds the timer
        /// menu, which also refilters, so changes to ShowInLog appear at once.
        /// </summary>
        private void addRemoveTimerToolStripItem_Click(object sender, EventArgs e)
        {
            FormLogTimer fle = new FormLogTimer(datasetLog);
            fle.ShowDialog();
            LoadTimersList();
        }

        private void FormLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Lets the chart release its resources, then persists the layout and filter state to
            // the settings file.
            chartGantt.Clean();
            SaveSettings();
        }
    }
}
