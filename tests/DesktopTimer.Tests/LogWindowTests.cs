using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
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
            FormLog log = new FormLog(Filled(out shown, out hidden));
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
            log.Close();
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
