using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DesktopTimer.Tests
{
    public class LogWindowTests
    {
        static DataSet Filled(out Guid shown, out Guid hidden)
        {
            App.Reset();
            File.Delete("ddt.dat");
            FormMain main = App.Start();
            DataSet ds = App.Field<DataSet>(main, "dataSetLogs");
            shown = Guid.NewGuid();
            hidden = Guid.NewGuid();
            foreach (Guid id in new[] { shown, hidden })
            {
                Logging.CreateLog(id, id == shown ? "Shown" : "Hidden", 0, ds, "");
                Logging.StartLog(id, "", 0, ds, "");
                Logging.StopLog(id, "", TimeSpan.FromMinutes(90).Ticks, ds, "");
            }
            main.Dispose();
            return ds;
        }

        static string[] Grid(FormLog log)
        {
            DataGridView grid = App.Field<DataGridView>(log, "dataGridLogs");
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value + " " + r.Cells["Event"].Value).ToArray();
        }

        [Fact]
        public void GridShowsTheTickedTimersAndEventsAndTheChartExports()
        {
            Guid shown, hidden;
            DataSet ds = Filled(out shown, out hidden);
            FormLog log = new FormLog(ds);
            log.Show();
            ToolStripDropDownButton timers = App.Field<ToolStripDropDownButton>(log, "timerToolStripDropDownButton");
            Assert.Equal(6, Grid(log).Length);
            DataGridView grid = App.Field<DataGridView>(log, "dataGridLogs");
            Assert.False(grid.Columns["Id"].Visible);

            timers.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Hidden").PerformClick();
            App.Field<ToolStripMenuItem>(log, "createdToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "Shown Started", "Shown Stopped" }, Grid(log));

            string path = Path.GetTempFileName();
            App.Field<ChartGantt>(log, "chartGantt").ExportImage(path, ImageFormat.Png);
            using (Image chart = Image.FromFile(path))
                Assert.True(chart.Width >= 400 && chart.RawFormat.Equals(ImageFormat.Png));
            File.Delete(path);

            // opened again in chart view, as ddt.dat keeps it, Grid View shows the grid on the screen, its columns in order
            App.Field<ToolStripMenuItem>(log, "chartViewToolStripMenuItem").PerformClick();
            log.Close();
            log = new FormLog(ds);
            log.Show();
            App.Field<ToolStripMenuItem>(log, "gridViewToolStripMenuItem").PerformClick();
            App.Pump(300);
            grid = App.Field<DataGridView>(log, "dataGridLogs");
            Assert.Equal(new[] { "Date", "Event", "Name", "Elapsed", "Notes" }, grid.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.Name).ToArray());
            using (Bitmap screen = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(screen))
                    g.CopyFromScreen(log.PointToScreen(new Point(log.ClientSize.Width - 5, log.ClientSize.Height - 5)), Point.Empty, screen.Size);
                Assert.Equal(grid.BackgroundColor.ToArgb(), screen.GetPixel(0, 0).ToArgb());
            }
            log.Close();
        }

        /// <summary>Exports through the menu item, naming the file in Mono's save dialog and letting it be created.</summary>
        static string Export(FormLog log, string item, string path)
        {
            bool named = false;
            App.Answering(App.Field<ToolStripMenuItem>(log, item).PerformClick, delegate (Form f)
            {
                Control[] controls = f.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Prepend(c)).ToArray();
                Button save = controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save");
                if (save == null)
                    f.DialogResult = DialogResult.OK; // "does not exist. Do you want to create it?"
                else if (!named)
                {
                    named = true;
                    controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    f.BeginInvoke(new MethodInvoker(save.PerformClick)); // its prompt comes after this answer
                }
            });
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }

        [Fact]
        public void ExportsKeepEachNoteInItsOwnField()
        {
            Guid shown, hidden;
            DataSet ds = Filled(out shown, out hidden);
            ds.Tables["GeneralLogs"].Rows[0]["Notes"] = "late, \"stuck\" <home>";
            FormLog log = new FormLog(ds);
            log.Show();
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

            Assert.Contains(",\"late, \"\"stuck\"\" <home>\",", Export(log, "csvToolStripMenuItem", path + ".csv"));
            Assert.Contains("<TD>late, &quot;stuck&quot; &lt;home&gt;</TD>", Export(log, "htmlToolStripMenuItem", path + ".htm"));
            File.AppendAllText(App.SaveDirectory + "\\dtt_export.css", "td { }"); // its style sheet is free to edit
            log.Close();
        }

        [Fact]
        public void ChartDrawsBeforeItsDataAndMarksMidnightInEachCulture()
        {
            string path = Path.GetTempFileName();
            new ChartGantt().ExportImage(path, ImageFormat.Png); // no data yet: nothing to draw

            DataTable logs = new DataTable();
            logs.Columns.Add("Id", typeof(Guid));
            logs.Columns.Add("Date", typeof(DateTime));
            foreach (string column in new[] { "Name", "Event", "Elapsed" })
                logs.Columns.Add(column);
            Guid id = Guid.NewGuid();
            logs.Rows.Add(id, DateTime.Today.AddMinutes(-10), "Night", "Started", "0:0:0:0");
            logs.Rows.Add(id, DateTime.Today.AddMinutes(10), "Night", "Stopped", "0:0:20:0");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // dates with dots, times with AM and PM
                foreach (string name in new[] { "de-DE", "en-US" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                    ChartGantt chart = new ChartGantt();
                    chart.SetDataSet(logs.DefaultView);
                    chart.ExportImage(path, ImageFormat.Png);
                    // midnight's tick is drawn in red (and the new day's date, where the labels leave it room)
                    using (Bitmap image = new Bitmap(path))
                        Assert.True(Enumerable.Range(0, image.Width).Any(x => Enumerable.Range(0, image.Height)
                            .Any(y => image.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())), name);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // a running timer's bar is drawn once, under its marks: each of its two resets shows
            logs.Rows.Clear();
            logs.Rows.Add(id, DateTime.Now.AddMinutes(-12), "Running", "Started", "0:0:0:0");
            logs.Rows.Add(id, DateTime.Now.AddMinutes(-8), "Running", "Reset", "0:0:10:0");
            logs.Rows.Add(id, DateTime.Now.AddMinutes(-4), "Running", "Reset", "0:0:10:0");
            ChartGantt running = new ChartGantt();
            running.SetDataSet(logs.DefaultView);
            running.ExportImage(path, ImageFormat.Png);
            using (Bitmap image = new Bitmap(path))
            {
                Func<int, bool> yellow = x => Enumerable.Range(0, image.Height).Any(y => image.GetPixel(x, y).ToArgb() == Color.Yellow.ToArgb());
                Assert.Equal(2, Enumerable.Range(1, image.Width - 1).Count(x => yellow(x) && !yellow(x - 1)));
            }
            File.Delete(path);
        }

        [Fact]
        public void AddRemoveTimersChoosesTheTimersListed()
        {
            Guid shown, hidden;
            DataSet ds = Filled(out shown, out hidden);
            FormLog log = new FormLog(ds);
            log.Show();
            ToolStripDropDownButton timers = App.Field<ToolStripDropDownButton>(log, "timerToolStripDropDownButton");

            App.Answering(timers.DropDownItems["addRemoveTimerToolStripItem"].PerformClick, delegate (Form f)
            {
                CheckedListBox list = (CheckedListBox)f.Controls["checkedListTimers"];
                list.SetItemChecked(list.Items.IndexOf("Hidden"), false);
                ((Button)f.Controls["buttonOk"]).PerformClick();
            });

            Assert.Equal("False", ds.Tables["Timers"].Rows.Find(hidden)["ShowInLog"]);
            Assert.Equal(new[] { "Shown" }, timers.DropDownItems.Cast<ToolStripItem>().Skip(2).Select(i => i.Text).ToArray());
            log.Close();
        }
    }
}
