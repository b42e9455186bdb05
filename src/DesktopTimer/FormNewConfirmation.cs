using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopTimer
{
	/// <summary>
	/// Asks whether a new timer starts now (Yes), is created stopped (No), or is not created (Cancel).
	/// </summary>
	public class FormNewConfirmation : FormConfirmation
	{
		/// <summary>
		/// Answers No, which creates the timer stopped; buttonOk answers Yes.
		/// </summary>
		private System.Windows.Forms.Button buttonNo;

		public FormNewConfirmation()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Call before showing; the name is quoted as given.
		/// </summary>
		public void SetConfirmNew(string timerName)
		{
			labelQuestion.Text = "The timer \"" + timerName + "\" will be created. Start it now?";
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonOk.Location = new System.Drawing.Point(43, 134);
			this.buttonOk.Text = "Yes";
			// 
			// buttonNo
			// 
			this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.buttonNo.Location = new System.Drawing.Point(124, 134);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(75, 23);
			this.buttonNo.TabIndex = 5;
			this.buttonNo.Text = "No";
			// 
			// FormNewConfirmation
			// 
			this.Controls.Add(this.buttonNo);
			this.Name = "FormNewConfirmation";
			this.Text = "New Timer - Dorviro Desktop Timer";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
