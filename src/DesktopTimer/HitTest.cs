/*
 * Pairs tooltip text with a rectangle, both public fields assigned by the constructor.
 */
using System.Drawing;

namespace DesktopTimer {
    public class HitTest {
        public string tooltip;
        public Rectangle rect;
        public HitTest(string hitTooltip, Rectangle hitRect) {
            tooltip = hitTooltip;
            rect = hitRect;
        }
    }
}
