/*
 * Drives the timer manager's tree through the running app. Two timers are added and one is
 * started. The test then checks that the main form's Active and Inactive nodes and the manager's
 * TreeView roots follow each start, stop, view-option change, reopening and removal. Show turns a
 * node collection into "Text(childCount)" strings, so one assertion compares the whole root list
 * at once.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DesktopTimer.Tests
{
    public class ManagerTests
    {
        static string[] Show(TreeNodeCollection nodes)
        {
            // Each node becomes its text plus its child count in parentheses: a root "Active"
            // holding one timer gives "Active(1)".
            return nodes.Cast<TreeNode>().Select(n => n.Text + "(" + n.Nodes.Count + ")").ToArray();
        }

        [Fact]
        public void ManagerTreeFollowsTimersAndViewOptions()
        {
            App.Reset();
            FormMain main = App.Start();
            App.ActAtOnce();
            TimerRun.AddTimer(Guid.NewGuid(), "Idle", false, false, "", "", "");
            TimerRun.AddTimer(Guid.NewGuid(), "Busy", true, false, "", "", "");

            // starting a timer while another runs moves each once
            TimerRun.Timers.Cast<TimerRun>().First().StartTimer(false, "");
            // Busy was created running, so starting Idle put Idle under Active and Busy under
            // Inactive.
            Assert.Single(App.Field<TreeNode>(main, "tnActive").Nodes);
            Assert.Single(App.Field<TreeNode>(main, "tnInactive").Nodes);

            main.ShowManager();
            FormManager manager = Application.OpenForms.OfType<FormManager>().Single();
            TreeView tree = (TreeView)manager.Controls["treeTimers"];
            Assert.Equal(new[] { "All(2)", "Active(1)", "Inactive(1)" }, Show(tree.Nodes));
            // A timer node reads as its name, five spaces, then its time in brackets. Its image
            // index marks it as the running clock.
            Assert.StartsWith("Idle     [", tree.Nodes[1].Nodes[0].Text);
            Assert.Equal((int)TimerRun.imageIndexValues.CLOCK_ACTIVE, tree.Nodes[1].Nodes[0].ImageIndex);

            TimerRun.ActiveTimer.StopTimer(false);
            Assert.Equal(new[] { "All(2)", "Active(0)", "Inactive(2)" }, Show(tree.Nodes));

            FormOptions options = new FormOptions(TimerRun.opts);
            options.checkActive.Checked = false;
            // Saving options with the Active view unchecked drops that root from the tree that is
            // already open.
            TimerRun.opts.SaveOptionsForm(options);
            Assert.Equal(new[] { "All(2)", "Inactive(2)" }, Show(tree.Nodes));

            // closed and opened again, the manager shows the same roots
            manager.Close();
            main.ShowManager();
            tree = (TreeView)Application.OpenForms.OfType<FormManager>().Single().Controls["treeTimers"];
            Assert.Equal(new[] { "All(2)", "Inactive(2)" }, Show(tree.Nodes));

            // after a removal, each copy under Active or Inactive still names its timer's index
            TimerRun.Timers.Cast<TimerRun>().First().RemoveTimer();
            TreeNode inactive = tree.Nodes[1];
            Assert.Equal(new[] { "Busy" }, TimerRun.Timers.Cast<TimerRun>().Select(t => t.TimerName).ToArray());
            // Busy moved from index 1 to 0 in Timers, so its node's Tag must have been renumbered
            // to 0 to match.
            Assert.Equal(0, (int)inactive.Nodes[0].Tag);
            options.Dispose();
            main.Dispose();
        }
    }
}
