/*
 * Checks that settings survive the round trip through the settings file and the settings dialog.
 * Tests write the file through ConfigFileHandler or edit it directly, start the form, and read the
 * live STSConfig from the form's Localhost machine. Dialog tests queue an answer with Later before
 * opening the modal PropertiesForm, because opening it blocks until a button is pressed. Broken
 * files, and plain files read with encryption on, must leave the defaults in place.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DorvaTro;
using Xunit;

namespace ServiceManager.Tests
{
    public class SettingsTests : Harness
    {
        private STSConfig Current
        {
            get { return Get<Machine>("Localhost").MyConfigurationData; }
        }

        private static void AnswerSettingsDialog(int waitTime, bool showNotInstalled, string button)
        {
            // Must be queued before the dialog opens; the timer then fires inside the dialog's
            // loop, sets both fields, and presses the named button.
            Later(() =>
            {
                PropertiesForm dialog = Application.OpenForms.OfType<PropertiesForm>().Single();
                Get<NumericUpDown>(dialog, "numericUpDown1").Value = waitTime;
                Get<CheckBox>(dialog, "checkBoxShowNotInstalled").Checked = showNotInstalled;
                Get<Button>(dialog, button).PerformClick();
            });
        }

        private string SavedWaitTime()
        {
            DataSet saved = new DataSet();
            saved.ReadXml(SettingsFile);
            // Loading through a DataSet requires plain XML with an STSCONF table, so this works
            // only with encryption off.
            return saved.Tables["STSCONF"].Rows[0]["WaitTime"].ToString();
        }

        [Fact]
        public void StartReadsTheSettingsFile()
        {
            WriteSettings(7, true, password: "geheim");
            // Even with file encryption off, the password must not appear as plain text, yet Start
            // must read it back.
            Assert.DoesNotContain("geheim", System.IO.File.ReadAllText(SettingsFile));
            Start();
            Assert.Equal(7, Current.WaitTime);
            Assert.True(Current.ShowNotInstalled);
            Assert.Equal("geheim", Current.Password);
        }

        [Fact]
        public void APasswordStoredAsPlainTextIsStillRead()
        {
            WriteSettings(7, true);
            XmlDocument saved = new XmlDocument();
            saved.Load(SettingsFile);
            // Overwrites the stored password with plain text; the reader must still accept it
            // along with the other values.
            saved.SelectSingleNode("//Password").InnerText = "geheim";
            saved.Save(SettingsFile);
            Start();
            Assert.Equal("geheim", Current.Password);
            Assert.Equal(7, Current.WaitTime);
        }

        [Fact]
        public void BrokenSettingsFileKeepsTheDefaults()
        {
            WriteSettings(7, true);
            // Truncated XML must fail quietly: WaitTime 15, balloon on, not-installed hidden,
            // AutoHide off.
            System.IO.File.WriteAllText(SettingsFile, "<ServiceManager><STSCONF>");
            Start();
            Assert.Equal(15, Current.WaitTime);
            Assert.True(Current.ShowBalloon);
            Assert.False(Current.ShowNotInstalled);
            Assert.False(Get<SSMConfig>("MyConfigurationData").AutoHide);
        }

        [Fact]
        public void SettingsDialogOkSavesTheFileAndRebuildsTheList()
        {
            Service("VMS_CORE", "Running");
            Start();
            Assert.Null(Row("VA"));

            AnswerSettingsDialog(3, true, "buttonOK");
            // The click returns only after the queued answer presses OK; the new WaitTime must
            // then be live and saved, and VA listed as not installed.
            Get<ToolStripMenuItem>("einstellungenToolStripMenuItem").PerformClick();

            Assert.Equal(3, Current.WaitTime);
            Assert.Equal("3", SavedWaitTime());
            PumpUntil(() => Row("VA") != null, 1500);
            Assert.Equal("not installed", Row("VA").SubItems[1].Text);
        }

        [Fact]
        public void SettingsPanelCancelChangesNothing()
        {
            WriteSettings(7, false);
            Start();

            AnswerSettingsDialog(3, true, "buttonCancel");
            // Panel3Click opens the same dialog; Cancel must leave both the live config and the
            // file at 7.
            Raise("Panel3Click", Get<Panel>("panel3"), EventArgs.Empty);

            Assert.Equal(7, Current.WaitTime);
            Assert.False(Current.ShowNotInstalled);
            Assert.Equal("7", SavedWaitTime());
        }

        [Fact]
        public void EncryptedSettingsFileIsWrittenUnreadableAndReadBack()
        {
            // Set after the constructor cleared it; the written file must fail to parse as XML,
            // yet the form must read its values back.
            ConfigFileHandler.Encryption = true;
            SSMConfig ssm = new SSMConfig();
            STSConfig sts = new STSConfig { Name = "host", WaitTime = 42, ShowBalloon = false };
            ConfigFileHandler.Write(ref ssm, ref sts);

            Assert.ThrowsAny<XmlException>(() => new XmlDocument().Load(SettingsFile));
            Start();
            Assert.Equal(42, Current.WaitTime);
            Assert.Equal("host", Current.Name);
            Assert.False(Current.ShowBalloon);
        }

        [Fact]
        public void EncryptedReadOfAPlainFileKeepsTheDefaults()
        {
            WriteSettings(7, true);
            // A plain file read with encryption on counts as unreadable, so the defaults stay.
            ConfigFileHandler.Encryption = true;
            Start();
            Assert.Equal(15, Current.WaitTime);
            Assert.False(Current.ShowNotInstalled);
        }
    }
}
