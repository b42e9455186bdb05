using System.Drawing;
using System.Windows.Forms;

namespace LorneRio
{
    /// <summary>
    /// A modal about box over its owner.
    /// </summary>
    public class AboutBox : Form
    {
        private PictureBox pictureBackground;
        private PictureBox pictureLogo;
        private Label labelTitle;
        private Label labelVersion;
        private Label labelCopyright;
        private Label labelNotes;
        private Label labelLicense;
        private Label labelEmail;
        private Label labelSite;
        private Label labelLicenseFile;
        private Button buttonOk;

        public AboutBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns only after the dialog closes, and the form is disposed on the way out.
        /// </summary>
        public static void Show(IWin32Window owner, Image background, Image logo, string title, string version,
            string copyright, string notes, string license, string email, string site, string licenseFile)
        {
            using (AboutBox about = new AboutBox())
            {
                about.Text = "About " + title;
                about.pictureBackground.Image = background;
                about.pictureLogo.Image = logo;
                about.labelTitle.Text = title;
                about.labelVersion.Text = version;
                about.labelCopyright.Text = copyright;
                about.labelNotes.Text = notes;
                about.labelLicense.Text = license;
                about.labelEmail.Text = email;
                about.labelSite.Text = site;
                about.labelLicenseFile.Text = licenseFile;
                // OK is both the accept and the cancel button, so Enter and Esc both close the
                // dialog.
                about.ShowDialog(owner);
            }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pictureBackground = new System.Windows.Forms.PictureBox();
            this.pictureLogo = new System.Windows.Forms.PictureBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelNotes = new System.Windows.Forms.Label();
            this.labelLicense = new System.Windows.Forms.Label();
            this.labelEmail = new System.Windows.Forms.Label();
            this.labelSite = new System.Windows.Forms.Label();
            this.labelLicenseFile = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureBackground
            // 
            this.pictureBackground.Location = new System.Drawing.Point(8, 8);
            this.pictureBackground.Name = "pictureBackground";
            this.pictureBackground.Size = new System.Drawing.Size(120, 120);
            this.pictureBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // pictureLogo
            // 
            this.pictureLogo.Location = new System.Drawing.Point(8, 136);
            this.pictureLogo.Name = "pictureLogo";
            this.pictureLogo.Size = new System.Drawing.Size(120, 60);
            this.pictureLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(136, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(296, 22);
            // 
            // labelVersion
            // 
            this.labelVersion.Location = new System.Drawing.Point(136, 32);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(296, 16);
            // 
            // labelCopyright
            // 
            this.labelCopyright.Location = new System.Drawing.Point(136, 52);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(296, 28);
            // 
            // labelNotes
            // 
            this.labelNotes.Location = new System.Drawing.Point(136, 84);
            this.labelNotes.Name = "labelNotes";
            this.labelNotes.Size = new System.Drawing.Size(296, 40);
            // 
            // labelLicense
            // 
            this.labelLicense.Location = new System.Drawing.Point(136, 128);
            this.labelLicense.Name = "labelLicense";
            this.labelLicense.Size = new System.Drawing.Size(296, 28);
            // 
            // labelEmail
            // 
            this.labelEmail.Location = new System.Drawing.Point(136, 160);
            this.labelEmail.Name = "labelEmail";
            this.labelEmail.Size = new System.Drawing.Size(296, 16);
            // 
            // labelSite
            // 
            this.labelSite.Location = new System.Drawing.Point(136, 180);
            this.labelSite.Name = "labelSite";
            this.labelSite.Size = new System.Drawing.Size(296, 16);
            // 
            // labelLicenseFile
            // 
            this.labelLicenseFile.Location = new System.Drawing.Point(136, 200);
            this.labelLicenseFile.Name = "labelLicenseFile";
            this.labelLicenseFile.Size = new System.Drawing.Size(296, 16);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(357, 224);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonOk;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(440, 255);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelLicenseFile);
            this.Controls.Add(this.labelSite);
            this.Controls.Add(this.labelEmail);
            this.Controls.Add(this.labelLicense);
            this.Controls.Add(this.labelNotes);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureLogo);
            this.Controls.Add(this.pictureBackground);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
