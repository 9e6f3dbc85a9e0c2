/*
 * Exercises the service list and the stop, start and restart commands against simulated service
 * files. Each test writes state files, starts the form, triggers a button, menu item or handler,
 * then pumps until the files or the list show the expected states. StoppedByStopAll names every
 * simulated service but VMS_MDS, which the tests expect the global commands to leave alone while
 * VMS_CORE is installed. Most waits are bounded PumpUntil calls. A fixed extra pump is used only
 * where a test must show that something did not change.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ServiceManager.Tests
{
    public class ServiceTests : Harness
    {
        /// <summary>
        /// Also used as the set that start all and restart all must bring back to Running.
        /// </summary>
        private static readonly string[] StoppedByStopAll = { "VMS_Updater", "VMS_UpdateSVR", "VMS_OPC", "VMS_VA", "VMS_CORE", "VMS_DM" };

        private bool AllAre(string status, params string[] names)
        {
            // Reads each file anew, so polling this inside PumpUntil sees what the form has
            // written since.
            return names.All(n => State(n) == status);
        }

        private string[] ListOrder()
        {
            return List.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private void Select(params string[] rows)
        {
            // Waits for the rows first, because the list may still be filling after Start's pump.
            PumpUntil(() => rows.All(r => Row(r) != null));
            foreach (string row in rows)
                Row(row).Selected = true;
        }

        [Fact]
        public void ListShowsInstalledServicesWithStateColourAndDescriptionAndFollowsChanges()
        {
            Service("VMS_CORE", "Running");
            Service("VMS_VA", "Stopped");
            Service("VMS_MDS", "StartPending");
            Start();

            // Only services with a file appear, sorted by short name: CORE, MDS, VA.
            Assert.Equal(new[] { "CORE", "MDS", "VA" }, ListOrder());
            Assert.Equal("running", Row("CORE").SubItems[1].Text);
            Assert.Equal(Color.Green, Row("CORE").ForeColor);
            Assert.Equal("stopped", Row("VA").SubItems[1].Text);
            Assert.Equal(Color.Red, Row("VA").ForeColor);
            // StartPending is shown in orange, distinct from green for running and red for
            // stopped.
            Assert.Equal(Color.Orange, Row("MDS").ForeColor);
            Assert.Equal("VMS core service", Row("CORE").ToolTipText);

            Service("VMS_VA", "Running");
            // The file changes after startup, so the list must notice it on its own within a
            // second.
            PumpUntil(() => Row("VA").SubItems[1].Text == "running", 1000);
        }

        [Fact]
        public void ColumnHeaderClickSortsAndASecondClickReverses()
        {
            Service("VMS_CORE", "Running");
            Service("VMS_VA", "Stopped");
            Service("VMS_OPC", "Running");
            Start();
            // OnColumnClick is protected on ListView, so it is invoked by reflection to act as a
            // header click.
            MethodInfo onColumnClick = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.NonPublic | BindingFlags.Instance);

            // Status column ascending puts "stopped" after the two "running" rows, so VA is last;
            // a second click on the same column reverses it.
            onColumnClick.Invoke(List, new object[] { new ColumnClickEventArgs(1) });
            Assert.Equal("VA", ListOrder()[2]);
            onColumnClick.Invoke(List, new object[] { new ColumnClickEventArgs(1) });
            Assert.Equal("VA", ListOrder()[0]);
            // Switching to the name column sorts ascending again.
            onColumnClick.Invoke(List, new object[] { new ColumnClickEventArgs(0) });
            Assert.Equal(new[] { "CORE", "OPC", "VA" }, ListOrder());
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StopAllStopsAllButMdsAndTheDependentsOfCore(bool dmDependsOnCore)
        {
            // With dmDependsOnCore false, CORE is rewritten without dependents, so DM must still
            // be stopped as an ordinary service.
            AllServices("Running");
            if (!dmDependsOnCore)
                Service("VMS_CORE", "Running");
            Start();
            Get<Button>("button1").PerformClick();
            PumpUntil(() => AllAre("Stopped", StoppedByStopAll));
            // The extra pump gives the command time to reach MDS, so the assertion shows MDS was
            // skipped, not merely reached late.
            Pump(300);
            Assert.Equal("Running", State("VMS_MDS"));
        }

        [Fact]
        public void StopAllStopsMdsWhereCoreIsNotInstalled()
        {
            // With no CORE file, stopping through the tray menu must also stop MDS.
            Service("VMS_MDS", "Running");
            Service("VMS_VA", "Running");
            Start();
            Get<ToolStripMenuItem>("toolStripMenuItemStop").PerformClick();
            PumpUntil(() => AllAre("Stopped", "VMS_MDS", "VMS_VA"));
        }

        [Fact]
        public void StartAllStartsAllButMds()
        {
            AllServices("Stopped");
            Start();
            Get<Button>("button2").PerformClick();
            // No pumping: start all must finish within the click.
            Assert.True(AllAre("Running", StoppedByStopAll));
            Assert.Equal("Stopped", State("VMS_MDS"));
        }

        [Fact]
        public void RestartAllStopsWaitsWithTheUiLockedAndStartsAgain()
        {
            AllServices("Running");
            WriteSettings(1, false);
            Start();
            Button stopAll = Get<Button>("button1");
            ProgressBar progress = Get<ProgressBar>("ProgressBarWorking");

            Get<Button>("buttonRestartAllServices").PerformClick();
            PumpUntil(() => AllAre("Stopped", StoppedByStopAll));
            // During the wait between stop and start, button1 is disabled and the progress bar
            // shown; both are undone once everything runs again.
            PumpUntil(() => !stopAll.Enabled && progress.Visible);
            PumpUntil(() => AllAre("Running", StoppedByStopAll) && stopAll.Enabled && !progress.Visible);
        }

        [Fact]
        public void RestartOfSelectedServiceBringsItsRunningDependentsBack()
        {
            AllServices("Running");
            WriteSettings(1, false);
            Start();
            Select("CORE");
            Get<ToolStripMenuItem>("neustartToolStripMenuItem").PerformClick();

            // Restarting CORE takes its running dependent DM down with it, brings both back, and
            // leaves VA and MDS running.
            PumpUntil(() => AllAre("Stopped", "VMS_CORE", "VMS_DM"));
            PumpUntil(() => AllAre("Running", "VMS_CORE", "VMS_DM"));
            Assert.True(AllAre("Running", "VMS_VA", "VMS_MDS"));
        }

        [Fact]
        public void ServiceMenuStopsAndStartsTheSelectedServices()
        {
            AllServices("Running");
            Start();
            Select("VA", "OPC");
            // The stop item stops only the selected rows; CORE keeps running.
            Get<ToolStripMenuItem>("anhaltenToolStripMenuItem").PerformClick();
            PumpUntil(() => AllAre("Stopped", "VMS_VA", "VMS_OPC"));
            Assert.Equal("Running", State("VMS_CORE"));

            // Waits for the list to show VA stopped before selecting it again, so the start item
            // acts on the refreshed row.
            PumpUntil(() => Row("VA").SubItems[1].Text == "stopped");
            Select("VA");
            Get<ToolStripMenuItem>("startenToolStripMenuItem").PerformClick();
            // Start takes effect within the click and touches only VA, so OPC stays stopped.
            Assert.Equal("Running", State("VMS_VA"));
            Assert.Equal("Stopped", State("VMS_OPC"));
        }

        /// <summary>
        /// stopall must change CORE but not MDS, stopcmmdb MDS but not CORE, and startall CORE but
        /// not MDS.
        /// </summary>
        [Theory]
        [InlineData("stopall", "Running", "VMS_CORE", "VMS_MDS")]
        [InlineData("stopcmmdb", "Running", "VMS_MDS", "VMS_CORE")]
        [InlineData("startall", "Stopped", "VMS_CORE", "VMS_MDS")]
        public void CommandWordRunsOneSecondAfterStart(string command, string before, string changed, string unchanged)
        {
            AllServices(before);
            Start(command);
            // Start already pumped 700 ms, so an unchanged state here shows the command has not
            // run early; it must then run within two seconds.
            Assert.Equal(before, State(changed));
            PumpUntil(() => State(changed) != before, 2000);
            Pump(300);
            Assert.Equal(before, State(unchanged));
        }

        private static bool BalloonShown()
        {
            // Finds the tray balloon as an open form whose type name is BalloonWindow, as Mono
            // shows it.
            return Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "BalloonWindow" && f.Visible);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StateChangeShowsTheBalloonOnlyWhenShowBalloonIsOn(bool showBalloon)
        {
            // CORE running at startup counts as a state change, so a balloon appears only if
            // ShowBalloon is on.
            WriteSettings(15, false, showBalloon);
            Service("VMS_CORE", "Running");
            Start();
            Assert.Equal(showBalloon, BalloonShown());
        }

        [Fact]
        public void TrayClickShowsTheStatesAndDoubleClickShowAndExitWork()
        {
            // Balloons for state changes are off, so any balloon seen after the click comes from
            // the click itself.
            WriteSettings(15, false, false);
            Service("VMS_CORE", "Running");
            Service("VMS_VA", "Stopped");
            Start();
            NotifyIcon tray = Get<NotifyIcon>("notifyIconCore");

            Raise("NotifyIconCoreMouseClick", tray, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            Assert.True(BalloonShown());
            // Each listed service appears as "short name: status" followed by a newline, in list
            // order.
            Assert.Equal("CORE: running\nVA: stopped\n", tray.BalloonTipText);

            Form.Hide();
            Raise("NotifyIconCoreMouseDoubleClick", tray, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Assert.True(Form.Visible);
            Form.Hide();
            Get<ToolStripMenuItem>("toolStripMenuItemShow").PerformClick();
            Assert.True(Form.Visible);
            Get<ToolStripMenuItem>("toolStripMenuItemExit").PerformClick();
            Assert.True(Form.IsDisposed);
        }
    }
}
