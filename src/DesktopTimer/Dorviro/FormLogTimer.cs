/*
 * Lets the user tick which rows of the dataset's Timers table have ShowInLog set. The constructor
 * adds one checked item per row, and the OK handler writes each item's state back to its row.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Dorviro
{
    /// <summary>
    /// Chooses the timers, removed ones included, that the logs window's Timers list offers.
    /// </summary>
    public class FormLogTimer : Form
    {
        private DataSet datasetLog;

        private CheckedListBox checkedListTimers;
        private Button buttonOk;
        private Button buttonCancel;

        public FormLogTimer(DataSet ds)
        {
            datasetLog = ds;

            InitializeComponent();

            foreach (DataRow dr in datasetLog.Tables["Timers"].Rows)
                checkedListTimers.Items.Add(dr["Name"].ToString(), Convert.ToBoolean(dr["ShowInLog"]));
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.checkedListTimers = new System.Windows.Forms.CheckedListBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkedListTimers
            // 
            this.checkedListTimers.CheckOnClick = true;
            this.checkedListTimers.Location = new System.Drawing.Point(8, 8);
            this.checkedListTimers.Name = "checkedListTimers";
            this.checkedListTimers.Size = new System.Drawing.Size(232, 184);
            this.checkedListTimers.TabIndex = 0;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(84, 200);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(165, 200);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // 
            // FormLogTimer
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(248, 231);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkedListTimers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogTimer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add/Remove Timers - Dorviro Desktop Timer";
            this.ResumeLayout(false);
        }

        #endregion

        private void buttonOk_Click(object sender, EventArgs e)
        {
            DataRowCollection drc = datasetLog.Tables["Timers"].Rows;
            // Item i and row i match because the list was filled in row order. Each flag is stored
            // as the string True or False.
            for (int i = 0; i < drc.Count; i++)
                drc[i]["ShowInLog"] = checkedListTimers.GetItemChecked(i).ToString();
        }
    }
}
