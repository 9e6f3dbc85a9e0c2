/*
 * Checks window handling. Closing, the minimise panel and the tray menu item must hide the window
 * without ending the program. The close panel and Beenden must dispose it. Dragging by the title
 * panel or the body must move it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ServiceManager.Tests
{
    public class WindowTests : Harness
    {
        [Fact]
        public void ClosingMinimisePanelAndTrayMenuHideTheWindow()
        {
            Start();
            // Each hide is followed by Show, so the next one starts from a visible window.
            Action[] hides =
            {
                () => Form.Close(),
                () => Raise("Panel1Click", Get<Panel>("panel1"), EventArgs.Empty),
                () => Get<ToolStripMenuItem>("inTrayMinimierenToolStripMenuItem").PerformClick(),
            };
            foreach (Action hide in hides)
            {
                hide();
                Pump(100);
                Assert.False(Form.Visible);
                Assert.False(Form.IsDisposed);
                Form.Show();
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ClosePanelAndBeendenEndTheProgram(bool panel)
        {
            Start();
            if (panel)
                Raise("Panel2Click", Get<Panel>("panel2"), EventArgs.Empty);
            else
                Get<ToolStripMenuItem>("beendenToolStripMenuItem").PerformClick();
            Pump(100);
            Assert.True(Form.IsDisposed);
        }

        [Theory]
        [InlineData("panel6")]
        [InlineData(null)]
        public void WindowIsDraggedByTitlePanelOrBody(string part)
        {
            Start();
            Control grabbed = part == null ? Form : Get<Control>(part);
            MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo onMouseMove = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);

            // Pressing at client point (30, 10) and then moving the cursor to screen point (500,
            // 300) must place the form at (500-30, 300-10) = (470, 290).
            onMouseDown.Invoke(grabbed, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 30, 10, 0) });
            Cursor.Position = new Point(500, 300);
            Pump(100);
            // The move event carries zero coordinates, so the new location must come from
            // Cursor.Position and the offset saved at mouse down.
            onMouseMove.Invoke(grabbed, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0) });

            Assert.Equal(new Point(470, 290), Form.Location);
        }
    }
}
