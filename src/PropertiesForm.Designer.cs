using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorvaTro
{
	partial class PropertiesForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesForm));
            this.checkBoxShowNotInstalled = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxAutoSend2Tray = new System.Windows.Forms.CheckBox();
            this.checkBoxShowBalloon = new System.Windows.Forms.CheckBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.LabelPageCaption = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxShowNotInstalled
            // 
            resources.ApplyResources(this.checkBoxShowNotInstalled, "checkBoxShowNotInstalled");
            this.checkBoxShowNotInstalled.Name = "checkBoxShowNotInstalled";
            this.checkBoxShowNotInstalled.UseVisualStyleBackColor = true;
            this.checkBoxShowNotInstalled.CheckedChanged += new System.EventHandler(this.CheckBoxShowNotInstalledCheckedChanged);
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // checkBoxAutoSend2Tray
            // 
            resources.ApplyResources(this.checkBoxAutoSend2Tray, "checkBoxAutoSend2Tray");
            this.checkBoxAutoSend2Tray.Name = "checkBoxAutoSend2Tray";
            this.checkBoxAutoSend2Tray.UseVisualStyleBackColor = true;
            this.checkBoxAutoSend2Tray.CheckedChanged += new System.EventHandler(this.CheckBoxAutoSend2TrayCheckedChanged);
            // 
            // checkBoxShowBalloon
            // 
            resources.ApplyResources(this.checkBoxShowBalloon, "checkBoxShowBalloon");
            this.checkBoxShowBalloon.Checked = true;
            this.checkBoxShowBalloon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowBalloon.Name = "checkBoxShowBalloon";
            this.checkBoxShowBalloon.UseVisualStyleBackColor = true;
            this.checkBoxShowBalloon.CheckedChanged += new System.EventHandler(this.CheckBoxShowBalloonCheckedChanged);
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.NumericUpDown1ValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // LabelPageCaption
            // 
            resources.ApplyResources(this.LabelPageCaption, "LabelPageCaption");
            this.LabelPageCaption.Name = "LabelPageCaption";
            // 
            // PropertiesForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(64)))), ((int)(((byte)(69)))));
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.LabelPageCaption);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.checkBoxShowBalloon);
            this.Controls.Add(this.checkBoxAutoSend2Tray);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxShowNotInstalled);
            this.ForeColor = System.Drawing.Color.Silver;
            this.Name = "PropertiesForm";
            this.Load += new System.EventHandler(this.PropertiesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CheckBox checkBoxShowNotInstalled;
        private Button buttonOK;
        private Button buttonCancel;
        private CheckBox checkBoxAutoSend2Tray;
        private CheckBox checkBoxShowBalloon;
        private NumericUpDown numericUpDown1;
        private Label label1;
        private Label LabelPageCaption;
  }
}
