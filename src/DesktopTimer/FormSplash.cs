/*
 * Shows a borderless, topmost splash image centred on screen as a modal window and fades it out on
 * request. Start blocks in ShowDialog until the form closes. Stop enables timerClose, and each
 * tick lowers Opacity by 0.1 until one more step would no longer stay above zero. At that point it
 * stops the timer and closes the form, which lets Start return.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DesktopTimer
{
	delegate void SetOpacityCallback();

	public class FormSplash : System.Windows.Forms.Form
	{
		private const int MF_BYPOSITION = 0x400;
		private const int MF_DISABLED = 0x2;
		private const int WS_EX_STATICEDGE = 0x00020000;
		private const int WS_EX_CLIENTEDGE = 0x200;
		private const int WS_EX_WINDOWEDGE = 0x100;

		System.Windows.Forms.Timer timerClose;
		private System.ComponentModel.IContainer components;

		public FormSplash()
		{
			InitializeComponent();
		}

		public void Start()
		{
			ShowDialog();
		}

		public void Stop()
		{
			timerClose.Enabled = true;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSplash));
			this.timerClose = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// timerClose
			// 
			this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
			// 
			// FormSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(320, 250);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormSplash";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		private void timerClose_Tick(object sender, EventArgs e)
		{
			SetOpacity();
		}

		private void SetOpacity()
		{
			try
			{
				if (this.InvokeRequired)
				{
					this.Invoke(new SetOpacityCallback(SetOpacity));
				}
				else
				{
					// From 1.0, about nine ticks bring Opacity near 0.1; on the tenth, another 0.1
					// would not leave it above zero, so the form closes instead.
					if (Opacity - 0.1 > 0)
						Opacity -= 0.1;
					else
					{
						timerClose.Stop();
						Close();
					}
				}
			}
			catch (Exception e)
			{
				string s = e.Message;
			}
		}
	}
}
