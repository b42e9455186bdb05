/*
 * Window for one timer that shows state and reports clicks. The owner sets the time text, calls
 * Start or Stop to switch the button label, and handles OnControlClicked and OnResetClicked. The
 * form keeps no running state of its own, so its label changes only when the owner calls Start or
 * Stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopTimer
{
	/// <summary>
	/// The window of one timer: its running time, a Start/Stop button and a Reset button.
	/// </summary>
	public class FormTimer : System.Windows.Forms.Form
	{
		public event EventHandler OnControlClicked;
		public event EventHandler OnResetClicked;

		private System.Windows.Forms.Label labelTime;
		private System.Windows.Forms.Button buttonControl;
		private System.Windows.Forms.Button buttonReset;
		private System.ComponentModel.Container components = null;

		public FormTimer(string name, string time, bool isOn)
		{
			InitializeComponent();

			this.Text = name + " - Timer";
			SetTime(time);
			// isOn picks the initial button label.
			if (isOn)
				Start();
			else
				Stop();
		}

		public void SetTime(string time)
		{
			labelTime.Text = time;
		}

		public void Start()
		{
			// The button offers the opposite action, so a running timer shows Stop and a stopped
			// one shows Start.
			buttonControl.Text = "Stop";
		}

		public void Stop()
		{
			buttonControl.Text = "Start";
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
			this.labelTime = new System.Windows.Forms.Label();
			this.buttonControl = new System.Windows.Forms.Button();
			this.buttonReset = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTime
			// 
			this.labelTime.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTime.Location = new System.Drawing.Point(4, 4);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(192, 24);
			this.labelTime.TabIndex = 0;
			this.labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonControl
			// 
			this.buttonControl.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonControl.Location = new System.Drawing.Point(24, 32);
			this.buttonControl.Name = "buttonControl";
			this.buttonControl.Size = new System.Drawing.Size(72, 22);
			this.buttonControl.TabIndex = 1;
			this.buttonControl.Text = "Start";
			this.buttonControl.Click += new System.EventHandler(this.buttonControl_Click);
			// 
			// buttonReset
			// 
			this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonReset.Location = new System.Drawing.Point(104, 32);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(72, 22);
			this.buttonReset.TabIndex = 2;
			this.buttonReset.Text = "Reset";
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// FormTimer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(200, 60);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.buttonControl);
			this.Controls.Add(this.labelTime);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormTimer";
			this.Load += new System.EventHandler(this.FormTimer_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void FormTimer_Load(object sender, EventArgs e)
		{
			LorneRio.Forms.MoveFormOnToDesktop(this);
		}

		private void buttonControl_Click(object sender, EventArgs e)
		{
			// The form does nothing else on a click. Starting or stopping is left to the
			// subscriber, and nothing happens if no handler is attached.
			if (OnControlClicked != null)
				OnControlClicked(this, e);
		}

		private void buttonReset_Click(object sender, EventArgs e)
		{
			if (OnResetClicked != null)
				OnResetClicked(this, e);
		}
	}
}
