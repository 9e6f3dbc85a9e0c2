namespace DorvaTro
{
    partial class ServiceManagerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Timer timerCheckServices;
        private System.Windows.Forms.NotifyIcon notifyIconCore;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTray;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStop;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStart;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemShow;
        private System.Windows.Forms.Timer timerInit;
        private System.Windows.Forms.ToolTip toolTipIcon;
        private System.Windows.Forms.Timer timerKillBallonText;
        private System.Windows.Forms.Timer timerLastCommand;
        private System.Windows.Forms.Button buttonRestartAllServices;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRestartAll;
        private System.Windows.Forms.ListView listViewSolneDorServices;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inTrayMinimierenToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripServiceItem;
        private System.Windows.Forms.ToolStripMenuItem neustartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anhaltenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startenToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label LabelVersion;
        private System.Windows.Forms.ProgressBar ProgressBarWorking;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label labelActions;
        private System.Windows.Forms.Label labelServices;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceManagerForm));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.timerCheckServices = new System.Windows.Forms.Timer(this.components);
            this.notifyIconCore = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemRestartAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStart = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.timerInit = new System.Windows.Forms.Timer(this.components);
            this.toolTipIcon = new System.Windows.Forms.ToolTip(this.components);
            this.timerKillBallonText = new System.Windows.Forms.Timer(this.components);
            this.timerLastCommand = new System.Windows.Forms.Timer(this.components);
            this.listViewSolneDorServices = new System.Windows.Forms.ListView();
            this.contextMenuStripServiceItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.neustartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anhaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonRestartAllServices = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inTrayMinimierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.LabelVersion = new System.Windows.Forms.Label();
            this.ProgressBarWorking = new System.Windows.Forms.ProgressBar();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.labelActions = new System.Windows.Forms.Label();
            this.labelServices = new System.Windows.Forms.Label();
            this.contextMenuStripTray.SuspendLayout();
            this.contextMenuStripServiceItem.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.Button1Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.Button2Click);
            // 
            // timerCheckServices
            // 
            this.timerCheckServices.Enabled = true;
            this.timerCheckServices.Interval = 500;
            this.timerCheckServices.Tick += new System.EventHandler(this.TimerCheckServicesTick);
            // 
            // notifyIconCore
            // 
            resources.ApplyResources(this.notifyIconCore, "notifyIconCore");
            this.notifyIconCore.ContextMenuStrip = this.contextMenuStripTray;
            this.notifyIconCore.BalloonTipClosed += new System.EventHandler(this.NotifyIconCoreBalloonTipClosed);
            this.notifyIconCore.BalloonTipShown += new System.EventHandler(this.NotifyIconCoreBalloonTipShown);
            this.notifyIconCore.Click += new System.EventHandler(this.NotifyIconCoreClick);
            this.notifyIconCore.DoubleClick += new System.EventHandler(this.NotifyIconCoreDoubleClick);
            this.notifyIconCore.MouseClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIconCoreMouseClick);
            this.notifyIconCore.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.NotifyIconCoreMouseDoubleClick);
            this.notifyIconCore.MouseMove += new System.Windows.Forms.MouseEventHandler(this.NotifyIconCoreMouseMove);
            // 
            // contextMenuStripTray
            // 
            this.contextMenuStripTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRestartAll,
            this.toolStripMenuItemStop,
            this.toolStripMenuItemStart,
            this.toolStripSeparator1,
            this.toolStripMenuItemShow,
            this.toolStripMenuItemExit});
            this.contextMenuStripTray.Name = "contextMenuStripTray";
            resources.ApplyResources(this.contextMenuStripTray, "contextMenuStripTray");
            this.contextMenuStripTray.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripTrayOpening);
            // 
            // toolStripMenuItemRestartAll
            // 
            this.toolStripMenuItemRestartAll.Name = "toolStripMenuItemRestartAll";
            resources.ApplyResources(this.toolStripMenuItemRestartAll, "toolStripMenuItemRestartAll");
            this.toolStripMenuItemRestartAll.Click += new System.EventHandler(this.ToolStripMenuItemRestartAllClick);
            // 
            // toolStripMenuItemStop
            // 
            this.toolStripMenuItemStop.Name = "toolStripMenuItemStop";
            resources.ApplyResources(this.toolStripMenuItemStop, "toolStripMenuItemStop");
            this.toolStripMenuItemStop.Click += new System.EventHandler(this.ToolStripMenuItemStopClick);
            // 
            // toolStripMenuItemStart
            // 
            this.toolStripMenuItemStart.Name = "toolStripMenuItemStart";
            resources.ApplyResources(this.toolStripMenuItemStart, "toolStripMenuItemStart");
            this.toolStripMenuItemStart.Click += new System.EventHandler(this.ToolStripMenuItemStartClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripMenuItemShow
            // 
            this.toolStripMenuItemShow.Name = "toolStripMenuItemShow";
            resources.ApplyResources(this.toolStripMenuItemShow, "toolStripMenuItemShow");
            this.toolStripMenuItemShow.Click += new System.EventHandler(this.ToolStripMenuItemShowClick);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            resources.ApplyResources(this.toolStripMenuItemExit, "toolStripMenuItemExit");
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.ToolStripMenuItemExitClick);
            // 
            // timerInit
            // 
            this.timerInit.Enabled = true;
            this.timerInit.Interval = 500;
            this.timerInit.Tick += new System.EventHandler(this.TimerInitTick);
            // 
            // timerKillBallonText
            // 
            this.timerKillBallonText.Enabled = true;
            this.timerKillBallonText.Interval = 15000;
            this.timerKillBallonText.Tick += new System.EventHandler(this.TimerKillBallonTextTick);
            // 
            // timerLastCommand
            // 
            this.timerLastCommand.Interval = 1000;
            this.timerLastCommand.Tick += new System.EventHandler(this.TimerLastCommandTick);
            // 
            // listViewSolneDorServices
            // 
            this.listViewSolneDorServices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.listViewSolneDorServices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewSolneDorServices.ContextMenuStrip = this.contextMenuStripServiceItem;
            this.listViewSolneDorServices.ForeColor = System.Drawing.Color.Silver;
            this.listViewSolneDorServices.FullRowSelect = true;
            resources.ApplyResources(this.listViewSolneDorServices, "listViewSolneDorServices");
            this.listViewSolneDorServices.Name = "listViewSolneDorServices";
            this.listViewSolneDorServices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewSolneDorServices.UseCompatibleStateImageBehavior = false;
            this.listViewSolneDorServices.View = System.Windows.Forms.View.Details;
            this.listViewSolneDorServices.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ListViewSolneDorServicesColumnClick);
            // 
            // contextMenuStripServiceItem
            // 
            this.contextMenuStripServiceItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neustartToolStripMenuItem,
            this.anhaltenToolStripMenuItem,
            this.startenToolStripMenuItem});
            this.contextMenuStripServiceItem.Name = "contextMenuStripServiceItem";
            resources.ApplyResources(this.contextMenuStripServiceItem, "contextMenuStripServiceItem");
            this.contextMenuStripServiceItem.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStripServiceItemOpening);
            // 
            // neustartToolStripMenuItem
            // 
            this.neustartToolStripMenuItem.Name = "neustartToolStripMenuItem";
            resources.ApplyResources(this.neustartToolStripMenuItem, "neustartToolStripMenuItem");
            this.neustartToolStripMenuItem.Click += new System.EventHandler(this.NeustartToolStripMenuItemClick);
            // 
            // anhaltenToolStripMenuItem
            // 
            this.anhaltenToolStripMenuItem.Name = "anhaltenToolStripMenuItem";
            resources.ApplyResources(this.anhaltenToolStripMenuItem, "anhaltenToolStripMenuItem");
            this.anhaltenToolStripMenuItem.Click += new System.EventHandler(this.AnhaltenToolStripMenuItemClick);
            // 
            // startenToolStripMenuItem
            // 
            this.startenToolStripMenuItem.Name = "startenToolStripMenuItem";
            resources.ApplyResources(this.startenToolStripMenuItem, "startenToolStripMenuItem");
            this.startenToolStripMenuItem.Click += new System.EventHandler(this.StartenToolStripMenuItem_Click);
            // 
            // buttonRestartAllServices
            // 
            resources.ApplyResources(this.buttonRestartAllServices, "buttonRestartAllServices");
            this.buttonRestartAllServices.Name = "buttonRestartAllServices";
            this.buttonRestartAllServices.UseVisualStyleBackColor = false;
            this.buttonRestartAllServices.Click += new System.EventHandler(this.ButtonRestartAllServicesClick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einstellungenToolStripMenuItem,
            this.inTrayMinimierenToolStripMenuItem,
            this.beendenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            resources.ApplyResources(this.dateiToolStripMenuItem, "dateiToolStripMenuItem");
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            resources.ApplyResources(this.einstellungenToolStripMenuItem, "einstellungenToolStripMenuItem");
            this.einstellungenToolStripMenuItem.Click += new System.EventHandler(this.PropertiesToolStripMenuItemClick);
            // 
            // inTrayMinimierenToolStripMenuItem
            // 
            this.inTrayMinimierenToolStripMenuItem.Name = "inTrayMinimierenToolStripMenuItem";
            resources.ApplyResources(this.inTrayMinimierenToolStripMenuItem, "inTrayMinimierenToolStripMenuItem");
            this.inTrayMinimierenToolStripMenuItem.Click += new System.EventHandler(this.InTrayMinimierenToolStripMenuItemClick);
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            resources.ApplyResources(this.beendenToolStripMenuItem, "beendenToolStripMenuItem");
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItemClick);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Click += new System.EventHandler(this.Panel1Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.Click += new System.EventHandler(this.Panel2Click);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.Click += new System.EventHandler(this.Panel3Click);
            // 
            // LabelVersion
            // 
            resources.ApplyResources(this.LabelVersion, "LabelVersion");
            this.LabelVersion.Name = "LabelVersion";
            // 
            // ProgressBarWorking
            // 
            resources.ApplyResources(this.ProgressBarWorking, "ProgressBarWorking");
            this.ProgressBarWorking.Name = "ProgressBarWorking";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.SystemColors.HotTrack;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(10)))));
            this.panel6.Controls.Add(this.panel4);
            this.panel6.Controls.Add(this.panel2);
            this.panel6.Controls.Add(this.panel1);
            this.panel6.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.panel6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Panel6MouseDown);
            this.panel6.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Panel6MouseMove);
            // 
            // labelActions
            // 
            this.labelActions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            resources.ApplyResources(this.labelActions, "labelActions");
            this.labelActions.Name = "labelActions";
            // 
            // labelServices
            // 
            this.labelServices.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
            resources.ApplyResources(this.labelServices, "labelServices");
            this.labelServices.Name = "labelServices";
            // 
            // ServiceManagerForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ControlBox = false;
            this.Controls.Add(this.labelServices);
            this.Controls.Add(this.listViewSolneDorServices);
            this.Controls.Add(this.labelActions);
            this.Controls.Add(this.buttonRestartAllServices);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.ProgressBarWorking);
            this.Controls.Add(this.LabelVersion);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.menuStrip1);
            this.ForeColor = System.Drawing.Color.Silver;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceManagerForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ServiceManagerFormFormClosing);
            this.Load += new System.EventHandler(this.ServiceManagerFormLoad);
            this.DoubleClick += new System.EventHandler(this.ServiceManagerFormDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ServiceManagerForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ServiceManagerFormMouseMove);
            this.contextMenuStripTray.ResumeLayout(false);
            this.contextMenuStripServiceItem.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
