using System.Windows.Forms;
using System.Drawing;

namespace LorneRio
{
    public class Forms
    {
		/// <summary>
		/// Using the current screen of a form, move the form so it's within the desktop.
		/// </summary>
		/// <param name="form">Form.</param>
		public static void MoveFormOnToDesktop(Form form)
		{
			// Working area of the screen holding most of the form, excluding the taskbar; X and Y
			// can be negative on secondary monitors.
			Rectangle rectWorkingArea = Screen.GetWorkingArea(form);

			// Adjust to within left/right edges:
			if(form.Left < rectWorkingArea.X)
			{
				form.Left = rectWorkingArea.X + 2; // small margin
			} 
			else if(form.Left + form.Width > rectWorkingArea.X + rectWorkingArea.Width)
			{
				// Leaves a 2-pixel gap on the right, e.g. X 0, width 1920, form 400 gives Left
				// 1518.
				form.Left = rectWorkingArea.X + rectWorkingArea.Width - form.Width - 2;
			}

			// Adjust to within top/bottom edges:
			if(form.Top < rectWorkingArea.Y)
			{
				form.Top = rectWorkingArea.Y + 2; // small margin
			} 
			else if(form.Top + form.Height > rectWorkingArea.Y + rectWorkingArea.Height)
			{
				form.Top = rectWorkingArea.Y + rectWorkingArea.Height - form.Height - 2;
			}
		}
    }
}
