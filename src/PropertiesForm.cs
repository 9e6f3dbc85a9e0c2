/*
 * Modal settings dialog that copies values from an SSMConfig and an STSConfig into its controls.
 * On OK it copies them back and saves them through ConfigFileHandler.Write. Cancel closes without
 * saving.
 */
using System;
using System.Windows.Forms;

namespace DorvaTro
{	
	public partial class PropertiesForm : Form
	{
		SSMConfig Data;
		STSConfig Localhost;
		
		public PropertiesForm()
		{
			InitializeComponent();
		}
		
		public void Open(ref SSMConfig data, ref STSConfig local)
		{
			this.Data = data;
            this.Localhost = local;
            this.numericUpDown1.Value = Localhost.WaitTime;
            this.checkBoxAutoSend2Tray.Checked = Data.AutoHide;
            this.checkBoxShowBalloon.Checked = Localhost.ShowBalloon;
            this.checkBoxShowNotInstalled.Checked = Localhost.ShowNotInstalled;
            // Assigning the controls above fires their change handlers, which set Modified, so
            // this reset clears that.
            this.Modified = false;
            if (!this.Modified)
                this.ShowDialog();
        }
		
		bool Modified;
		
		void ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		void ButtonOK_Click(object sender, EventArgs e)
		{
            this.Save();
            this.Close();
		}
		
		/// <summary>
		/// Writes into the config objects that Open stored and then saves them, so Open must run
		/// first to set these fields.
		/// </summary>
		void Save()
		{
            this.Localhost.WaitTime = (int)this.numericUpDown1.Value;
            this.Data.AutoHide = this.checkBoxAutoSend2Tray.Checked;
            this.Localhost.ShowBalloon = this.checkBoxShowBalloon.Checked;
            this.Localhost.ShowNotInstalled = this.checkBoxShowNotInstalled.Checked;

            ConfigFileHandler.Write(ref Data, ref Localhost);
        }
		
		void CheckBoxShowNotInstalledCheckedChanged(object sender, EventArgs e)
        {
            this.Modified = true;
        }
		
		void CheckBoxAutoSend2TrayCheckedChanged(object sender, EventArgs e)
        {
            this.Modified = true;
        }
		
		void CheckBoxShowBalloonCheckedChanged(object sender, EventArgs e)
        {
            this.Modified = true;
        }
		
		void NumericUpDown1ValueChanged(object sender, EventArgs e)
        {
            this.Modified = true;
        }
		
		void PropertiesForm_Load(object sender, EventArgs e)
        {
            LabelPageCaption.Text = this.Text;
        }

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Clears the WS_CAPTION bits so the window has no title bar; PropertiesForm_Load
				// shows the title in LabelPageCaption instead.
				cp.Style &= ~0x00C00000;
				return cp;
			}
		}
	}
}
