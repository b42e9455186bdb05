using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopTimer
{
	/// <summary>
	/// The manager: a tree of the timers under All, Active and Inactive, each with its own menu.
	/// </summary>
	public class FormManager : System.Windows.Forms.Form
	{
		private ToolStripMenuItem timersMenu;
		private FormMain main;
		private TreeNode[] roots;

		private System.Windows.Forms.TreeView treeTimers;
		private System.Windows.Forms.ImageList imageListClocks;
		private System.Windows.Forms.Button buttonAdd;
		private System.ComponentModel.IContainer components;

		public FormManager(ToolStripMenuItem timersMenu, FormMain main, TreeNode[] roots)
		{
			InitializeComponent();

			this.timersMenu = timersMenu;
			this.main = main;
			this.roots = roots;

			// one placeholder image a TimerRun.imageIndexValues
			foreach (TimerRun.imageIndexValues value in Enum.GetValues(typeof(TimerRun.imageIndexValues)))
				imageListClocks.Images.Add(new Bitmap(16, 16));

			ShowRoots();
			TimerRun.opts.OnTreeViewChanged += new EventHandler(this.opts_TreeViewChanged);
		}

		/// <summary>
		/// Shows the roots All, Active and Inactive that the View Timers options choose.
		/// </summary>
		private void ShowRoots()
		{
			treeTimers.BeginUpdate();
			// The roots are detached before they are added again, because adding a TreeNode that
			// is still in a tree throws.
			treeTimers.Nodes.Clear();
			for (int i = 0; i < roots.Length; i++)
			{
				// Options 12 to 14 choose whether roots[0] to roots[2] are shown, so a fourth root
				// would read option 15.
				if (Convert.ToBoolean(TimerRun.opts.Opt[12 + i]))
				{
					treeTimers.Nodes.Add(roots[i]);
					roots[i].Expand();
				}
			}
			treeTimers.EndUpdate();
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
			this.treeTimers = new System.Windows.Forms.TreeView();
			this.imageListClocks = new System.Windows.Forms.ImageList(this.components);
			this.buttonAdd = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// treeTimers
			// 
			this.treeTimers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeTimers.ImageIndex = 0;
			this.treeTimers.ImageList = this.imageListClocks;
			this.treeTimers.Location = new System.Drawing.Point(0, 0);
			this.treeTimers.Name = "treeTimers";
			this.treeTimers.SelectedImageIndex = 0;
			this.treeTimers.Size = new System.Drawing.Size(248, 240);
			this.treeTimers.TabIndex = 0;
			this.treeTimers.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeTimers_NodeMouseClick);
			// 
			// imageListClocks
			// 
			this.imageListClocks.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListClocks.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonAdd.Location = new System.Drawing.Point(4, 246);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(88, 23);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add Timer...";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// FormManager
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(248, 274);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.treeTimers);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FormManager";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Manager - Dorviro Desktop Timer";
			this.Activated += new System.EventHandler(this.FormManager_Activated);
			this.Deactivate += new System.EventHandler(this.FormManager_Deactivate);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormManager_FormClosed);
			this.ResumeLayout(false);
		}
		#endregion

		private void opts_TreeViewChanged(object sender, EventArgs e)
		{
			ShowRoots();
		}

		private void treeTimers_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Left clicks and the roots themselves get no menu.
			if (e.Button != MouseButtons.Right || e.Node.Parent == null)
				return;

			// a node under All stands at its own index; its copy under Active or Inactive holds that index in its Tag
			int i = e.Node.Parent == roots[0] ? e.Node.Index : (int)e.Node.Tag;
			treeTimers.SelectedNode = e.Node;
			// i picks the i-th item of the timers menu, so that menu must list the timers in the
			// same order as All.
			ToolStripDropDown menu = ((ToolStripMenuItem)timersMenu.DropDownItems[i]).DropDown;
			// shown apart from the tray menu that owns it, the menu closes itself when an item is clicked
			menu.ItemClicked -= new ToolStripItemClickedEventHandler(this.menu_ItemClicked);
			menu.ItemClicked += new ToolStripItemClickedEventHandler(this.menu_ItemClicked);
			menu.Show(treeTimers, e.Location);
		}

		private void menu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			((ToolStripDropDown)sender).Close();
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			main.AddTimer();
		}

		private void FormManager_Activated(object sender, EventArgs e)
		{
			this.Opacity = 1;
		}

		private void FormManager_Deactivate(object sender, EventArgs e)
		{
			// Option 11 is a percentage, so 80 leaves the inactive window at opacity 0.8.
			this.Opacity = Convert.ToDouble(TimerRun.opts.Opt[11]) / 100;
		}

		private void FormManager_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Unsubscribing stops the options from calling back into this closed form.
			TimerRun.opts.OnTreeViewChanged -= new EventHandler(this.opts_TreeViewChanged);
			foreach (ToolStripMenuItem item in timersMenu.DropDownItems)
				item.DropDown.ItemClicked -= new ToolStripItemClickedEventHandler(this.menu_ItemClicked);
			// hand the roots back, so that the next manager can show them
			treeTimers.Nodes.Clear();
		}
	}
}
