/*
 * Runs a tray window that watches a fixed set of services on the local machine and stops, starts
 * or restarts them on request. A 500 ms timer drives UpdateAll, which refreshes states through
 * Localhost, rebuilds the list when a status changed, and locks the controls while any service is
 * pending or a restart wait is running. Stops run on thread-pool threads and report back through
 * StatusCallBack, which counts them down under Lockobject and, when a restart was requested, waits
 * the configured time and starts the services again. Actions that need administrator rights
 * relaunch the executable elevated with a command word and close this instance; a command word
 * given to the constructor is run by a one-shot timer one second later.
 */
#region Usings

using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Principal;
using System.Collections.Generic;
using System.Resources;
using System.Globalization;
using System.ServiceProcess;
using DorvaTro.Properties;

#endregion

namespace DorvaTro
{
    public partial class ServiceManagerForm : Form
    {

        #region Fields

        /// <summary>
        /// Supported neutral cultures; a requested or current culture is accepted when its parent
        /// matches one of these by name.
        /// </summary>
        private static List<CultureInfo> AllCultures;

        /// <summary>
        /// Created once in ServiceManagerFormLoad and installed as the list view's sorter; the
        /// column click handler changes its column and order.
        /// </summary>
        private ListViewColumnSorter LvwColumnSorter;
        /// <summary>
        /// Set from the constructor; when true the first timerInit tick hides the form instead of
        /// filling the list.
        /// </summary>
        private bool AutostartCalled;
        /// <summary>
        /// Stopping and Starting are set while a stop or start is in progress; Stopping is cleared
        /// on the worker thread in DoWaitForStatus.
        /// </summary>
        private bool Stopping;
        private bool Starting;
        /// <summary>
        /// Decides what FormClosing does: false hides the window to the tray, true lets the form
        /// close.
        /// </summary>
        private bool Exit;
        /// <summary>
        /// When true, the stop that brings StopAllDone back to zero triggers the wait and restart
        /// in StatusCallBack, which clears the flag.
        /// </summary>
        public bool MarkedForRestart;
        /// <summary>
        /// Set by StatusCallBack after each finished stop and cleared again by the next UpdateAll.
        /// </summary>
        private bool OperationDone;
        /// <summary>
        /// Set by the tray double-click so a single-click handler that is still waiting does not
        /// also show the balloon.
        /// </summary>
        private bool Doubleclicked;
        public bool HasAdminRights;
        /// <summary>
        /// Count of stops still running; raised in StopThisService and lowered in StatusCallBack,
        /// both under Lockobject.
        /// </summary>
        private int StopAllDone;
        /// <summary>
        /// Written only by ResetProgressBar.
        /// </summary>
        private int NumberOfServicesToStop;

        /// <summary>
        /// Mirrors the last LockUI call so UpdateAll switches the controls only when the busy state
        /// changes.
        /// </summary>
        private bool UILocked;

        /// <summary>
        /// Base name of the localized string resources, built from this form's namespace.
        /// </summary>
        public static string ResName = typeof(ServiceManagerForm).Namespace + ".ServiceManagerResource";
        /// <summary>
        /// Source of the localized UI strings; GetString looks them up in the thread's current UI
        /// culture, which the constructor sets before any text is loaded.
        /// </summary>
        public static ResourceManager Resources = new ResourceManager(ResName, typeof(ServiceManagerForm).Assembly);

        /// <summary>
        /// Application settings such as AutoHide; filled by ConfigFileHandler.Read in the load
        /// handler and handed by reference to PropertiesForm.
        /// </summary>
        private SSMConfig MyConfigurationData = new SSMConfig();
        /// <summary>
        /// The watched machine; its own configuration supplies ShowBalloon and WaitTime, and its
        /// service entries are what every stop, start and refresh works on.
        /// </summary>
        Machine Localhost = new Machine();

        public string Hostname = "";
        /// <summary>
        /// Command word from the constructor, run once by TimerLastCommandTick.
        /// </summary>
        private string Lastcommand = "";

        /// <summary>
        /// Guards StopAllDone, MarkedForRestart and ServicesToRestart between the UI thread and the
        /// stop callbacks.
        /// </summary>
        private object Lockobject = new object();
        /// <summary>
        /// Services to start again after a restart; when empty, StatusCallBack starts the full set
        /// instead.
        /// </summary>
        private List<ServiceController> ServicesToRestart = new List<ServiceController>();
        /// <summary>
        /// End of the post-stop wait; until this moment UpdateAll keeps the progress bar running
        /// and the UI locked.
        /// </summary>
        private DateTime WaitingWillEndAt = DateTime.Now;

        /// <summary>
        /// Negated cursor offset inside the pressed control, used to drag the window by its client
        /// area.
        /// </summary>
        private Point MyMousePosition;


        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the thread culture and AllCultures untouched and runs no command.
        /// </summary>
        public ServiceManagerForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chooses the thread culture before InitializeComponent so resources load in that
        /// language, then records the autostart flag and any command word.
        /// </summary>
        public ServiceManagerForm(string lastcommand, bool autostart, string cultureString)
        {

            // Rebuilt on every construction, since the list is static.
            AllCultures = new List<CultureInfo>();
            AllCultures.Add(new CultureInfo("en"));
            AllCultures.Add(new CultureInfo("de"));
            AllCultures.Add(new CultureInfo("fr"));
            AllCultures.Add(new CultureInfo("ru"));
            AllCultures.Add(new CultureInfo("tr"));
            AllCultures.Add(new CultureInfo("nl"));
            // A string such as "de-DE" is tried directly; shorter input, including an empty
            // string, keeps the current culture if its parent is supported.
            if (cultureString.Length >= 2)
            {
                try
                {
                    // An unknown culture name throws here and lands in the catch below, which
                    // falls back to en-US.
                    CultureInfo CmdLineCulture = new CultureInfo(cultureString);
                    bool IsSupported = false;
                    foreach (CultureInfo ci in AllCultures)
                    {
                        // Compared through the parent, so "de-DE" matches the entry "de" and the
                        // thread gets the specific de-DE culture; "zh-CN" matches nothing and
                        // falls back to en-US.
                        if (ci.ToString().Equals(CmdLineCulture.Parent.ToString()))
                        {
                            IsSupported = true;
                            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureString.Trim());
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureString.Trim());
                            break;
                        }
                    }

                    if (!IsSupported)
                    {
                        CultureInfo FallbackCulture = new CultureInfo("en-us");
                        Thread.CurrentThread.CurrentCulture = FallbackCulture;
                        Thread.CurrentThread.CurrentUICulture = FallbackCulture;
                    }
                }
                catch 
                {
                    try
                    {
                        CultureInfo FallbackCulture = new CultureInfo("en-us");
                        Thread.CurrentThread.CurrentCulture = FallbackCulture;
                        Thread.CurrentThread.CurrentUICulture = FallbackCulture;
                    }
                    catch
                    {
                        // Fallback culture is not supported by the system!
                    }
                }
            }

            else
            {
                // Same parent check against the culture the thread already has; only an
                // unsupported one is replaced.
                try
                {
                    bool IsSupported = false;
                    foreach (CultureInfo ci in AllCultures)
                    {
                        if (ci.ToString().Equals(Thread.CurrentThread.CurrentCulture.Parent.ToString()))
                        {
                            IsSupported = true;
                            break;
                        }
                    }

                    if (!IsSupported)
                    {
                        CultureInfo FallbackCulture = new CultureInfo("en-us");
                        Thread.CurrentThread.CurrentCulture = FallbackCulture;
                        Thread.CurrentThread.CurrentUICulture = FallbackCulture;
                    }
                }
                catch
                {
                    // Fallback culture is not supported by the system!
                }
            }

            AutostartCalled = autostart;
            // Runs after the culture is set, so ApplyResources picks the localized texts and
            // layout.
            InitializeComponent();

            // The command is not run here. timerLastCommand fires once after 1000 ms, after
            // ServiceManagerFormLoad has read the configuration and initialised Localhost.
            if (!lastcommand.ToLower().Equals(""))
            {
                Lastcommand = lastcommand;
                timerLastCommand.Enabled = true;
                timerLastCommand.Start();
            }
        }

        #endregion
#region Methods

        #region UI

        /// <summary>
        /// Sets the caption images, reads the settings, installs the sorter, shows the version and
        /// reads the admin flag, then calls Localhost.Init once the configuration has been read
        /// into it. Read errors are ignored, leaving the values the SSMConfig objects were created
        /// with.
        /// </summary>
        private void ServiceManagerFormLoad(object sender, EventArgs e)
        {

            panel2.BackgroundImage = Properties.Resources.closebutton;
            panel1.BackgroundImage = Properties.Resources.minimaze;
            panel3.BackgroundImage = Properties.Resources.config_unmarked;
            panel4.BackgroundImage = Properties.Resources.Logo;

            try
            {
                ConfigFileHandler.Read(ref MyConfigurationData, ref Localhost.MyConfigurationData);
            }
            catch { }

            // Guard keeps a single sorter if the load handler runs again.
            if (LvwColumnSorter == null)
            {
                LvwColumnSorter = new ListViewColumnSorter();
                listViewSolneDorServices.ListViewItemSorter = LvwColumnSorter;
            }
            try
            {
                // Version of the executing assembly, prefixed by a localized label.
                LabelVersion.Text = Resources.GetString("StringVersion") + ": " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch { }

            try
            {
                // The admin flag is read once here; GetAdminRights reads it again before each
                // protected action.
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);

                // Finally, check whether the current Windows account is a member of the administrative group
                HasAdminRights = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch { }

            Localhost.Init();

        }

        /// <summary>
        /// Closing only hides the window unless Exit was set; a Windows shutdown sets Exit so the
        /// session can end.
        /// </summary>
        private void ServiceManagerFormFormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                Exit = true;
            }
            if (!Exit)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void Button1Click(object sender, EventArgs e)
        {
            StopAllSolneDorServices();
        }

        private void Button2Click(object sender, EventArgs e)
        {
            StartAllSolneDorServices();
        }

        private void ServiceManagerFormDoubleClick(object sender, EventArgs e)
        {

        }

        private void ToolStripMenuItemStopClick(object sender, EventArgs e)
        {
            StopAllSolneDorServices();
        }

        private void ToolStripMenuItemStartClick(object sender, EventArgs e)
        {
            StartAllSolneDorServices();
        }

        private void ToolStripMenuItemExitClick(object sender, EventArgs e)
        {
            Exit = true;
            Close();
        }

        private void ToolStripMenuItemShowClick(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
            Show();
            BringToFront();
        }

        private void NotifyIconCoreClick(object sender, EventArgs e)
        {

        }

        private void NotifyIconCoreMouseMove(object sender, MouseEventArgs e)
        {



        }

        /// <summary>
        /// Waits 200 ms and pumps messages so that a double-click arriving in that time can run
        /// NotifyIconCoreMouseDoubleClick and set Doubleclicked first; only a plain left click then
        /// shows the status balloon for 10 s and starts the 15 s timer that removes it.
        /// </summary>
        private void NotifyIconCoreMouseClick(object sender, MouseEventArgs e)
        {
            Doubleclicked = false;
            Thread.Sleep(200);
            Application.DoEvents();

            if (e.Button == MouseButtons.Left && !Doubleclicked)
            {
                Doubleclicked = false;
                try
                {
                    notifyIconCore.ShowBalloonTip(10000);
                    timerKillBallonText.Start();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Stops, through StopCMMDB, only the service held in Localhost.MDS.
        /// </summary>
        private void ButtonCMStartClick(object sender, EventArgs e)
        {
            StopCMMDB();
        }

        private void ToolStripMenuItemStopCMClick(object sender, EventArgs e)
        {

            StopCMMDB();
        }

        private void ToolStripMenuItemRestartAllClick(object sender, EventArgs e)
        {
            RestartAllServices();
        }

        private void LabelVersionClick(object sender, EventArgs e)
        {

        }

        private void ListViewSolneDorServicesColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == LvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (LvwColumnSorter.Order == SortOrder.Ascending)
                {
                    LvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    LvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                LvwColumnSorter.SortColumn = e.Column;
                LvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            listViewSolneDorServices.Sort();
        }

        private void ExitToolStripMenuItemClick(object sender, EventArgs e)
        {
            Exit = true;
            Close();
        }

        /// <summary>
        /// Exit false makes FormClosing cancel the close and hide the window to the tray.
        /// </summary>
        private void InTrayMinimierenToolStripMenuItemClick(object sender, EventArgs e)
        {
            Exit = false;
            Close();
        }

        /// <summary>
        /// After PropertiesForm.Open, clearing the items makes the next UpdateAll rebuild the list,
        /// since an empty list always triggers a rebuild.
        /// </summary>
        private void PropertiesToolStripMenuItemClick(object sender, EventArgs e)
        {

            PropertiesForm PropertiesForm = new PropertiesForm();
            PropertiesForm.Open(ref MyConfigurationData, ref Localhost.MyConfigurationData);

            listViewSolneDorServices.Items.Clear();
        }

        /// <summary>
        /// Restarts the selected services: each one and its running dependents go into
        /// ServicesToRestart, each selected service is stopped, and StatusCallBack starts the list
        /// once the last stop ends. It checks no rights itself; opening the item menu already
        /// called GetAdminRights.
        /// </summary>
        private void NeustartToolStripMenuItemClick(object sender, EventArgs e)
        {
            lock (Lockobject)
            {
                // Reset under the lock because callbacks from earlier stops decrement the counter
                // on other threads. Held until every stop is counted, as in StopAllSolneDorServices.
                StopAllDone = 0;
                MarkedForRestart = true;

                ServicesToRestart.Clear();

                // With two selected services the count goes 0, 1, 2 here; the two callbacks bring
                // it to 1 and then 0, and only the second one restarts.
                for (int i = 0; i < listViewSolneDorServices.SelectedItems.Count; i++)
                {
                    SolneDorService tempService = ((ListViewItemService)listViewSolneDorServices.SelectedItems[i]).ParentService;
                    ServicesToRestart.Add(tempService.Service);

                    // ServiceController.Stop also stops dependent services, so running dependents
                    // are recorded here to be started again afterwards.
                    foreach (ServiceController sc in tempService.Service.DependentServices)
                    {
                        if (!(ServicesToRestart.Contains(sc)) && (sc.Status == ServiceControllerStatus.Running))
                        {
                            ServicesToRestart.Add(sc);
                        }
                    }

                    StopThisService(tempService);
                }
            }
        }

        private void ResetProgressBar()
        {
            ResetProgressBar(0);
        }

        /// <summary>
        /// Stores the count only; the progress bar itself is advanced by UpdateAll.
        /// </summary>
        private void ResetProgressBar(int numberofOperations)
        {
            NumberOfServicesToStop = numberofOperations;
        }

        /// <summary>
        /// Stops the selected services without a restart: the restart list is emptied and
        /// MarkedForRestart is left as it is. Each stop is wrapped so one failure does not skip the
        /// rest.
        /// </summary>
        private void AnhaltenToolStripMenuItemClick(object sender, EventArgs e)
        {
            ServicesToRestart.Clear();
            ResetProgressBar(listViewSolneDorServices.SelectedItems.Count);

            for (int i = 0; i < listViewSolneDorServices.SelectedItems.Count; i++)
            {
                try
                {
                    StopThisService(((ListViewItemService)listViewSolneDorServices.SelectedItems[i]).ParentService);
                }
                catch
                {
                }
            }
            listViewSolneDorServices.SelectedItems.Clear();
        }

        /// <summary>
        /// Starts the selected services one after another on the UI thread, each waiting up to 20 s
        /// in Start.
        /// </summary>
        private void StartenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewSolneDorServices.SelectedItems.Count; i++)
            {
                StartThisService(((ListViewItemService)listViewSolneDorServices.SelectedItems[i]).ParentService);
            }
        }

        #endregion

        #region Services

        /// <summary>
        /// Stops only the service held in Localhost.MDS; without rights the executable is
        /// relaunched elevated with "stopcmmdb" and this instance closes.
        /// </summary>
        private void StopCMMDB()
        {
            if (HasAdminRights)
            {
                ServicesToRestart.Clear();
                Stop(Localhost.MDS.Service);
            }
            else
            {
                GetAdminRights("stopcmmdb");
            }

        }

        /// <summary>
        /// Skips entries marked NotInstalled. The counter is raised before the stop begins, so its
        /// callback cannot lower it first; the lock is reentrant, so callers already holding
        /// Lockobject can call this.
        /// </summary>
        private void StopThisService(SolneDorService service)
        {
            try
            {
                if (!service.NotInstalled)
                {
                    lock (Lockobject)
                    {
                        StopAllDone++;
                    }
                    
                        Stop(service.Service);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the services in a fixed order, the updater ones first and CORE last; MDS is
        /// stopped in place of CORE only when CORE is marked NotInstalled. Without rights it
        /// relaunches elevated with "stopallandrestart" when a restart was requested, else
        /// "stopall".
        /// </summary>
        private void StopAllSolneDorServices()
        {
            if (HasAdminRights)
            {
                ServicesToRestart.Clear();
                // Held until every stop is counted, so that a stop which ends at once cannot
                // bring the count back to zero and start the restart early.
                lock (Lockobject)
                {
                    StopAllDone = 0;
                

                    StopThisService(Localhost.UPDATER);

                    StopThisService(Localhost.UPDATESVR);

                    StopThisService(Localhost.OPC);

                    StopThisService(Localhost.VA);


                    StopThisService(Localhost.DM);
                    try
                    {
                        if (Localhost.CORE.NotInstalled)
                        {
                            StopThisService(Localhost.MDS);
                        }
                        else
                        {
                            StopThisService(Localhost.CORE);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                if (MarkedForRestart)
                {
                    GetAdminRights("stopallandrestart");
                    
                }
                else
                {
                    GetAdminRights("stopall");
                }
            }
        }

        /// <summary>
        /// Returns at once: the stop runs on a thread-pool thread through AsyncWaitForStatus, and
        /// StatusCallBack reports its end.
        /// </summary>
        private void Stop(ServiceController service)
        {
            try
            {
                Stopping = true;

                OperationDone = false;

                AsyncWaitForStatus(service);
            }
            catch
            {
                Stopping = false;
            }
        }

        /// <summary>
        /// Errors are ignored so one failing service does not break the caller's sequence.
        /// </summary>
        private void StartThisService(SolneDorService service)
        {
            try
            {
                Start(service.Service);

            }
            catch { }
        }

        /// <summary>
        /// Starts in the reverse of the stop order, CORE first; each Start blocks for up to 20 s on
        /// whichever thread calls this, including the callback thread after a restart.
        /// </summary>
        private void StartAllSolneDorServices()
        {
            if (HasAdminRights)
            {
                StartThisService(Localhost.CORE);
                StartThisService(Localhost.DM);
                StartThisService(Localhost.VA);
                StartThisService(Localhost.OPC);
                StartThisService(Localhost.UPDATESVR);
                StartThisService(Localhost.UPDATER);
            }
            else
            {
                GetAdminRights("startall");
            }
        }

        /// <summary>
        /// Only entries not marked NotInstalled are refreshed; errors from Refresh are ignored.
        /// </summary>
        private void RefreshThisService(SolneDorService service)
        {
            if (!service.NotInstalled)
            {
                try
                {
                    service.Service.Refresh();
                }
                catch { }
            }
        }

        /// <summary>
        /// Blocks until the service reports Running or 20 s pass; a timeout or start error is
        /// ignored and Starting is cleared either way.
        /// </summary>
        private void Start(ServiceController service)
        {
            Starting = true;
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(20000);
                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch { }
            Starting = false;
        }

        #endregion

        #region Operation

        /// <summary>
        /// Called every 500 ms by timerCheckServices and once by timerInit. It refreshes states,
        /// rebuilds the list when any status changed or the list is empty, animates the progress
        /// bar and locks the UI while work is pending, updates the balloon text, and finally copies
        /// each status into OldStatus so the next tick compares against this one.
        /// </summary>
        private void UpdateAll()
        {
            try
            {
                if (OperationDone)
                {
                    OperationDone = false;
                }

            }
            catch { }

            try
            {
                Localhost.RefreshStates();
                

                // The empty-list check also covers the first tick and the clears done after the
                // settings dialogs.
                if (DidAnyStatusChanged(Localhost) || (listViewSolneDorServices.Items.Count < 1))
                {
                    listViewSolneDorServices.Items.Clear();
                    listViewSolneDorServices.ShowItemToolTips = true;
                    // Columns are added only once; each gets half the list width.
                    if (listViewSolneDorServices.Columns.Count == 0)
                    {
                        listViewSolneDorServices.Columns.Clear();
                        listViewSolneDorServices.Columns.Add(Resources.GetString("StringServiceName"));
                        listViewSolneDorServices.Columns.Add(Resources.GetString("StringServiceState"));
                        try
                        {
                            listViewSolneDorServices.Columns[0].Width = listViewSolneDorServices.Width / 2;
                            listViewSolneDorServices.Columns[1].Width = listViewSolneDorServices.Width / 2;
                        }
                        catch { }

                    }
                    Localhost.AddServicesToListView(listViewSolneDorServices);
                }

                // The bar climbs by 1 per 500 ms tick and wraps: at 100 the next tick sets 0, so
                // one sweep takes about 50 s.
                if (IsAnyStatusPending(Localhost) || (WaitingWillEndAt > DateTime.Now))
                {
                    if (ProgressBarWorking.Value < 100)
                            ProgressBarWorking.Value += 1;
                    else
                        ProgressBarWorking.Value = 0;
                    if (!UILocked)
                    {
                        LockUI(true);
                    }
                }
                else if (UILocked)
                {
                    LockUI(false);
                }



                notifyIconCore.BalloonTipText = "";
                string temp = Localhost.GetAllServicesAsBText();
                // Status text longer than 128 characters is replaced by a short localized message.
                if (temp.Length > 128)
                {
                    temp = Resources.GetString("StringBalloonFull");
                }

                notifyIconCore.BalloonTipText = temp;

                // Old states are stored on every path, including an error from the balloon, so one
                // change shows at most one balloon.
                try
                {
                    if (DidAnyStatusChanged(Localhost) && Localhost.MyConfigurationData.ShowBalloon)
                    {
                        SetAllOldStates(Localhost);
                        notifyIconCore.ShowBalloonTip(10000);
                    }
                    else
                    {
                        SetAllOldStates(Localhost);
                    }
                }
                catch
                {
                    SetAllOldStates(Localhost);
                }

            }
            catch { }

        }

        /// <summary>
        /// Rechecks membership in the Administrators role. Without it, the executable is started
        /// again with the "runas" verb, which asks Windows for elevation, and the command word as
        /// its arguments; this instance then closes whether or not that start succeeded, also when
        /// the elevation prompt is declined. With rights it does nothing else.
        /// </summary>
        public void GetAdminRights(string command)
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            // Finally, check whether the current Windows account is a member of the administrative group
            HasAdminRights = principal.IsInRole(WindowsBuiltInRole.Administrator);

            if (!HasAdminRights)
            {
                ProcessStartInfo info = new ProcessStartInfo();
                info.UseShellExecute = true;
                info.WorkingDirectory = Environment.CurrentDirectory;
                info.FileName = Application.ExecutablePath;

                info.Verb = "runas";
                info.Arguments = command;

                try
                {
                    Process.Start(info);
                }
                catch 
                { 
                
                }

                Exit = true;
                Close();
            }
        }

        /// <summary>
        /// True only when both flags are set: with Starting false it returns Starting, otherwise it
        /// returns Stopping.
        /// </summary>
        public bool IsStartingAndStopping()
        {
            return Starting ? Stopping : Starting;
        }
        private void TimerCheckServicesTick(object sender, EventArgs e)
        {
            UpdateAll();
        }

        /// <summary>
        /// Stops at the first service whose status differs from its stored OldStatus; entries
        /// marked NotInstalled never count as changed.
        /// </summary>
        private bool DidAnyStatusChanged(Machine machine)
        {
            bool result = false;

            foreach (SolneDorService service in machine.Items)
            {
                if (DidThisChange(service))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        private bool IsAnyStatusPending(Machine machine)
        {
            bool result = false;

            foreach (SolneDorService service in machine.Items)
            {
                if (IsThisPending(service))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        private bool DidThisChange(SolneDorService service)
        {
            if (!service.NotInstalled)
            {
                if (service.OldStatus != service.Service.Status)
                {
                    return true;
                }
                else { return false; }
            }
            else { return false; }
        }
        /// <summary>
        /// Matches any status name containing "Pending", such as StartPending or StopPending;
        /// entries marked NotInstalled count as not pending.
        /// </summary>
        private bool IsThisPending(SolneDorService service)
        {
            if (!service.NotInstalled)
            {
                if (service.Service.Status.ToString().Contains("Pending"))
                {
                    return true;
                }
                else { return false; }
            }
            else { return false; }
        }


        /// <summary>
        /// Entries marked NotInstalled are skipped, so their Service is never read.
        /// </summary>
        private void SetThisOldState(SolneDorService service)
        {
            if (!service.NotInstalled)
            {
                service.OldStatus = service.Service.Status;
            }
        }

        private void SetAllOldStates(Machine machine)
        {
            foreach (SolneDorService service in machine.Items)
            {
                SetThisOldState(service);
            }
        }

        private void SetOldState()
        {
            SetAllOldStates(Localhost);
        }


        private void NotifyIconCoreBalloonTipShown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// One-shot: the timer disables itself on its first tick.
        /// </summary>
        private void TimerInitTick(object sender, EventArgs e)
        {

            timerInit.Enabled = false;
            // MyConfigurationData was filled in ServiceManagerFormLoad, which runs before this first
            // tick.
            if (AutostartCalled || MyConfigurationData.AutoHide)
            {
                Hide();
            }
            else
            {
                UpdateAll();
            }
        }

        /// <summary>
        /// Removes a balloon after 15 s by hiding and reshowing the tray icon. The timer is enabled
        /// at construction, so it also fires once 15 s after start.
        /// </summary>
        private void TimerKillBallonTextTick(object sender, EventArgs e)
        {
            timerKillBallonText.Stop();
            notifyIconCore.Visible = false;
            Thread.Sleep(10);
            notifyIconCore.Visible = true;
        }

        /// <summary>
        /// A balloon closed early stops the timer, so the icon is not toggled later.
        /// </summary>
        private void NotifyIconCoreBalloonTipClosed(object sender, EventArgs e)
        {
            timerKillBallonText.Stop();
        }

        private void NotifyIconCoreDoubleClick(object sender, EventArgs e)
        {
        }

        private void ContextMenuStripTrayOpening(object sender, CancelEventArgs e)
        {

        }

        #endregion

        #region Background nonsense

        /// <summary>
        /// Signature of DoWaitForStatus, so it can be run through the delegate's BeginInvoke.
        /// </summary>
        public delegate void DoWaitDelegate(ServiceController service);

        /// <summary>
        /// Runs DoWaitForStatus on a thread-pool thread and has StatusCallBack called on that
        /// thread when it ends.
        /// </summary>
        private void AsyncWaitForStatus(ServiceController service)
        {

            DoWaitDelegate dlgt = new DoWaitDelegate(DoWaitForStatus);
            AsyncCallback cb = new AsyncCallback(StatusCallBack);
            dlgt.BeginInvoke(service, cb, null);
        }

        /// <summary>
        /// Worker side of a stop: asks the service to stop and waits up to 20 s for Stopped; errors
        /// and timeouts are ignored, so the callback runs in every case.
        /// </summary>
        private void DoWaitForStatus(ServiceController service)
        {
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(20000);
                service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            }
            catch { }
            Stopping = false;
        }
         
        /// <summary>
        /// Runs once per finished stop, on a worker thread. It lowers the count; the callback that
        /// reaches zero with MarkedForRestart set clears the flag, waits WaitTime seconds and
        /// starts ServicesToRestart or, if that list is empty, the full set. Example: WaitTime 5
        /// sets WaitingWillEndAt five seconds ahead, which keeps UpdateAll showing the busy state
        /// during the sleep.
        /// </summary>
        private void StatusCallBack(IAsyncResult ar)
        {
            lock (Lockobject)
            {
                StopAllDone--;
                if (MarkedForRestart && (StopAllDone == 0))
                {
                    MarkedForRestart = false;
                    try
                    {
                        // WaitingWillEndAt is set before sleeping so the UI thread sees the wait;
                        // the sleep and the starts run with the lock held, so callers that take
                        // Lockobject, including the stop handlers on the UI thread, block until
                        // they finish.
                        WaitingWillEndAt = DateTime.Now + new System.TimeSpan(0, 0, Localhost.MyConfigurationData.WaitTime);
                        Thread.Sleep(Localhost.MyConfigurationData.WaitTime * 1000);
                    }
                    catch { }
                    if (ServicesToRestart.Count > 0)
                    {
                        // Start is synchronous, so these run one after another, each for up to 20
                        // s.
                        ServicesToRestart.ForEach(s => Start(s));
                    }
                    else
                    {
                        StartAllSolneDorServices();
                    }
                    OperationDone = true;
                }
                else
                {
                    OperationDone = true;
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Sets Doubleclicked for the single-click handler that may still be waiting, then restores
        /// and activates the window.
        /// </summary>
        private void NotifyIconCoreMouseDoubleClick(object sender, MouseEventArgs e)
        {
            Doubleclicked = true;
            WindowState = FormWindowState.Normal;
            Show();
            BringToFront();
            Activate();
        }

        /// <summary>
        /// One-shot: stops its own timer and runs the stored command word, matched
        /// case-insensitively against the four words GetAdminRights may pass; each shows a 2 s
        /// balloon with a localized message. An unknown word does nothing.
        /// </summary>
        private void TimerLastCommandTick(object sender, EventArgs e)
        {
            timerLastCommand.Stop();
            if (Lastcommand.ToLower().Equals("stopallandrestart"))
            {
                RestartAllServices();
                notifyIconCore.BalloonTipText = Resources.GetString("StringWaitRestartAll");
                notifyIconCore.ShowBalloonTip(2000);
            }

            if (Lastcommand.ToLower().Equals("stopall"))
            {
                StopAllSolneDorServices();
                notifyIconCore.BalloonTipText = Resources.GetString("StringWaitStopAll");
                notifyIconCore.ShowBalloonTip(2000);
            }

            if (Lastcommand.ToLower().Equals("startall"))
            {
                StartAllSolneDorServices();
                notifyIconCore.BalloonTipText = Resources.GetString("StringWaitStoartAll");
                notifyIconCore.ShowBalloonTip(2000);
            }

            if (Lastcommand.ToLower().Equals("stopcmmdb"))
            {
                StopCMMDB();
                notifyIconCore.BalloonTipText = Resources.GetString("StringWaitStopCM");
                notifyIconCore.ShowBalloonTip(2000);
            }
        }

        private void ButtonRestartAllServicesClick(object sender, EventArgs e)
        {
            RestartAllServices();
        }

        /// <summary>
        /// The flag is set before stopping so the admin path restarts from StatusCallBack and the
        /// non-admin path relaunches with "stopallandrestart".
        /// </summary>
        public void RestartAllServices()
        {
            MarkedForRestart = true;
            StopAllSolneDorServices();
        }

        /// <summary>
        /// Opening a service's context menu checks rights first; without them the executable
        /// relaunches elevated with an empty command and this instance closes.
        /// </summary>
        private void ContextMenuStripServiceItemOpening(object sender, CancelEventArgs e)
        {

            GetAdminRights("");

        }


        private void TimerProgressbarTick(object sender, EventArgs e)
        {

        }

        private void TimerProgressWaitTick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// While uilock is true, shows the wait cursor and progress bar and disables the buttons,
        /// the main menu and both context menus; false reverses all of it.
        /// </summary>
        private void LockUI(bool uilock)
        {
            UILocked = uilock;
            if (uilock)
            {
                Cursor = Cursors.WaitCursor;
                ProgressBarWorking.Visible = true;
            }
            else
            {
                Cursor = Cursors.Arrow;
                ProgressBarWorking.Visible = false;
            }
            contextMenuStripTray.UseWaitCursor = uilock;
            button1.Enabled = !uilock;
            button2.Enabled = !uilock;
            buttonRestartAllServices.Enabled = !uilock;
            menuStrip1.Enabled = !uilock;
            contextMenuStripServiceItem.Enabled = !uilock;
            contextMenuStripTray.Enabled = !uilock;
        }

        private void ButtonPropertiesClick(object sender, EventArgs e)
        {
            PropertiesForm PropertiesForm = new PropertiesForm();
            PropertiesForm.Open(ref MyConfigurationData, ref Localhost.MyConfigurationData);
            listViewSolneDorServices.Items.Clear();
        }

        /// <summary>
        /// Caption panel that hides the window to the tray, since FormClosing cancels the close
        /// when Exit is false.
        /// </summary>
        private void Panel1Click(object sender, EventArgs e) 
        {
            Exit = false;
            Close();
        }

        /// <summary>
        /// Caption panel that really closes the form by setting Exit first.
        /// </summary>
        private void Panel2Click(object sender, EventArgs e) 
        {
            Exit = true;
            Close();
        }

        /// <summary>
        /// Caption panel that opens the settings; clearing the items makes the next UpdateAll
        /// rebuild the list.
        /// </summary>
        private void Panel3Click(object sender, EventArgs e)
        {
            PropertiesForm PropertiesForm = new PropertiesForm();
            PropertiesForm.Open(ref MyConfigurationData, ref Localhost.MyConfigurationData);

            listViewSolneDorServices.Items.Clear();
        }

        /// <summary>
        /// Stores the negated press point in client coordinates; the move handler adds it to the
        /// screen cursor position. Example: pressed at (30, 10), cursor later at (500, 300), so the
        /// window moves to (470, 290).
        /// </summary>
        private void ServiceManagerForm_MouseDown(object sender, MouseEventArgs e)
        {
            this.MyMousePosition = new Point(-e.X, -e.Y);
        }

        private void ServiceManagerFormMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point mouseCurrentPosition = Control.MousePosition;
                mouseCurrentPosition.Offset(MyMousePosition.X, MyMousePosition.Y);
                this.Location = mouseCurrentPosition;
            }
        }

        private void StatusStrip1ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Same drag for the caption panel; here e.X and e.Y are relative to panel6.
        /// </summary>
        private void Panel6MouseDown(object sender, MouseEventArgs e)
        {
            this.MyMousePosition = new Point(-e.X, -e.Y);
        }

        private void Panel6MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point mouseCurrentPosition = Control.MousePosition;
                mouseCurrentPosition.Offset(MyMousePosition.X, MyMousePosition.Y);
                this.Location = mouseCurrentPosition;
            }
        }
    }
}
