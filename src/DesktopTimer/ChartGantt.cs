/*
 * Draws a Gantt-style chart of timer activity on a Windows Forms user control. SetDataSet hands it
 * a DataView of event rows, and SetChart groups those rows by their Id column into one row per
 * timer, in order of first appearance, while also keeping every event in one flat list in view
 * order. Every paint, and ExportImage, runs DrawTitle, DrawXAxis, DrawYAxis and then DrawTimer.
 * That order matters: DrawYAxis marks which timer rows are visible and records each row's top Y,
 * and DrawTimer draws bars and event markers only for marked rows. Scroll bars set the pixel
 * offsets and the pixel size of one tick, and the drawing methods leave hit rectangles behind that
 * the mouse handler uses for tooltips; FindNextEvent and FindPreviousEvent step the horizontal
 * scroll through the flat event list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;

namespace DesktopTimer
{
    public class ChartGantt : UserControl
    {

        /// <summary>
        /// Specifies the grid's display style.
        /// </summary>
        /// <remarks>
        /// <list type="table">
        ///     <listheader>
        ///         <term>Gridlines</term>
        ///         <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///         <term>None</term>
        ///         <description>No grid lines will be displayed.</description>
        ///     </item>
        ///     <item>
        ///         <term>Horizontal</term>
        ///         <description>Grid lines will be displayed horizontally. </description>
        ///     </item>
        ///     <item>
        ///         <term>Vertical</term>
        ///         <description>Grid lines will be displayed vertically.</description>
        ///     </item>
        ///     <item>
        ///         <term>Both</term>
        ///         <description>Grid lines will be displayed and both vertically and horizontally.</description>
        ///     </item>
        /// </list>
        /// </remarks>
        
        private const int RefreshTitle = 0x01;
        /// <summary>
        /// Each flag value is a distinct power of two, so several can be combined in one int with
        /// bitwise OR.
        /// </summary>
        private const int RefreshXGrid = 0x02;
        private const int RefreshYGrid = 0x04;
        private const int RefreshXAxis = 0x08;
        private const int RefreshYAxis = 0x10;
        private const int RefreshTimers = 0x20;

        /// <summary>
        /// Set to true while FindNextEvent and FindPreviousEvent move the horizontal scroll bar
        /// themselves, so hScrollBar_ValueChanged keeps SelectTimer instead of resetting it to -1.
        /// </summary>
        bool bBlockHScroll;
        /// <summary>
        /// Index into OrderedTimers of the event the navigation methods last scrolled to; -1 means
        /// the view was scrolled or rescaled by hand, so FindSelectTimer must work it out again
        /// from the scroll position.
        /// </summary>
        int SelectTimer = 0;
        /// <summary>
        /// Every TimerState from the data view in row order, across all timers; FindNextEvent and
        /// FindPreviousEvent walk this list by index.
        /// </summary>
        private ArrayList OrderedTimers = new ArrayList();

        /// <summary>
        /// Index of the hit entry whose tooltip is showing, or -1 for none. It lets the mouse
        /// handler keep the current tooltip while the cursor stays on the same item. The one field
        /// is shared by both hit lists, so it is only compared against whichever list matched on
        /// that move.
        /// </summary>
        int ToolTipSelected = -1;

        /// <summary>
        /// DrawXAxis draws vertical grid lines for Both or Vertical, and DrawYAxis draws horizontal
        /// ones for Both or Horizontal.
        /// </summary>
        public enum Gridlines
        {
            /// <summary>
            /// Don't display grid lines.
            /// </summary>
            None = 0,
            /// <summary>
            /// Display horizontal grid lines.
            /// </summary>
            Horizontal = 1,
            /// <summary>
            /// Display vertical grid lines.
            /// </summary>
            Vertical = 2,
            /// <summary>
            /// Display both horizontal and vertical grid lines.
            /// </summary>
            Both = 3
        }

        /// <summary>
        /// Sets whether one x-axis tick is one minute or one hour. GetTickCount and GetTickTime
        /// convert between dates and ticks with it, and SetChart rounds the chart's start and end
        /// to whole units of it.
        /// </summary>
        public enum GridTicks
        {
            /// <summary>
            /// Ticks are minutes.
            /// </summary>
            Minutes = 0,
            /// <summary>
            /// Ticks are hours
            /// </summary>
            Hours = 1
        }



        /// <summary>
        /// Specifies the thickness for the X,Y Axis and the Grid.
        /// </summary>
        /// <remarks>
        /// <list type="table">
        ///     <listheader>
        ///         <term>Line Density</term>
        ///         <description>Value</description>
        ///     </listheader>
        ///     <item>
        ///         <term>Thin</term>
        ///         <description>0.</description>
        ///     </item>
        ///     <item>
        ///         <term>Medium</term>
        ///         <description>1.</description>
        ///     </item>
        ///     <item>
        ///         <term>Thick</term>
        ///         <description>2.</description>
        ///     </item>
        /// </list>
        /// </remarks>
        public enum LineDensity
        {
            /// <summary>
            /// Thinnest line.
            /// </summary>
            Thin = 0,
            /// <summary>
            /// Medium line.
            /// </summary>
            Medium = 1,
            /// <summary>
            /// Thickest line.
            /// </summary>
            Thick = 2

        }



        /// <summary>
        /// Specifies the line style of the grid.
        /// </summary>
        /// <remarks>
        /// <list type="table">
        ///     <listheader>
        ///         <term>GridStyles</term>
        ///         <description>Description</description>
        ///     </listheader>
        ///     <item>
        ///         <term>Solid</term>
        ///         <description>solid line</description>
        ///     </item>
        ///     <item>
        ///         <term>Dash</term>
        ///         <description>Dash line.
        /// </description>
        ///     </item>
        ///     <item>
        ///         <term>Dot</term>
        ///         <description>Dotted line.
        /// </description>
        ///     </item>
        /// </list>
        /// </remarks>
        public enum GridStyles
        {
            /// <summary>
            /// a solid line.
            /// </summary>
            Solid = 0,
            /// <summary>
            /// a dashed line.
            /// </summary>
            Dash = 1,
            /// <summary>
            /// a dotted line.
            /// </summary>
            Dot = 2
        }



        /// <summary>
        /// Hit rectangles and tooltip texts for bars and event markers, rebuilt on every DrawTimer
        /// call. The mouse handler takes the first entry that contains the cursor, so list order
        /// decides which tooltip wins where shapes overlap.
        /// </summary>
        private ArrayList HitArrayEvents = new ArrayList();
        /// <summary>
        /// Hit rectangles for the timer name labels left of the grid, rebuilt on every DrawYAxis
        /// call.
        /// </summary>
        private ArrayList HitArrayTimer = new ArrayList();

        /// <summary>
        /// One TimerHold per distinct Id, in order of first appearance. DrawYAxis fills rows from
        /// the bottom of the grid upward, so index 0 is the bottom row.
        /// </summary>
        private ArrayList timerHolds = new ArrayList();

        private Font fontTitle = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold);

        /// <summary>
        /// A single format shared by all instances; MeasureDisplayStringWidth copies it before
        /// setting character ranges, so this shared object is not changed.
        /// </summary>
        static StringFormat nameFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);

        /// <summary>
        /// Left end of the time axis, rounded down to a whole tick by SetChart. While it equals
        /// DateTime.MinValue, DrawXAxis and DrawYAxis skip their tick loops.
        /// </summary>
        private DateTime StartDate = DateTime.MinValue;
        /// <summary>
        /// Right end of the time axis, rounded up to the next whole tick by SetChart.
        /// </summary>
        private DateTime EndDate = DateTime.MinValue;

        bool _showLegend;

        /// <summary>
        /// Pixels scrolled to the right; it always takes hScrollBar.Value and is subtracted from
        /// every x position drawn for a date.
        /// </summary>
        float GraphDrawXOffset = 0f;
        /// <summary>
        /// Pixels scrolled upward through the timer rows, derived from vScrollBar by
        /// SetGraphDrawYOffset and never below 0.
        /// </summary>
        float GraphDrawYOffset = 0f;

        LineDensity axisDensity = LineDensity.Medium;

        string title;

        /// <summary>
        /// private variables
        /// </summary>
        private Gridlines gridLine = Gridlines.Both;

        //Drawing eqipment
        private int gridXTickGap = 20, gridYTickGap = 20;

        /// <summary>
        /// The plot area in client pixels. SetSize recomputes its size, and its X changes when the
        /// user drags the left edge of the grid.
        /// </summary>
        private Rectangle gridLocation = new Rectangle(70, 40, 440, 200);

        //draw tick lensgth
        private int gridTickLength = 8;
        /// <summary>
        /// The numeric value of this enum is used directly as the pen width for grid and tick lines
        /// in SetDrawingEquipment.
        /// </summary>
        private LineDensity gridDensity = LineDensity.Thin;
        private GridTicks gridTick;
        /// <summary>
        /// Gap in pixels left above and below each bar inside its row; with a row height of 20 a
        /// bar is 16 pixels tall.
        /// </summary>
        int gridBarYOffset = 2;
        /// <summary>
        /// Clamped x position of the left-edge drag guide; on mouse up it becomes the new
        /// gridLocation.X.
        /// </summary>
        int mouseX = -1;
        int mouseY = -1;

        private Pen gridPen;
        private SolidBrush gridBrush;
        private Pen axisPen;
        private SolidBrush axisBrush;
        //y axis lines
        private Pen tickPen;
        //x axis for date not time
        private Pen tickPenDay;

        /// <summary>
        /// The floating legend window, created by SetLegend when ShowLegend becomes true and
        /// disposed when it becomes false.
        /// </summary>
        private Legend fLegend;
        /// <summary>
        /// True while the cursor hovers within 2 pixels of the grid's left edge; together with
        /// mouseDown it means the user is dragging that edge.
        /// </summary>
        bool leftXMove;
        private bool mouseDown;


        private HScrollBar hScrollBar;
        private HScrollBar hScrollScale;
        private VScrollBar vScrollScale;
        private VScrollBar vScrollBar;

        private DataView dataView;
        System.Windows.Forms.ToolTip chartTip;
        private System.ComponentModel.Container components;


        /// <summary>
        /// A constructor for the Chart control
        /// </summary>
        public ChartGantt()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();
            // Double buffering keeps the full redraw that each Refresh triggers from flickering.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Pens and brushes must exist before the first paint, since every Draw method uses
            // them without a null check.
            SetDrawingEquipment();

        }

        /// <summary>
        /// Gets or Sets how and if gridline will be drawn.
        /// </summary>
        [
        Browsable(true),
        Description("Grid Line type"),
        Category("Behavior"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public Gridlines Gridline
        {
            // Setting the value repaints at once so the new grid style shows.
            get { return gridLine; }

            set
            {
                gridLine = value;
                this.Refresh();
            }

        }

        /// <summary>
        /// Gets or Sets whether the legend is shown.
        /// </summary>
        [
        Browsable(true),
        Description("Grid Line type"),
        Category("Behavior"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public bool ShowLegend
        {
            get { return _showLegend; }

            set
            {
                _showLegend = value;
                // SetLegend either opens a new floating legend or disposes the current one.
                SetLegend();
            }
        }

        /// <summary>
        /// Raised from fLegend_Disposed only when the legend window goes away while ShowLegend is
        /// still true, so a host can clear its own toggle.
        /// </summary>
        [
        Browsable(true),
        Description("Legend show changed"),
        Category("Behavior"),
        ]
        public event EventHandler OnLegendShowChanged;

        /// <summary>
        /// Gets or Sets the time frame between each tick time frame.
        /// </summary>
        /// <remarks>
        /// <list type="table">
        ///			<listheader>
        ///							<term>GridTicks</term>
        ///							<description>Description</description>
        ///			</listheader>
        ///			<item>
        ///							<term>Minutes</term>
        ///							<description>Time scalled by minutes.
        /// </description>
        ///			</item>
        ///			<item>
        ///							<term>Hours</term>
        ///							<description>Time scalled by hours.
        /// </description>
        ///			</item>
        /// </list>
        /// </remarks>        
        [
        Browsable(true),
        Description("Grid tick scale"),
        Category("Behavior"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public GridTicks GridTick
        {
            // Changing the unit calls SetChart first, because StartDate and EndDate are rounded to
            // whole ticks of the current unit and must be recomputed before the repaint.
            get { return gridTick; }

            set
            {
                gridTick = value;
                SetChart();
                this.Refresh();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the pens, brushes and fonts created in
            // code are left to the base class and finalizers.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the pens and brushes for the Grid and two axis.
        /// </summary>
        private void SetDrawingEquipment()
        {
            //set grid	

            gridBrush = new SolidBrush(Color.LightGray);
            // The enum's numeric value becomes the pen width, so Thin, Medium and Thick give
            // widths 0, 1 and 2.
            gridPen = new Pen(gridBrush, (int)gridDensity);

            //set axis
            axisBrush = new SolidBrush(Color.Black);
            // The axis pen uses axisDensity, which defaults to Medium, so axis lines are drawn one
            // step thicker than grid lines by default.
            axisPen = new Pen(axisBrush, (int)axisDensity);

            //set tick lines
            tickPen = new Pen(axisBrush, (int)gridDensity);
            // Red pen for ticks that fall exactly on midnight, where DrawXAxis shows a date label
            // instead of a time.
            tickPenDay = new Pen(Brushes.Red, (int)gridDensity);
        }

        /// <summary>
        /// Sets the Grid's and scroll bars' locations.
        /// </summary>
        private void SetSize()
        {

            // This 70-pixel length is used both for the width of the horizontal scale bar and for
            // the height of the vertical scale bar.
            int HScrollScaleWidth = 70;
            int axisLinesLength = 5;
            int paddingBottom = 50;

            // With the designer's sizes (536 by 392 control, 16-pixel-wide vertical bar,
            // 17-pixel-high horizontal bar), X 70, Y 40 and tick length 8, the grid becomes 536 −
            // (70 + 16 + 5) = 445 wide and 392 − (40 + 17 + 50 + 8) = 277 high.
            gridLocation.Size = new Size(
                this.Width - (gridLocation.X + vScrollBar.Width + axisLinesLength),
                this.Height - (gridLocation.Y + hScrollBar.Height + paddingBottom + gridTickLength)
                );

            hScrollBar.Left = gridLocation.Left;
            // The horizontal bar sits below the tick marks and a 50-pixel band that holds the time
            // labels.
            hScrollBar.Top = gridLocation.Top + gridLocation.Height + gridTickLength + paddingBottom;
            hScrollBar.Width = gridLocation.Width - HScrollScaleWidth;
            hScrollScale.Left = hScrollBar.Left + hScrollBar.Width;
            hScrollScale.Width = HScrollScaleWidth;
            hScrollScale.Top = hScrollBar.Top;
            // Writing the current tick width back keeps the scale bar in step with gridXTickGap,
            // which otherwise only changes through this bar's own event.
            hScrollScale.Value = gridXTickGap;

            vScrollBar.Left = gridLocation.Left + gridLocation.Width + axisLinesLength;
            vScrollBar.Top = gridLocation.Top;
            // The vertical scroll bar gives up its bottom 70 pixels to the row-height scale bar
            // placed directly beneath it.
            vScrollBar.Height = gridLocation.Height - HScrollScaleWidth;
            vScrollScale.Left = vScrollBar.Left;
            vScrollScale.Height = HScrollScaleWidth;
            vScrollScale.Top = vScrollBar.Top + vScrollBar.Height;
            // Writing the current row height back keeps the vertical scale bar in step with
            // gridYTickGap.
            vScrollScale.Value = gridYTickGap;
        }

        /// <summary>
        /// SetSize runs before the base call so the grid and scroll bars are laid out before any
        /// Resize handlers see the control, and Invalidate then forces a full repaint at the new
        /// size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            //Sets the size of the canvas
            SetSize();

            //Sends the OnResize event to the control
            base.OnResize(e);

            //Invalidates the axis before re-drawing them
            this.Invalidate();
        }

        /// <summary>
        /// Draw order matters: DrawYAxis marks visible rows and their top Y before DrawTimer uses
        /// them, and the drag guide is painted last so it lies over everything.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            DrawTitle(e.Graphics, gridLocation);
            // Pixel units make Graphics coordinates match gridLocation and the scroll offsets,
            // which are all in pixels.
            e.Graphics.PageUnit = GraphicsUnit.Pixel;

            DrawXAxis(e.Graphics, gridLocation);
            DrawYAxis(e.Graphics, gridLocation);

            DrawTimer(e.Graphics, gridLocation);

            // While the left edge is being dragged, a 2-pixel-wide vertical guide is drawn at
            // mouseX across the whole control height.
            if (mouseDown && leftXMove)
            {
                e.Graphics.FillRectangle(
                    SystemBrushes.HotTrack, mouseX, 0, 2, Height
                );
            }


        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //Sends the paintbackground event to the control
            base.OnPaintBackground(e);
        }

        private void DrawTitle(Graphics g, Rectangle location)
        {

            // The title is centred over the grid using its measured width; a null title measures
            // as 2, since MeasureDisplayStringWidth returns 2 for null or empty text.
            int titleWidth = MeasureDisplayStringWidth(g, title, fontTitle, nameFormat);

            SizeF titleHeight = g.MeasureString(title, fontTitle);

            // The title sits 1⅔ title heights above the grid: for a grid top of 40 and a text
            // height of 18 the title's top is at 40 − 18 − 12 = 10.
            PointF p = new PointF(
                location.X + (location.Width - titleWidth) / 2,
                location.Y - titleHeight.Height - titleHeight.Height / 1.5f
                );

            g.DrawString(title, fontTitle, Brushes.Black, p);
        }

        private void DrawTimer(Graphics g, Rectangle location)
        {

            // Bars and markers are recorded again on each call, so the hit list always matches the
            // last drawing.
            HitArrayEvents.Clear();

            // The clip starts just right of the axis line and stops just above the bottom axis, so
            // bars scrolled partly out of view do not paint over the axes. With Medium density
            // (1), X moves right by 1 and the height loses 1; the width stays unchanged because 1
            // / 2 is 0 in integer maths.
            RectangleF gRect = new
                    Rectangle(
                         location.X + (int)axisDensity,
                         location.Y,
                         location.Width - (int)axisDensity / 2,
                         location.Height - (int)axisDensity);

            g.SetClip(gRect);

            // Each timer is scanned twice: the first pass draws run bars and idle-deducted bars,
            // and the second draws the event markers over them.
            foreach (TimerHold timerHold in timerHolds)
            {

                // startTime holds the open run's start, endTime the time of the last stop, and
                // deducted the elapsed value recorded at that stop; these carry from one state to
                // the next within a timer.
                bool timerStarted = false;
                DateTime startTime = new DateTime();
                DateTime endTime = new DateTime();
                TimeSpan deducted = TimeSpan.Zero;

                foreach (TimerState ts in timerHold.states)
                {
                    // Rows that DrawYAxis did not mark as visible on this pass are skipped.
                    if (!timerHold.drawY) { break; }

                    if (ts.State == "Started")
                    {

                        startTime = ts.dt;

                        // A start whose pixel x, which is ticks × tick width + grid X − scroll
                        // offset, lies past the grid's right edge ends this pass over the timer's
                        // states, before timerStarted is set for it.
                        if (location.X + location.Width < GetTickCount(StartDate, startTime) * gridXTickGap + location.X - GraphDrawXOffset)
                        {
                            break;
                        }

                        timerStarted = true;
                    }
                    else if (ts.State == "Idle Time Deducted")
                    {
                        // The idle row's elapsed value minus the elapsed value at the last stop
                        // becomes an offset from the stop time. For example, a stop at 10:30 with
                        // 30 minutes recorded, followed by an idle row with 20 minutes, gives −10
                        // minutes, so the deducted bar spans 10:20 to 10:30.
                        TimeSpan elapsedDeducted = ts.ts - deducted;
                        DateTime endTimeDeducted = endTime + elapsedDeducted;
                        DrawBarDeducted(g, endTimeDeducted, endTime, timerHold.top);
                    }
                    else if (ts.State == "Stopped" && timerStarted != false)
                    {
                        timerStarted = false;
                        endTime = ts.dt;
                        deducted = ts.ts;
                        DrawBar(g, startTime, endTime, timerHold.top);
                    }
                    else if (ts.State == "Removed")
                    {
                        if (timerStarted)
                        {
                            timerStarted = false;
                            endTime = ts.dt;
                            deducted = ts.ts;
                            DrawBar(g, startTime, endTime, timerHold.top);
                        }
                    }
                }

                // The second pass draws markers after all bars, so markers are painted on top.
                foreach (TimerState ts in timerHold.states)
                {
                    if (!timerHold.drawY) { break; }

                    // A run still open after the first pass is drawn up to the current time, and
                    // this happens in the first iteration of this loop, before any marker.
                    if (timerStarted)
                    {
                        endTime = DateTime.Now;
                        DrawBar(g, startTime, endTime, timerHold.top);
                        timerStarted = false; // once, under the events' marks
                    }

                    // State names map to the marker codes DrawCreated uses: Created −1, Reset 0,
                    // Removed 1, Idle Activated 2, Idle Resumed 3; other states get no marker.
                    if (ts.State == "Created")
                    {
                        DrawCreated(g, ts.dt, timerHold.top, -1);
                    }
                    else if (ts.State == "Removed")
                    {
                        DrawCreated(g, ts.dt, timerHold.top, 1);
                    }
                    else if (ts.State == "Reset")
                    {
                        DrawCreated(g, ts.dt, timerHold.top, 0);
                    }
                    else if (ts.State == "Idle Activated")
                    {
                        DrawCreated(g, ts.dt, timerHold.top, 2);
                    }
                    else if (ts.State == "Idle Resumed")
                    {
                        DrawCreated(g, ts.dt, timerHold.top, 3);
                    }
                }

                // Clearing the mark means the row is drawn again only after the next DrawYAxis
                // call marks it.
                timerHold.drawY = false;
            }
            // Removing the clip lets OnPaint draw the drag guide over the full control height.
            g.ResetClip();
        }


        /// <summary>
        /// Draws a 6 by 6 circle centred on the event time and vertically centred in the row, and
        /// records a hit entry for it. The circle is shifted 3 pixels left and up so its centre,
        /// not its corner, sits at the computed point.
        /// </summary>
        private void DrawCreated(Graphics g, DateTime DateBegin, float posY, int type)
        {
            string label = string.Empty;

            double x = GetTickCount(StartDate, DateBegin) * gridXTickGap + gridLocation.X + (int)axisDensity / 2f;
            // The row spans top to top + row height, so top + height / 2 − 3 centres the circle;
            // with a row height of 20 and a top of 100 the circle starts at y 107.
            posY = posY + (gridYTickGap / 2) - 3;
            x += -GraphDrawXOffset - 3;

            // Markers whose right edge, x + 6, falls at or left of the grid's left edge are not
            // drawn and get no hit entry.
            if (gridLocation.X < (x + 3 + 3))
            {
                Brush brush = null;
                Pen pen = null;

                if (type == -1)
                {
                    label = "Created";
                    brush = Brushes.LightBlue;
                    pen = Pens.DarkBlue;
                }
                else if (type == 0)
                {
                    label = "Reset";
                    brush = Brushes.Yellow;
                    pen = Pens.DarkOrange;
                }
                else if (type == 1)
                {
                    label = "Removed";
                    brush = Brushes.Red;
                    pen = Pens.DarkRed;
                }
                else if (type == 2)
                {
                    label = "Idle Activated";
                    brush = Brushes.Violet;
                    pen = Pens.DarkViolet;
                }
                else if (type == 3)
                {
                    label = "Idle Resumed";
                    brush = Brushes.SandyBrown;
                    pen = Pens.Brown;
                }

                g.SmoothingMode = SmoothingMode.HighQuality;

                g.FillEllipse(brush, (float)x, posY, 6, 6);
                g.DrawEllipse(pen, (float)x, posY, 6, 6);

                Rectangle r = new Rectangle(
                    (int)Math.Floor(x),
                    (int)Math.Floor(posY),
                    6, 6
                    );

                // The tooltip names the event and gives its date and time in the current culture's
                // short date and long time formats.
                HitTest h = new HitTest(
                    label + ": " + DateBegin.ToShortDateString() + " " + DateBegin.ToLongTimeString(),
                r);

                // With entries already present, the marker is placed one slot before the current
                // last entry rather than appended.
                if (HitArrayEvents.Count > 0)
                {
                    HitArrayEvents.Insert(HitArrayEvents.Count - 1, h);
                }
                else
                {
                    HitArrayEvents.Add(h);
                }
                g.SmoothingMode = SmoothingMode.Default;
            }
        }

        /// <summary>
        /// Fills a green bar between two times on a row and appends a hit entry whose tooltip gives
        /// both times.
        /// </summary>
        private void DrawBar(Graphics g, DateTime DateBegin, DateTime DateEnd, float posY)
        {
            // For StartDate 9:00, minute ticks, tick width 20, grid X 70, Medium density and no
            // scroll, a start at 9:15 gives 15 × 20 + 70 + 0.5 = 370.5.
            double x1 = GetTickCount(StartDate, DateBegin) * gridXTickGap + gridLocation.X + (int)axisDensity / 2f;
            double x2 = GetTickCount(StartDate, DateEnd) * gridXTickGap + gridLocation.X + (int)axisDensity / 2f;
            // The bar is inset by gridBarYOffset from the row's top and bottom lines.
            float y1 = posY + gridBarYOffset;
            float y2 = posY + gridYTickGap - gridBarYOffset;

            x1 += -GraphDrawXOffset;
            x2 += -GraphDrawXOffset;

            g.FillRectangle(Brushes.LightGreen, (float)x1, y1, (float)x2 - (float)x1, y2 - y1);
            g.DrawRectangle(Pens.DarkGreen, (float)x1, y1, (float)x2 - (float)x1, y2 - y1);

            // The hit rectangle is rounded outward: origin down with Floor, size up with Ceiling,
            // so it covers the whole drawn bar.
            Rectangle r = new Rectangle(
                (int)Math.Floor(x1),
                (int)Math.Floor(y1),
                (int)Math.Ceiling(x2 - x1),
                (int)Math.Ceiling(y2 - y1)
                );

            HitTest h = new HitTest(
                "Running:" + Environment.NewLine +
                "From: " + DateBegin.ToShortDateString() + " " + DateBegin.ToLongTimeString() + Environment.NewLine +
                "To:     " + DateEnd.ToShortDateString() + " " + DateEnd.ToLongTimeString(),
            r);

            HitArrayEvents.Add(h);
        }

        /// <summary>
        /// Uses the same geometry as DrawBar but in blue, for idle time taken off a run; the blue
        /// bar is drawn from DateBegin to DateEnd as given by DrawTimer.
        /// </summary>
        private void DrawBarDeducted(Graphics g, DateTime DateBegin, DateTime DateEnd, float posY)
        {
            double x1 = GetTickCount(StartDate, DateBegin) * gridXTickGap + gridLocation.X + (int)axisDensity / 2f;
            double x2 = GetTickCount(StartDate, DateEnd) * gridXTickGap + gridLocation.X + (int)axisDensity / 2f;
            float y1 = posY + gridBarYOffset;
            float y2 = posY + gridYTickGap - gridBarYOffset;

            x1 += -GraphDrawXOffset;
            x2 += -GraphDrawXOffset;

            g.FillRectangle(Brushes.DeepSkyBlue, (float)x1, y1, (float)x2 - (float)x1, y2 - y1);
            g.DrawRectangle(Pens.DarkBlue, (float)x1, y1, (float)x2 - (float)x1, y2 - y1);

            Rectangle r = new Rectangle(
                (int)Math.Floor(x1),
                (int)Math.Floor(y1),
                (int)Math.Ceiling(x2 - x1),
                (int)Math.Ceiling(y2 - y1)
                );

            HitTest h = new HitTest(
                "Idle Time Deducted:" + Environment.NewLine +
                "From: " + DateEnd.ToShortDateString() + " " + DateEnd.ToLongTimeString() + Environment.NewLine +
                "To:     " + DateBegin.ToShortDateString() + " " + DateBegin.ToLongTimeString(),
            r);

            // When the hit list is still empty, no hit entry is recorded for this bar, so it shows
            // no tooltip.
            if (HitArrayEvents.Count > 0)
            {
                //Insert this behind the blue bar
                HitArrayEvents.Insert(HitArrayEvents.Count - 1, h);
            }
        }


        /// <summary>
        /// Calculates and draws the x axis and ticks.
        /// </summary>
        private void DrawXAxis(Graphics g, Rectangle location)
        {
            // In the designer there is no data to lay out, so the axis is not drawn at all.
            if (this.DesignMode)
            {
                return;
            }

            PointF tickXScalePoint = new PointF(location.X, location.Y);
            PointF t2XScalePoint = new PointF(location.X, location.Y);
            PointF t3XScalePoint = new PointF(location.X, location.Y);
            PointF xGridPoint1 = new PointF(location.X, location.Y);
            PointF xGridPoint2 = new PointF(location.X, location.Y);

            // Number of ticks across the whole time range, possibly fractional; 9:00 to 10:30
            // gives 90 in minute mode or 1.5 in hour mode.
            double tickCount = GetTickCount(StartDate, EndDate);

            // How far the full timeline overflows the visible grid. For 120 ticks of 20 pixels and
            // a 445-pixel grid this is 2400 − 445 = 1955, and the scroll maximum becomes 1955 +
            // 100 = 2055. The scroll bar's reachable value is Maximum − LargeChange + 1 = 1956,
            // just past the overflow.
            int totalGridWidth = ((int)Math.Ceiling(tickCount) * gridXTickGap) - location.Width;
            hScrollBar.LargeChange = gridXTickGap * 5;
            hScrollBar.SmallChange = gridXTickGap;
            if (totalGridWidth > 0)
            {

                hScrollBar.Maximum = totalGridWidth + (gridXTickGap * 5);
                hScrollBar.Enabled = true;

            }
            else
            {
                // When everything fits, the bar is disabled and reset to 0; the ValueChanged event
                // then sets the horizontal offset back to 0.
                hScrollBar.Enabled = false;
                hScrollBar.Value = 0;
            }

            // Quarter of the axis width nudges lines to the axis's centre; Medium gives 0.25
            // pixels.
            float axisDensityLength = (int)axisDensity / 4f;

            //SHOWS X at min

            SetOffset(ref tickXScalePoint, axisDensityLength, location.Height);
            SetOffset(ref t2XScalePoint, location.Width + axisDensityLength, location.Height);
            //To move bottom of line below min
            SetOffset(ref t3XScalePoint, axisDensityLength, location.Height + gridTickLength);

            g.DrawLine(axisPen, tickXScalePoint, t2XScalePoint);


            long i = 0;
            // Splits the scroll offset into c whole ticks scrolled past and i leftover pixels; an
            // offset of 130 with a 20-pixel tick gives c 6 and i 10.
            long c = Math.DivRem((long)GraphDrawXOffset, gridXTickGap, out i);

            // The tick at the origin is drawn only when the view is not scrolled at all.
            if (c == 0 && i == 0)
            {
                g.DrawLine(axisPen, tickXScalePoint, t3XScalePoint);
            }

            // Distance from the left edge to the first visible tick: 20 − 10 = 10 in the example
            // above. With no remainder it is a full tick, since the origin tick is handled
            // separately.
            float n = -i + gridXTickGap;

            //To move grid x line below
            SetOffset(ref xGridPoint1, axisDensityLength + n, 0);
            // Grid lines run from the grid's top (y offset 0) down to its bottom edge.
            SetOffset(ref xGridPoint2, axisDensityLength + n, location.Height);

            SetOffset(ref tickXScalePoint, n, 0);
            SetOffset(ref t3XScalePoint, n, 0);

            bool loop = true;

            if (StartDate == DateTime.MinValue)
            {
                loop = false;
            }

            int a = 1;
            float lastTextEnd = 0;
            // The current culture's short time for midnight; any tick whose label equals it falls
            // on midnight and is drawn in red with a date instead of a time.
            string midnightText = DateTime.Today.ToShortTimeString();

            while (loop)
            {
                if (gridLine == Gridlines.Both || gridLine == Gridlines.Vertical)
                {
                    g.DrawLine(gridPen, xGridPoint1, xGridPoint2);
                }

                SetOffset(ref xGridPoint1, gridXTickGap, 0);
                SetOffset(ref xGridPoint2, gridXTickGap, 0);

                // Label for the visible tick a, counted after the c ticks scrolled past: with c 6
                // and a 1 the tick is StartDate + 7 units, which sits at 7 × 20 − 130 = 10 pixels,
                // matching n.
                string timeText = GetTickTime((int)c + a).ToShortTimeString();
                // The culture's short date pattern with a two-digit year keeps midnight labels
                // narrow.
                string dateText = GetTickTime((int)c + a).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern.Replace("yyyy", "yy"));

                if (timeText == midnightText)
                {
                    g.DrawLine(tickPenDay, tickXScalePoint, t3XScalePoint);
                }
                else
                {
                    g.DrawLine(tickPen, tickXScalePoint, t3XScalePoint);
                }

                int strWidth = 0;
                PointF strPoint = PointF.Empty;

                if (timeText == midnightText)
                {
                    strWidth = MeasureDisplayStringWidth(g, dateText, this.Font, nameFormat);
                }
                else
                {
                    strWidth = MeasureDisplayStringWidth(g, timeText, this.Font, nameFormat);
                }

                strPoint = new PointF(t3XScalePoint.X - (strWidth / 2), t3XScalePoint.Y + 4);

                // A label is drawn only when it starts at or after the end of the last drawn
                // label, so crowded labels are skipped rather than overlapped.
                if (lastTextEnd <= strPoint.X)
                {
                    if (timeText == midnightText)
                    {
                        g.DrawString(dateText, this.Font, Brushes.Red, strPoint);
                    }
                    else
                    {
                        g.DrawString(timeText, this.Font, Brushes.Black, strPoint);
                    }

                    lastTextEnd = strPoint.X + strWidth;
                }

                SetOffset(ref tickXScalePoint, gridXTickGap, 0);
                SetOffset(ref t3XScalePoint, gridXTickGap, 0);

                // The loop ends once the next tick would pass the grid's right edge or once every
                // tick up to the end of the range has been drawn.
                n += gridXTickGap;
                if (n > location.Width)
                {
                    break;
                }
                if (a >= tickCount)
                {
                    return;
                }

                a++;
            }
        }



        /// <summary>
        /// Calculates and draws the y axis and ticks
        /// </summary>
        private void DrawYAxis(Graphics g, Rectangle location)
        {
            if (this.DesignMode)
            {
                return;
            }


            // Name labels are recorded again on each call, so the hit list always matches the last
            // drawing.
            HitArrayTimer.Clear();

            PointF yGridPoint1 = new PointF(location.X, location.Y);
            PointF yGridPoint2 = new PointF(location.X, location.Y);

            //SHOWS X at min
            SetOffset(ref yGridPoint1, (int)axisDensity / 4f, location.Height - (int)axisDensity / 2f);
            // The first horizontal grid line is the bottom edge of the grid; later ones step
            // upward.
            SetOffset(ref yGridPoint2, location.Width + ((int)axisDensity / 4f), location.Height - (int)axisDensity / 2f);

            //Draws the line next to the tick line
            PointF a = new PointF(location.X, location.Y);
            // p starts at the bottom of the axis, and later marks the Y of each row line as the
            // loop steps upward.
            PointF p = new PointF(location.X, location.Y);


            SetOffset(ref a, (int)axisDensity / 4f, 0);
            SetOffset(ref p, (int)axisDensity / 4f, location.Height);

            g.DrawLine(axisPen, a, p);

            //Draw the back line
            PointF tickYScalePoint = new PointF(p.X - gridTickLength, p.Y);

            long i = 0;
            // Splits the vertical offset into c whole rows scrolled past and i leftover pixels, in
            // the same way as DrawXAxis does horizontally.
            long c = Math.DivRem((long)GraphDrawYOffset, gridYTickGap, out i);

            if (c == 0 && i == 0)
            {
                g.DrawLine(axisPen, p, tickYScalePoint);
            }

            // Distance up from the bottom to the first visible row line; the bottom row then
            // occupies the band from that line down.
            float n = -i + gridYTickGap;

            SetOffset(ref p, 0, -(int)axisDensity / 2f - n);
            SetOffset(ref tickYScalePoint, 0, -(int)axisDensity / 2f - n);

            // Overflow of all rows over the grid height; 30 timers of 20 pixels in a 277-pixel
            // grid overflow by 323.
            int totalGridWidth = timerHolds.Count * gridYTickGap - location.Height;
            vScrollBar.LargeChange = gridYTickGap;
            if (totalGridWidth > 0)
            {
                // The bar runs from a negative minimum up to 0. With overflow 323 the minimum is
                // −413, and SetGraphDrawYOffset turns a value of −413 into (0 + 413) − 90 = 323,
                // exactly the overflow. A value near 0 gives a negative offset, which is clamped
                // to 0.
                vScrollBar.Maximum = 0;
                vScrollBar.Minimum = -(totalGridWidth + 90);
                vScrollBar.Enabled = true;
            }
            else
            {
                vScrollBar.Enabled = false;
                vScrollBar.Value = 0;
            }

            SetOffset(ref yGridPoint1, 0, -n);
            SetOffset(ref yGridPoint2, 0, -n);

            // The first row drawn at the bottom is the timer at index c, since c rows have been
            // scrolled past.
            int iTimer = (int)c;

            bool loop = true;

            // Compares only the date part, so the loop is skipped whenever StartDate falls on the
            // same day as DateTime.MinValue.
            if (StartDate.ToShortDateString() == DateTime.MinValue.ToShortDateString()) { loop = false; }

            while (loop)
            {
                if (gridLine == Gridlines.Both || gridLine == Gridlines.Horizontal)
                {
                    g.DrawLine(gridPen, yGridPoint1, yGridPoint2);
                }

                SetOffset(ref yGridPoint1, 0, -gridYTickGap);
                SetOffset(ref yGridPoint2, 0, -gridYTickGap);

                TimerHold timerHold = (TimerHold)timerHolds[iTimer];
                // Marks the row for DrawTimer, which clears the mark again once it has drawn it.
                timerHold.drawY = true;

                SizeF textHeight = g.MeasureString(timerHold.timerName, this.Font);
                int strWidth = MeasureDisplayStringWidth(g, timerHold.timerName, this.Font, nameFormat);

                g.DrawLine(tickPen, tickYScalePoint, p);

                PointF strPoint = new PointF(tickYScalePoint.X, tickYScalePoint.Y);

                // The label ends at the tick's left end and is centred vertically in the row below
                // the line, which is the band the row's top value describes.
                SetOffset(ref strPoint, -strWidth, (gridYTickGap - textHeight.Height) / 2);

                // Only labels whose bottom stays above the grid's bottom edge are drawn and
                // recorded for hit testing.
                if (strPoint.Y + textHeight.Height < location.Y + location.Height)
                {
                    // The label fits when its width is less than the free space left of the tick.
                    if (tickYScalePoint.X > strWidth)
                    {
                        g.DrawString(timerHold.timerName, this.Font, Brushes.Black, strPoint);
                    }
                    else
                    {
                        // Too long: letters are added one at a time while the text plus an
                        // ellipsis still fits, and at the first letter that no longer fits, the
                        // shortened text plus the ellipsis is drawn flush with x 1.
                        string candidate = string.Empty;
                        string shortened = string.Empty;

                        foreach (char letter in timerHold.timerName)
                        {
                            candidate = shortened + letter + "...";

                            textHeight = g.MeasureString(candidate, this.Font);
                            strWidth = MeasureDisplayStringWidth(g, candidate, this.Font, nameFormat);

                            if (tickYScalePoint.X > strWidth)
                            {
                                shortened = shortened + letter;
                            }
                            else
                            {
                                shortened = shortened + "...";

                                textHeight = g.MeasureString(shortened, this.Font);
                                strWidth = MeasureDisplayStringWidth(g, shortened, this.Font, nameFormat);

                                strPoint = new PointF(1, tickYScalePoint.Y);

                                SetOffset(ref strPoint, 0, (gridYTickGap - textHeight.Height) / 2);

                                g.DrawString(shortened, this.Font, Brushes.Black, strPoint);

                                break;
                            }
                        }
                    }

                    // The hit rectangle uses the last measured point and width, so a shortened
                    // label gets the shortened size while its tooltip still shows the full name.
                    Rectangle r = new Rectangle(
                        (int)Math.Floor(strPoint.X),
                        (int)Math.Floor(strPoint.Y),
                        strWidth,
                        (int)Math.Ceiling(textHeight.Height)
                    );

                    HitTest h = new HitTest(timerHold.timerName, r);
                    HitArrayTimer.Add(h);

                }

                // The row's top line Y, which DrawTimer uses to place bars and markers.
                timerHold.top = tickYScalePoint.Y;

                SetOffset(ref tickYScalePoint, 0, -gridYTickGap);
                SetOffset(ref p, 0, -gridYTickGap);

                n += gridYTickGap;

                // Stops after the last timer or once past the top. When stopping for height, the
                // next timer is also marked and given a top, so a row only partly visible at the
                // top still gets its bars, cut off by DrawTimer's clip.
                if (n > location.Height || iTimer == timerHolds.Count - 1)
                {
                    if (iTimer != timerHolds.Count - 1)
                    {
                        timerHold = (TimerHold)timerHolds[iTimer + 1];
                        timerHold.top = tickYScalePoint.Y;
                        timerHold.drawY = true;
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
                iTimer++;
            }
        }

        private DateTime GetTickTime(int ticks)
        {
            // Turns a tick index into a date: index 7 in minute mode gives StartDate + 7 minutes,
            // in hour mode StartDate + 7 hours.
            TimeSpan gridTickStep = TimeSpan.Zero;

            if (gridTick == GridTicks.Minutes)
            {
                gridTickStep = new TimeSpan(0, 0, ticks, 0, 0);
            }
            else if (gridTick == GridTicks.Hours)
            {
                gridTickStep = new TimeSpan(0, ticks, 0, 0, 0);
            }

            return StartDate + gridTickStep;
        }

        /// <summary>
        /// Static method that simplifies the offseting of PointF
        /// </summary>
        private static void SetOffset(ref PointF pf, float x, float y)
        {
            // PointF is a struct, so it is passed by ref and changed in place rather than
            // returned.
            pf.X += x;
            pf.Y += y;
        }

        /// <summary>
        /// Method that returns the number of ticks desired between two values
        /// </summary>
        private double GetTickCount(DateTime dStart, DateTime dEnd)
        {
            // Returns the span in fractional minutes or hours according to gridTick; an end before
            // the start gives a negative count.
            TimeSpan ts = dEnd - dStart;
            double a = 0;

            switch (gridTick)
            {
                case GridTicks.Minutes:
                    a = ts.TotalMinutes;
                    break;
                case GridTicks.Hours:
                    a = ts.TotalHours;
                    break;
            }
            return a;
        }

        //prints to same settings as current screen
        public void ExportImage(string path, ImageFormat imageFormat)
        {
            // Sizes a bitmap to hold every timer row and the whole time range, with the grid at
            // least 400 pixels wide, margins of gridLocation.X on both sides and 100 extra pixels
            // in height for the title and labels.
            int minGridWidth = 400;
            int gridHeight = timerHolds.Count * gridYTickGap;
            int gridWidth = (int)GetTickCount(StartDate, EndDate) * gridXTickGap;
            if (gridWidth < minGridWidth)
            {
                gridWidth = minGridWidth;
            }

            Rectangle location = new Rectangle(gridLocation.X, gridLocation.Y, gridWidth, gridHeight);

            Bitmap temp = new System.Drawing.Bitmap(location.Width + gridLocation.X * 2, location.Height + 100);

            Graphics g = System.Drawing.Graphics.FromImage(temp);
            g.Clear(System.Drawing.Color.White);

            // The same drawing methods as OnPaint are reused, so they also set the scroll bar
            // ranges from this rectangle and rebuild both hit lists.
            DrawTitle(g, location);
            g.PageUnit = GraphicsUnit.Pixel;

            DrawXAxis(g, location);
            DrawYAxis(g, location);

            DrawTimer(g, location);

            FileStream fs = new FileStream(path, FileMode.Create);
            try
            {
                // The finally block closes the file and disposes the graphics and bitmap even when
                // saving throws.
                temp.Save(fs, imageFormat);
            }
            finally
            {
                fs.Close();
                g.Dispose();
                temp.Dispose();
            }
        }

        public void SetDataSet(DataView dv)
        {
            // The view is kept, and its ListChanged event and its table's RowChanged event both
            // rebuild and repaint the chart; Clean removes both handlers.
            dataView = dv;
            dataView.ListChanged += new ListChangedEventHandler(dataView_ListChanged);
            dataView.Table.RowChanged += new System.Data.DataRowChangeEventHandler(Table_RowChanged);
            SetChart();
        }

        private void dataView_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Any change to the view rebuilds all timer rows before the repaint.
            SetChart();
            Refresh();
        }

        private void SetChart()
        {

            // Without a data view there is nothing to rebuild, and the previous rows stay as they
            // are.
            if (dataView == null)
            { return; }

            // Both lists are rebuilt from scratch on every call.
            timerHolds.Clear();
            OrderedTimers.Clear();

            DateTime startTime = new DateTime();
            DateTime endTime = new DateTime();


            if (dataView.Count > 0)
            {
                // Only the first and last rows set the time range, read from column 1, so the rows
                // in between are taken to lie in time order.
                startTime = (DateTime)dataView[0][1];
                endTime = (DateTime)dataView[dataView.Count - 1][1];

                TimeSpan startTimeAdj, endTimeAdj, startTimeAdjH, endTimeAdjH;
                if (gridTick == GridTicks.Minutes)
                {
                    // Minute mode rounds the start down and the end up to whole minutes:
                    // 09:14:37.250 becomes 09:14:00, and 10:02:15 becomes 10:03:00, because the
                    // end adjustment of −1 minute plus seconds is subtracted.
                    startTimeAdj = new TimeSpan(0, 0, 0, startTime.Second, startTime.Millisecond);
                    StartDate = startTime - startTimeAdj;
                    endTimeAdj = new TimeSpan(0, 0, -1, endTime.Second, endTime.Millisecond);
                    EndDate = endTime - endTimeAdj;
                }
                else if (gridTick == GridTicks.Hours)
                {
                    // Hour mode does the same with whole hours: 09:14:37 becomes 09:00 and
                    // 10:02:15 becomes 11:00.
                    startTimeAdjH = new TimeSpan(0, 0, startTime.Minute, startTime.Second, startTime.Millisecond);
                    StartDate = startTime - startTimeAdjH;
                    endTimeAdjH = new TimeSpan(0, -1, endTime.Minute, endTime.Second, endTime.Millisecond);
                    EndDate = endTime - endTimeAdjH;
                }

                ArrayList indexMgr = new ArrayList();
                TimerHold timerHold = null;

                for (int i = 0; i < dataView.Count; i++)
                {
                    // Each row is read by column name: Id groups rows into timers, Date gives the
                    // event time, Event its state name, and Elapsed the timer's running total.
                    Guid id = (Guid)dataView[i]["Id"];
                    DateTime dt = (DateTime)dataView[i]["Date"];
                    string name = string.Empty;
                    // A missing name leaves an empty string for the row label.
                    if (dataView[i]["Name"] != DBNull.Value)
                        name = (string)dataView[i]["Name"];
                    string evt = (string)dataView[i]["Event"];

                    // Elapsed must split on ':' into at least four integers, used as days, hours,
                    // minutes and seconds; "0:1:30:5" gives 1 h 30 min 5 s. Fewer parts throw
                    // IndexOutOfRangeException, and text that is not a number throws
                    // FormatException.
                    string[] elapsedParts = dataView[i]["Elapsed"].ToString().Split(':');
                    TimeSpan ts = new TimeSpan(
                        int.Parse(elapsedParts[0], System.Globalization.CultureInfo.CurrentCulture),
                        int.Parse(elapsedParts[1], System.Globalization.CultureInfo.CurrentCulture),
                        int.Parse(elapsedParts[2], System.Globalization.CultureInfo.CurrentCulture),
                        int.Parse(elapsedParts[3], System.Globalization.CultureInfo.CurrentCulture),
                        0);

                    // indexMgr holds the Ids in the same order as timerHolds, so an Id's position
                    // in it is also its timer's position. IndexOf compares boxed Guids by value.
                    int index = indexMgr.IndexOf(id);

                    if (index == -1)
                    {
                        index = indexMgr.Add(id);
                        timerHold = new TimerHold(id, name);
                        timerHolds.Add(timerHold);
                    }
                    else
                    {
                        timerHold = (TimerHold)timerHolds[index];
                    }

                    TimerState timerState = new TimerState(evt, dt, ts);
                    timerHold.states.Add(timerState);

                    // Events go into the flat list in view order, whichever timer they belong to.
                    OrderedTimers.Add(timerState);
                }
                title = StartDate.ToLongDateString() + ", " 
                    + StartDate.ToShortTimeString() 
                    + " - " + EndDate.ToLongDateString() 
                    + ", " + EndDate.ToShortTimeString();

            }
            else
            {
                // With no rows, both bounds stay at the default DateTime, which equals
                // DateTime.MinValue, so the axis loops draw no ticks.
                title = "No available data";
                StartDate = startTime;
                EndDate = endTime;
            }

            //now that the chart is setup
            //scroll to the beginning.
            hScrollBar.Value = 0;
            // Set after the scroll reset, because that reset can raise ValueChanged, which would
            // set SelectTimer to -1.
            SelectTimer = 0;
        }

        #region Windows Form Designer generated code

        ///<summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            hScrollBar = new HScrollBar();
            hScrollScale = new HScrollBar();
            vScrollScale = new VScrollBar();
            vScrollBar = new VScrollBar();
            this.SuspendLayout();
            // 
            // hScrollBar
            // 
            hScrollBar.Location = new System.Drawing.Point(80, 264);
            hScrollBar.Maximum = 1000;
            hScrollBar.Name = "hScrollBar";
            hScrollBar.Size = new System.Drawing.Size(152, 17);
            hScrollBar.TabIndex = 5;
            hScrollBar.ValueChanged += new EventHandler(hScrollBar_ValueChanged);
            // 
            // hScrollScale
            // 
            hScrollScale.Location = new System.Drawing.Point(232, 264);
            hScrollScale.Maximum = 240;
            hScrollScale.Minimum = 15;
            hScrollScale.Name = "hScrollScale";
            hScrollScale.Size = new System.Drawing.Size(64, 17);
            hScrollScale.TabIndex = 6;
            hScrollScale.Value = 15;
            hScrollScale.ValueChanged += new EventHandler(hScrollScale_ValueChanged);
            // 
            // vScrollScale
            // 
            vScrollScale.Location = new System.Drawing.Point(304, 192);
            vScrollScale.Minimum = 15;
            vScrollScale.Name = "vScrollScale";
            vScrollScale.Size = new System.Drawing.Size(16, 72);
            vScrollScale.TabIndex = 7;
            vScrollScale.Value = 20;
            vScrollScale.ValueChanged += new EventHandler(vScrollScale_ValueChanged);
            // 
            // vScrollBar
            // 
            vScrollBar.Location = new System.Drawing.Point(304, 48);
            vScrollBar.Name = "vScrollBar";
            vScrollBar.Size = new System.Drawing.Size(16, 144);
            vScrollBar.TabIndex = 8;
            vScrollBar.ValueChanged += new EventHandler(vScrollBar_ValueChanged);
            // 
            // ChartGantt
            // 
            this.BackColor = Color.White;
            this.Controls.Add(vScrollBar);
            this.Controls.Add(vScrollScale);
            this.Controls.Add(hScrollScale);
            this.Controls.Add(hScrollBar);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ChartGantt";
            this.Size = new System.Drawing.Size(536, 392);
            this.VisibleChanged += new EventHandler(ChartGantt_VisibleChanged);
            this.MouseMove += new MouseEventHandler(ChartGantt_MouseMove);
            this.MouseDown += new MouseEventHandler(ChartGantt_MouseDown);
            this.MouseUp += new MouseEventHandler(ChartGantt_MouseUp);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Measures the drawn width of text from the bounds of its character range, which fit the
        /// glyphs more closely than MeasureString. The result is the right edge rounded up by one,
        /// plus 2 pixels of padding; a right edge of 37.4 gives 38 + 2 = 40. Null or empty text
        /// returns 2.
        /// </summary>
        private static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font, StringFormat format)
        {
            const int measureCharacters = 1000;
            if (text == null)
            {
                return 2;
            }
            else if (text.Length == 0)
            {
                return 2;
            }

            RectangleF rectF = new RectangleF(0, 0, measureCharacters, measureCharacters);
            // A copy of the shared format takes the character ranges, so the static nameFormat is
            // never changed.
            StringFormat strFormat = new StringFormat(format);
            CharacterRange[] ranges = new CharacterRange[] { 
                    new CharacterRange(0, text.Length) };

            Region[] regions = new Region[1];

            strFormat.SetMeasurableCharacterRanges(ranges);
            regions = graphics.MeasureCharacterRanges(text, font,
                rectF, strFormat);
            rectF = regions[0].GetBounds(graphics);
            regions[0].Dispose();
            strFormat.Dispose();
            return (int)(rectF.Right + 1.0f) + 2;
        }

        private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Edits to existing rows rebuild the chart the same way list changes do.
            SetChart();
            this.Refresh();
        }

        #region Slider control
        private void hScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // The offset always mirrors the bar's value; a change made by hand clears SelectTimer,
            // so the next navigation call recomputes it from the new position.
            GraphDrawXOffset = hScrollBar.Value;

            if (!bBlockHScroll)
            {
                SelectTimer = -1;
            }
            this.Refresh();
        }

        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // The offset is derived, not copied, because the vertical bar runs over negative
            // values.
            SetGraphDrawYOffset();
            this.Refresh();
        }

        private void SetGraphDrawYOffset()
        {
            // A disabled bar gets a maximum of 0, so the offset below works out negative and is
            // clamped to 0.
            if (!vScrollBar.Enabled)
            {
                vScrollBar.Maximum = 0;
            }
            // Subtracting 90 undoes the 90 pixels DrawYAxis adds to the scroll range.
            GraphDrawYOffset = (vScrollBar.Maximum - vScrollBar.Value) - 90;

            if (GraphDrawYOffset < 0)
            {
                GraphDrawYOffset = 0;
            }
        }

        private void hScrollScale_ValueChanged(object sender, EventArgs e)
        {
            // A new tick width moves every event's pixel position, so the selected event is
            // cleared.
            gridXTickGap = hScrollScale.Value;
            SelectTimer = -1;
            this.Refresh();
        }

        private void vScrollScale_ValueChanged(object sender, EventArgs e)
        {
            // A new row height changes the offset the vertical bar maps to, so the offset is
            // derived again before the repaint.
            gridYTickGap = vScrollScale.Value;
            SetGraphDrawYOffset();
            this.Refresh();
        }
        #endregion

        private void SetLegend()
        {

            // Each time the legend is turned on, a new window is created near the parent form's
            // top-right corner, 25 pixels down and 80 pixels in from the right edge; ParentForm
            // must not be null here.
            if (_showLegend)
            {
                fLegend = new Legend();
                fLegend.Disposed += new EventHandler(fLegend_Disposed);

                fLegend.Top = this.ParentForm.Top + 25;
                fLegend.Left = this.ParentForm.Left + this.ParentForm.Width - 80;
                fLegend.ShowFloating(this.ParentForm);

            }
            else
            {
                // Disposing the window raises fLegend_Disposed, which sees _showLegend already
                // false and raises no event.
                if (fLegend != null) fLegend.Dispose();
            }

        }

        private void ChartGantt_MouseMove(object sender, MouseEventArgs e)
        {

            // Positions are taken in screen coordinates, so the hit rectangles are converted with
            // RectangleToScreen before comparing.
            int myX = Cursor.Position.X;
            int myY = Cursor.Position.Y;

            bool found = false;

            if (mouseDown && leftXMove)
            {

                // The drag guide stays between x 30 and the control width minus both scale bars
                // and 60 pixels; for a 536-wide control with a 16-wide and a 70-wide scale bar the
                // limit is 390.
                if (e.X <= 30)
                {
                    mouseX = 30;
                }
                else if (e.X >= this.Width - vScrollScale.Width - hScrollScale.Width - 60)
                {
                    mouseX = this.Width - vScrollScale.Width - hScrollScale.Width - 60;
                }
                else
                {
                    mouseX = e.X;
                }
                mouseY = e.Y;

                this.Invalidate();
            }
            else
            {
                // The drag handle is a band 4 pixels wide around the grid's left edge, reaching
                // from the grid's top to 8 pixels below its bottom.
                if (myX < this.RectangleToScreen(gridLocation).X + 2 && myX > this.RectangleToScreen(gridLocation).X - 2
                    && myY > this.RectangleToScreen(gridLocation).Y && myY < this.RectangleToScreen(gridLocation).Y + gridLocation.Height + 8)
                {
                    this.Cursor = Cursors.SizeWE;
                    leftXMove = true;
                }
                else if (leftXMove == true)
                {
                    this.Cursor = Cursors.Default;
                    leftXMove = false;
                }
            }

            // Left of the grid only name labels can be hit, otherwise only bars and markers.
            if (myX < this.RectangleToScreen(gridLocation).X)
            {

                foreach (HitTest hitTest in HitArrayTimer)
                {
                    Rectangle r = this.RectangleToScreen(hitTest.rect);

                    if (myX >= r.X && myX <= r.X + r.Width && myY >= r.Y && myY <= r.Y + r.Height)
                    {
                        found = true;

                        int newIndex = HitArrayTimer.IndexOf(hitTest);
                        // Staying on the same item keeps the tooltip that is already showing.
                        if (ToolTipSelected == newIndex)
                        {
                            break;
                        }

                        // A new ToolTip is created for each new item, and the old one is removed
                        // and disposed first.
                        if (chartTip != null)
                        {
                            chartTip.RemoveAll();
                            chartTip.Dispose();
                            chartTip = null;
                        }
                        chartTip = new System.Windows.Forms.ToolTip();
                        chartTip.SetToolTip(this, hitTest.tooltip);
                        chartTip.ReshowDelay = 1;
                        chartTip.InitialDelay = 1;
                        chartTip.Active = true;

                        ToolTipSelected = newIndex;
                        break;
                    }
                }
            }
            else
            {

                foreach (HitTest hitTest in HitArrayEvents)
                {
                    Rectangle r = this.RectangleToScreen(hitTest.rect);

                    if (myX >= r.X && myX <= r.X + r.Width && myY >= r.Y && myY <= r.Y + r.Height)
                    {
                        found = true;

                        // The index of the first matching entry in the events list is compared
                        // with ToolTipSelected, the same field the name labels use.
                        int newIndex = HitArrayEvents.IndexOf(hitTest);
                        if (ToolTipSelected == newIndex)
                        {
                            break;
                        }

                        if (chartTip != null)
                        {
                            chartTip.RemoveAll();
                            chartTip.Dispose();
                            chartTip = null;
                        }
                        chartTip = new System.Windows.Forms.ToolTip();
                        chartTip.SetToolTip(this, hitTest.tooltip);
                        chartTip.ReshowDelay = 1;
                        chartTip.InitialDelay = 1;
                        chartTip.Active = true;

                        ToolTipSelected = newIndex;
                        break;
                    }
                }
            }
            // Leaving every hit rectangle removes the tooltip and clears the selection.
            if (!found && chartTip != null)
            {
                chartTip.RemoveAll();
                chartTip.Dispose();
                chartTip = null;
                ToolTipSelected = -1;
            }
        }

        public void FindNextEvent()
        {
            // SelectTimer is recomputed from the scroll position only when it is -1.
            FindSelectTimer();

            if (OrderedTimers.Count > SelectTimer + 1)
            {
                SelectTimer++;
                TimerState ts = (TimerState)OrderedTimers[SelectTimer];

                double x = GetTickCount(StartDate, ts.dt);
                // The scroll value that would centre the event's tick: with the event 15 ticks in,
                // a 20-pixel tick and a 445-pixel grid, 15 × 20 − 222 − 10 = 68.
                int h = (int)Math.Ceiling(x) * gridXTickGap - (gridLocation.Width / 2) - (gridXTickGap / 2);

                // An event that would not move the view to the right is skipped by calling again,
                // with pending messages handled in between, until an event lies further right or
                // the list runs out.
                if (h <= hScrollBar.Value)
                {
                    Application.DoEvents();
                    FindNextEvent();
                }
                else
                {
                    bBlockHScroll = true;
                    // A value beyond the bar's maximum is replaced by the far end of the scroll
                    // range.
                    if (h < hScrollBar.Maximum)
                    {
                        hScrollBar.Value = h;
                    }
                    else
                    {
                        hScrollBar.Value = hScrollBar.Maximum - hScrollBar.LargeChange;
                    }
                    bBlockHScroll = false;
                }
            }
            else
            {
                // With no next event, the view jumps to the far right.
                bBlockHScroll = true;
                hScrollBar.Value = hScrollBar.Maximum - hScrollBar.LargeChange;
                bBlockHScroll = false;
            }
        }

        public void FindPreviousEvent()
        {
            FindSelectTimer();

            // This branch needs an index of at least 2 before stepping back; at index 1 or lower
            // the view goes back to the start.
            if (SelectTimer - 1 > 0)
            {
                SelectTimer--;
                TimerState ts = (TimerState)OrderedTimers[SelectTimer];

                double x = GetTickCount(StartDate, ts.dt);

                try
                {
                    int h = (int)Math.Ceiling(x) * gridXTickGap - (gridLocation.Width / 2) - (gridXTickGap / 2);

                    if (h >= hScrollBar.Value)
                    {
                        Application.DoEvents();
                        FindPreviousEvent();
                    }
                    else
                    {
                        bBlockHScroll = true;
                        // A negative target is below the bar's minimum of 0, so assigning it
                        // throws, and the catch block then scrolls to the start.
                        hScrollBar.Value = h;
                        bBlockHScroll = false;
                    }
                }
                catch (Exception)
                {
                    bBlockHScroll = true;
                    hScrollBar.Value = 0;
                    SelectTimer = 0;
                    bBlockHScroll = false;
                }

            }
            else
            {
                bBlockHScroll = true;
                hScrollBar.Value = 0;
                SelectTimer = 0;
                bBlockHScroll = false;
            }
        }

        private void FindSelectTimer()
        {
            // Starting from -1, the counter rises once for each event whose centring position is
            // at or left of the current scroll value, so it ends at the last such event; three
            // such events give index 2.
            if (SelectTimer > -1) { return; }
            foreach (TimerState ts in OrderedTimers)
            {
                double x = GetTickCount(StartDate, ts.dt);
                int h = (int)Math.Ceiling(x) * gridXTickGap - (gridLocation.Width / 2) - (gridXTickGap / 2);

                if (h > hScrollBar.Value)
                {
                    break;
                }
                SelectTimer++;
            }
        }

        private void ChartGantt_VisibleChanged(object sender, EventArgs e)
        {
            // The legend is hidden and shown along with the control.
            if (fLegend != null)
                if (!fLegend.IsDisposed)
                    fLegend.Hidden = !Visible;
        }

        private void fLegend_Disposed(object sender, EventArgs e)
        {
            // The flag is still true only when the legend was closed from outside, not through
            // ShowLegend, so only that case raises OnLegendShowChanged.
            if (_showLegend)
            {
                _showLegend = false;

                if (OnLegendShowChanged != null)
                {
                    OnLegendShowChanged(this, new EventArgs());
                }
            }
        }

        private void ChartGantt_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
        }

        private void ChartGantt_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;

            // Releasing the mouse after an edge drag moves the grid's left edge to the guide's
            // position, and SetSize then recomputes the grid width and scroll bar positions.
            if (leftXMove)
            {
                gridLocation.X = mouseX;
                SetSize();
                this.Invalidate();
            }

        }

        public void Clean()
        {
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method; SetDataSet must have been called first.
            dataView.ListChanged -= new ListChangedEventHandler(dataView_ListChanged);
            dataView.Table.RowChanged -= new System.Data.DataRowChangeEventHandler(Table_RowChanged);
        }

    }
}
