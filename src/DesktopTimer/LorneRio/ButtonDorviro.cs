using System.ComponentModel;
using System.Windows.Forms;

namespace LorneRio
{
    /// <summary>
    /// A button that shows its ToolTip text as its tooltip.
    /// </summary>
    public class ButtonDorviro : Button
    {
        /// <summary>
        /// One ToolTip per button, disposed with it.
        /// </summary>
        private ToolTip toolTip = new ToolTip();
        private string _toolTip;

        [Category("Appearance"), Browsable(true), Description("Tooltip text")]
        public string ToolTip
        {
            get { return _toolTip; }
            set
            {
                _toolTip = value;
                toolTip.SetToolTip(this, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
