/*
 * Groups the seven known services into one machine and runs each operation over all of them. Init
 * must run first, because until then every service field is null and Items passes those nulls to
 * the loops. Items builds a fresh list on each call in a fixed order: CORE, DM, MDS, VA, UPDATER,
 * UPDATESVR, OPC. That order is also the order of the text summary and of the list view rows.
 * MyConfigurationData supplies the ShowNotInstalled switch used when filling the list view.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace DorvaTro
{
	public class Machine
	{
		public SolneDorService UPDATER;
		public SolneDorService UPDATESVR;
		public SolneDorService CORE;
		public SolneDorService VA;
		public SolneDorService DM;
		public SolneDorService MDS;
		public SolneDorService OPC;
    public STSConfig MyConfigurationData = new STSConfig();

    public static string ResName = typeof(ServiceManagerForm).Namespace + ".ServiceManagerResource";
    public static ResourceManager Resources = new ResourceManager(ResName, typeof(ServiceManagerForm).Assembly);

    public List<SolneDorService> Items
    {
      get
      {
        List<SolneDorService> result = new List<SolneDorService>();
        result.Add(this.CORE);
        result.Add(this.DM);
        result.Add(this.MDS);
        result.Add(this.VA);
        result.Add(this.UPDATER);
        result.Add(this.UPDATESVR);
        result.Add(this.OPC);
        return result;
      }
    }

    public void Init()
    {
      UPDATER = new SolneDorService("VMS_Updater", "Update", Resources.GetString("StringServiceDescriptionUpdater"));
      UPDATESVR = new SolneDorService("VMS_UpdateSVR", "UpdateSVR", Resources.GetString("StringServiceDescriptionUpdateServer"));
      VA = new SolneDorService("VMS_VA", "VA", Resources.GetString("StringServiceDescriptionVA"));
      DM = new SolneDorService("VMS_DM", "DM", Resources.GetString("StringServiceDescriptionCM"));
      CORE = new SolneDorService("VMS_CORE", "CORE", Resources.GetString("StringServiceDescriptionENT"));
      MDS = new SolneDorService("VMS_MDS", "MDS", Resources.GetString("StringServiceDescriptionMDB"));
      OPC = new SolneDorService("VMS_OPC", "OPC", Resources.GetString("StringServiceDescriptionOPC"));      
      foreach (SolneDorService sts in this.Items)
      {        
        // The result of Init is ignored; a service that can't be found marks itself NotInstalled
        // instead.
        sts.Init();
      }
    }    
		
		public void RefreshStates()
    {
      foreach (SolneDorService sts in this.Items)
      {
        // A failed refresh is swallowed so that one service can't stop the others from refreshing.
        try
        {
          if (!sts.NotInstalled)
            sts.Service.Refresh();
        }
        catch
        {
        }
      }
    }
		
		public string GetAllServicesAsBText()
    {
      string result = "";
      string tmp;
      foreach (SolneDorService sts in this.Items)
      {
        tmp = sts.GetServiceAsBText();
        // A service that is not installed returns an empty string, while any real line such as
        // "VA: running\n" is longer than 2 characters.
        if (tmp.Length > 2)
          result += tmp;
      }
      return result;
    }
		
		public void UpdateListView(ListView lv)
    {
      lv.Items.Clear();
      this.AddServicesToListView(lv);
    }
		
		public void AddServicesToListView(ListView lv)
    {
      ListViewItem lvi;
      foreach (SolneDorService sts in this.Items)
      {
        lvi = sts.GetServiceAsListViewItem(this.MyConfigurationData.ShowNotInstalled);
        // A null item means the service is not installed and ShowNotInstalled hides it.
        if (lvi != null)
          lv.Items.Add(lvi);
      }
    }
	}
}
