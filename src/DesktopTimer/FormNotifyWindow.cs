/*
 * Borderless, topmost popup that shows a title and some text. SetDimensions may resize it before
 * Notify places it 2 pixels in from the bottom-right corner of the primary screen's working area,
 * shows it and starts a 5-second timer that closes it. A click on the form or on either label
 * closes it sooner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopTimer
{
	/// <summary>
	/// A small popup at the bottom right of the working area that closes by itself, or when clicked.
	/// </summary>
	public class FormNotifyWindow : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.Timer timerClose;
		private System.ComponentModel.IContainer components;

		public FormNotifyWindow(string title, string text)
		{
			InitializeComponent();

			labelTitle.Text = title;
			labelText.Text = text;
		}

		public void SetDimensions(int width, int height)
		{
			this.Size = new Size(width, height);
		}

		public void Notify()
		{
			Rectangle rectWorkingArea = Screen.PrimaryScreen.WorkingArea;
			// With a working area whose right edge is 1280 and bottom is 1040, a 200x100 popup is
			// placed at (1078, 938).
			this.Location = new Point(rectWorkingArea.Right - this.Width - 2, rectWorkingArea.Bottom - this.Height - 2);
			this.Show();
			timerClose.Enabled = true;
		}

		/// <summary>
		/// Returning true lets the popup appear without taking focus from the window the user is
		/// working in.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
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
			this.components = new System.ComponentModel.Container();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelText = new System.Windows.Forms.Label();
			this.timerClose = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.BackColor = System.Drawing.Color.MidnightBlue;
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.ForeColor = System.Drawing.Color.White;
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.labelTitle.Size = new System.Drawing.Size(200, 18);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelTitle.Click += new System.EventHandler(this.FormNotifyWindow_Click);
			// 
			// labelText
			// 
			this.labelText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelText.Name = "labelText";
			this.labelText.Padding = new System.Windows.Forms.Padding(6);
			this.labelText.TabIndex = 1;
			this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelText.Click += new System.EventHandler(this.FormNotifyWindow_Click);
			// 
			// timerClose
			// 
			this.timerClose.Interval = 5000;
			this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
			// 
			// FormNotifyWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Lavender;
			this.ClientSize = new System.Drawing.Size(200, 100);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.labelTitle);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormNotifyWindow";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Desktop Timer";
			this.TopMost = true;
			this.Click += new System.EventHandler(this.FormNotifyWindow_Click);
			this.ResumeLayout(false);
		}
		#endregion

		private void timerClose_Tick(object sender, EventArgs e)
		{
			// The timer is disabled first so that it does not tick again while the form closes.
			timerClose.Enabled = false;
			this.Close();
		}

		private void FormNotifyWindow_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
