/*
 * Draws a small floating legend panel that explains the colored square and circle markers used for
 * timer events. The user can drag it by its body and close it with an X button. ShowFloating must
 * be called with a host form: it adds the control to that form so ParentForm resolves, hooks the
 * form's activation and closing events, and then detaches the window to the top level. After that,
 * the legend hides when the host deactivates, reappears on activation unless Hidden is set, and is
 * disposed when the host closes or its button is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using LorneRio;

namespace DesktopTimer
{
	public class Legend : System.Windows.Forms.UserControl
	{
		private ButtonDorviro butClose;
		private bool _bHidden = false;
		private bool _mouseDown;
		private int _mouseDownX;
		private int _mouseDownY;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x08000000;		// WS_EX_NOACTIVATE (does not activate window nor becomes foreground)
				cp.ExStyle |= 0x00000088;       // WS_EX_TOOLWINDOW | WS_EX_TOPMOST (Hide from Alt-Tab, task bar & tray, and stay on top)	
				// A zero parent makes the handle get created without a parent window, which
				// matches the top-level window ShowFloating leaves it as.
				cp.Parent = IntPtr.Zero;
				return cp;
			}
		}
	
		public Legend()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Pins the close button 3 pixels from the top-right corner. With the designer width of
			// 138 and the button width of 16, Left works out to 138 - 3 - 16 = 119.
			butClose.Top = 3;
			butClose.Left = this.Width - 3 - butClose.Width;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			// The handlers added in ShowFloating can only be removed while ParentForm still
			// resolves to the host form.
			if( disposing && ParentForm != null )
			{
				ParentForm.Activated-=new EventHandler(ParentForm_Activated);
				ParentForm.Deactivate-=new EventHandler(ParentForm_Deactivate);
				ParentForm.Closing-=new CancelEventHandler(ParentForm_Closing);
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.butClose = new LorneRio.ButtonDorviro();
			this.SuspendLayout();
			// 
			// butClose
			// 
			this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.butClose.BackColor = System.Drawing.SystemColors.ControlDark;
			this.butClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butClose.Location = new System.Drawing.Point(120, 8);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(16, 16);
			this.butClose.TabIndex = 101;
			this.butClose.ToolTip = null;
			this.butClose.UseVisualStyleBackColor = false;
			this.butClose.Click += new System.EventHandler(this.butClose_Click);
			this.butClose.Paint += new System.Windows.Forms.PaintEventHandler(this.butClose_Paint);
			// 
			// Legend
			// 
			this.Controls.Add(this.butClose);
			this.Name = "Legend";
			this.Size = new System.Drawing.Size(138, 134);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmLegend_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmLegend_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmLegend_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting true hides the legend at once and stops ParentForm_Activated from showing it
		/// again. Setting false shows it immediately.
		/// </summary>
		[Category("Behavior"), Browsable(true), DescriptionAttribute("Hide Toolbar"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Hidden 
		{ 
			get{return _bHidden;} 
			set 
			{
				_bHidden = value;
				this.Visible = !_bHidden;
			} 
		}
		protected override void OnPaint( PaintEventArgs e)
		{
			Graphics g=e.Graphics;

			Font font = this.Font;
			// A bold copy of the font is used only for the title and is disposed right after the
			// title is drawn. The rows below use the unmodified Font.
			font = new Font(font.FontFamily, font.Size, font.Style | FontStyle.Bold);

			Rectangle rect = new Rectangle(1, 1, Width-2, Height-2);
			Rectangle title = new Rectangle(3, 3, Width-6, 16);
			using (Pen pen = new Pen(SystemBrushes.ControlDarkDark, 2))
				g.DrawRectangle(pen, rect);

			g.FillRectangle(SystemBrushes.ControlDark, title);

			g.DrawString(Text, font, Brushes.Black,4,5);
			font.Dispose();

			g.SmoothingMode = SmoothingMode.HighQuality;

			// Each row draws its text at x=30, y=ySpacing and a 6x6 marker at x=10, three pixels
			// lower. Rows are 15 pixels apart, so the seven rows start at 23, 38, ..., 113, and
			// the last marker spans y 116 to 122, inside the 134-pixel-high border.
			int ySpacing = 23;
			int yPoint = ySpacing + 3;
			g.DrawString("Running", Font, Brushes.Black,30,ySpacing);
			g.FillRectangle(Brushes.LightGreen,10,yPoint,6,6);
			g.DrawRectangle(Pens.DarkGreen,10,yPoint,6,6);

			ySpacing += 15;
			yPoint = ySpacing + 3;
			g.DrawString("Created", Font, Brushes.Black,30,ySpacing);
			g.FillEllipse(Brushes.LightBlue,10,yPoint,         6,6);
			g.DrawEllipse(Pens.DarkBlue,10,yPoint,6,6);

			ySpacing += 15;
			yPoint = ySpacing + 3;
			g.DrawString("Removed", Font, Brushes.Black,30,ySpacing);
			g.FillEllipse(Brushes.Red,10,yPoint,6,6);
			g.DrawEllipse(Pens.DarkRed,10,yPoint,6,6);

			ySpacing += 15;
			yPoint = ySpacing + 3;
			g.DrawString("Reset", Font, Brushes.Black,30,ySpacing);
			g.FillEllipse(Brushes.Yellow,10,yPoint,6,6);
			g.DrawEllipse(Pens.DarkOrange,10,yPoint,6,6);

			ySpacing += 15;
			yPoint = ySpacing + 3;
			g.DrawString("Idle Activated", Font, Brushes.Black,30,ySpacing);
			g.FillEllipse(Brushes.Violet,10,yPoint,6,6);
			g.DrawEllipse(Pens.DarkViolet,10,yPoint,6,6);

			ySpacing += 15;
			yPoint = ySpacing + 3;
			g.DrawString("Idle Time Deducted", Font, Brushes.Black,30,ySpacing);
			g.FillRectangle(Brushes.DeepSkyBlue,10,yPoint,6,6);
			g.DrawRectangle(Pens.DarkBlue,10,yPoint,6,6);

			ySpacing += 15;
			yPoint = ySpacing + 3;
			g.DrawString("Idle Resumed", Font, Brushes.Black,30,ySpacing);
			g.FillEllipse(Brushes.SandyBrown,10,yPoint,6,6);
			g.DrawEllipse(Pens.Brown,10,yPoint,6,6);


			g.SmoothingMode = SmoothingMode.Default;

			base.OnPaint(e);
		}

		public void ShowFloating(Form parent)
		{
			if (Handle == IntPtr.Zero) 
				CreateControl();

			//Important: Add the control to the Controls collection of the target form
			parent.Controls.Add(this);
			
			// ParentForm is only non-null after the Add above, so these subscriptions must come
			// after it.
			ParentForm.Activated+=new EventHandler(ParentForm_Activated);
			ParentForm.Deactivate+=new EventHandler(ParentForm_Deactivate);
			ParentForm.Closing+=new CancelEventHandler(ParentForm_Closing);

			//Take it out of the parent form tree
			Win32.SetParent(Handle, IntPtr.Zero);

			Win32.ShowWindow(Handle,1);
		}

		private void frmLegend_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				BringToFront();
				_mouseDownX = e.X;
				_mouseDownY = e.Y;
				_mouseDown = true;
			}
		}

		private void frmLegend_MouseMove(object sender, MouseEventArgs e)
		{
			if(_mouseDown)
			{
				Point p = new Point();
				// Adds the cursor's offset from the grab point. e.X is relative to the control,
				// which moves along, so the grab point stays under the cursor. For example,
				// grabbed at (10,5) with the cursor now at (14,5), Location.X grows by 4.
				int x = Location.X + (e.X - _mouseDownX);
				int y = Location.Y + (e.Y - _mouseDownY);
	
				p.X = x;
				p.Y = y;
				Location = p;				
			}
		}

		private void frmLegend_MouseUp(object sender, MouseEventArgs e)
		{
			_mouseDown = false;
		}

		private void butClose_Paint(object sender, PaintEventArgs e)
		{
			int height = butClose.Height;
			int width = butClose.Width;
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;
			using (Pen pen = new Pen(Brushes.Black,2))
			{
				g.DrawLine(pen,4,4,width-5,height-5);
				g.DrawLine(pen,4,height-5,width-5,4);
			}
			g.SmoothingMode = SmoothingMode.Default;
		}

		private void butClose_Click(object sender, EventArgs e)
		{
			// The legend is disposed rather than hidden, so the instance cannot be shown again.
			Dispose();
		}
		private void ParentForm_Activated(object sender, EventArgs e)
		{
			if(!_bHidden)
			{
				this.Visible=true;
			}
		}

		private void ParentForm_Deactivate(object sender, EventArgs e)
		{
			// This hides the legend regardless of Hidden. Activated restores it only when Hidden
			// is false.
			this.Visible=false;
		}
		private void ParentForm_Closing(object sender, CancelEventArgs e)
		{
			Dispose();
		}
	}
}
