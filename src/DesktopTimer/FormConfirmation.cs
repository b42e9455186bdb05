/*
 * Confirmation dialog whose question is set by one SetConfirm method before it is shown. The
 * caller reads textNotes and checkShow afterwards. labelQuestion and the buttons are protected so
 * that FormNewConfirmation can reword the question and relabel OK as Yes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopTimer
{
	/// <summary>
	/// Asks before a timer is started, stopped, reset, removed or restarted after idle time.
	/// </summary>
	public class FormConfirmation : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Label labelQuestion;
		private System.Windows.Forms.Label labelNotes;
		internal System.Windows.Forms.TextBox textNotes;
		internal System.Windows.Forms.CheckBox checkShow;
		protected System.Windows.Forms.Button buttonOk;
		protected System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;

		public FormConfirmation()
		{
			InitializeComponent();
		}

		public void SetConfirmStart(string timerName, string runningTimerName)
		{
			// An empty runningTimerName means no other timer is running, so the warning is left
			// out. Starting A while B runs asks: Start the timer "A"? The running timer "B" will
			// be stopped.
			if (runningTimerName.Length == 0)
				labelQuestion.Text = "Start the timer \"" + timerName + "\"?";
			else
				labelQuestion.Text = "Start the timer \"" + timerName + "\"? The running timer \"" + runningTimerName + "\" will be stopped.";
		}

		public void SetConfirmStop(string timerName)
		{
			labelQuestion.Text = "Stop the timer \"" + timerName + "\"?";
		}

		public void SetConfirmReset(string timerName)
		{
			labelQuestion.Text = "Reset the timer \"" + timerName + "\" to zero?";
		}

		public void SetConfirmRemove(string timerName)
		{
			labelQuestion.Text = "Remove the timer \"" + timerName + "\"?";
		}

		public void SetConfirmIdleRestart(string timerName)
		{
			// Used when the system was idle. The question names the timer that was stopped so that
			// the user can choose whether to resume it.
			labelQuestion.Text = "Restart the timer \"" + timerName + "\" that was stopped while the system was idle?";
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
			this.labelQuestion = new System.Windows.Forms.Label();
			this.labelNotes = new System.Windows.Forms.Label();
			this.textNotes = new System.Windows.Forms.TextBox();
			this.checkShow = new System.Windows.Forms.CheckBox();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelQuestion
			// 
			this.labelQuestion.Location = new System.Drawing.Point(8, 8);
			this.labelQuestion.Name = "labelQuestion";
			this.labelQuestion.Size = new System.Drawing.Size(272, 40);
			this.labelQuestion.TabIndex = 0;
			// 
			// labelNotes
			// 
			this.labelNotes.Location = new System.Drawing.Point(8, 56);
			this.labelNotes.Name = "labelNotes";
			this.labelNotes.Size = new System.Drawing.Size(48, 16);
			this.labelNotes.TabIndex = 1;
			this.labelNotes.Text = "Notes:";
			// 
			// textNotes
			// 
			this.textNotes.Location = new System.Drawing.Point(64, 53);
			this.textNotes.Multiline = true;
			this.textNotes.Name = "textNotes";
			this.textNotes.Size = new System.Drawing.Size(216, 48);
			this.textNotes.TabIndex = 2;
			// 
			// checkShow
			// 
			this.checkShow.Location = new System.Drawing.Point(8, 108);
			this.checkShow.Name = "checkShow";
			this.checkShow.Size = new System.Drawing.Size(272, 18);
			this.checkShow.TabIndex = 3;
			this.checkShow.Text = "Don't ask again";
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Location = new System.Drawing.Point(124, 134);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 4;
			this.buttonOk.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(205, 134);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormConfirmation
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(288, 165);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.checkShow);
			this.Controls.Add(this.textNotes);
			this.Controls.Add(this.labelNotes);
			this.Controls.Add(this.labelQuestion);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfirmation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Confirm - Dorviro Desktop Timer";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
