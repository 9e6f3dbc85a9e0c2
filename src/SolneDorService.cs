/*
 * Wraps one Windows service, found by its service name, together with a short display name and a
 * description. Init binds a ServiceController and records whether the service exists. The other
 * methods then show its state as a text line or a list view row. They read Service.Status, which
 * updates when Machine.RefreshStates calls Refresh. Status texts come from the resource file, and
 * the English literals are kept if that lookup throws.
 */
using System;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Reflection;

namespace DorvaTro
{
	public class SolneDorService
	{
		public String Name = "";
		public String NameShort = "";
		public String Description = "";
		
		public ServiceController Service;
		
		public ServiceControllerStatus OldStatus = ServiceControllerStatus.Stopped;
		
		public bool NotInstalled = false;

        public static string ResName = typeof(ServiceManagerForm).Namespace + ".ServiceManagerResource";
        public static ResourceManager Resources = new ResourceManager(ResName, typeof(ServiceManagerForm).Assembly);

        public SolneDorService(string name, string nameshort, string description)
		{
			Name = name;
			NameShort = nameshort;
			Description = description;
		}
		
		public bool Init()
		{
			bool retval = false;
			try
			{
				Service = new ServiceController(Name);
                // The constructor doesn't check that the service exists, so reading CanStop is
                // what fails for a missing service and sends control to the catch.
                retval = Service.CanStop;
			}
			catch
			{
				// Later methods check NotInstalled before they read Service.
				this.NotInstalled = true;
			}
			
			return retval;
		}
		
		public String GetServiceAsBText()
        {
			string running = "running";
			string stopped = "stopped";
			try
			{
				running = Resources.GetString("StringRunning");
				stopped = Resources.GetString("StringStopped");
			}
			catch {}
			
			
            // The result is a line such as "CORE: stopped\n", or an empty string for a missing
            // service, which Machine filters out.
            if (!this.NotInstalled)
                return this.NameShort + ": " + (this.Service.Status == ServiceControllerStatus.Running ? running + "\n" : stopped + "\n");
            else
                return "";
        }
        
        public ListViewItemService GetServiceAsListViewItem(bool ShowNotInstalled)
        {
            if (!ShowNotInstalled && this.NotInstalled)
            {
                return null;
            }
            else
            {
            	string running = "running";
            	string stopped = "stopped";
            	try
            	{
            		running = Resources.GetString("StringRunning");
            		stopped = Resources.GetString("StringStopped");
            	}
            	catch {}
            	
                ListViewItemService lvi = new ListViewItemService();
                lvi.Text = this.NameShort;
                lvi.Name = this.NameShort;
                lvi.ToolTipText = this.Description;
                lvi.ParentService = this;
                if (this.NotInstalled)
                {
                    // This text is a literal, not a resource, so it isn't localized.
                    lvi.SubItems.Add("not installed");
                    lvi.ForeColor = SystemColors.WindowText;
                }
                else
                {
                    lvi.SubItems.Add(this.Service.Status == ServiceControllerStatus.Running ? running : stopped);
                    // Running shows green, Stopped shows red, and any other state, such as a
                    // pending start or stop, shows orange.
                    lvi.ForeColor = this.Service.Status == ServiceControllerStatus.Running ? Color.Green : this.Service.Status == ServiceControllerStatus.Stopped ? Color.Red : Color.Orange;
                }
                return lvi;
            }
        }
	}
}
