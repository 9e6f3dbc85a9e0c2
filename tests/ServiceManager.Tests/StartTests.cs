/*
 * Checks what startup produces: a visible window with version label, tray icon and captions. It
 * also checks that /autostart or a saved AutoHide starts in the tray, and that /culture picks a
 * supported UI culture or falls back to English.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ServiceManager.Tests
{
    public class StartTests : Harness
    {
        [Fact]
        public void StartOpensTheWindowWithItsPartsAndTrayIcon()
        {
            Start();
            Assert.True(Form.Visible);
            // The version label must show four numeric parts.
            Assert.Matches(new Regex(@"^Version: \d+\.\d+\.\d+\.\d+$"), Get<Label>("LabelVersion").Text);
            Assert.True(Get<NotifyIcon>("notifyIconCore").Visible);
            Assert.Equal("Stop all", Get<Button>("button1").Text);
            Assert.Equal("Datei", Get<MenuStrip>("menuStrip1").Items[0].Text);
        }

        [Theory]
        [InlineData(true, false)]
        [InlineData(false, true)]
        public void AutostartOrAutoHideStartsInTheTray(bool autostart, bool autoHide)
        {
            if (autoHide)
            {
                // Written before Start, so the form finds AutoHide when it loads its settings.
                DorvaTro.SSMConfig ssm = new DorvaTro.SSMConfig { AutoHide = true };
                DorvaTro.STSConfig sts = new DorvaTro.STSConfig();
                DorvaTro.ConfigFileHandler.Write(ref ssm, ref sts);
            }
            Start(autostart ? new[] { "/autostart" } : new string[0]);
            // Hidden but not disposed: the program keeps running in the tray.
            Assert.False(Form.Visible);
            Assert.False(Form.IsDisposed);
        }

        [Theory]
        [InlineData("de-DE", "de-DE")]
        [InlineData("ja-JP", "en-US")]
        [InlineData("no-such-culture", "en-US")]
        public void CultureArgumentSetsASupportedCultureElseEnglish(string requested, string expected)
        {
            Start("/culture:" + requested);
            // ja-JP and an unknown name both fall back to en-US; the names are compared ignoring
            // case.
            Assert.Equal(expected, Thread.CurrentThread.CurrentUICulture.Name, true);
        }
    }
}
