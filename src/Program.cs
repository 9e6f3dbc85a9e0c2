using System;
using System.Windows.Forms;

namespace DorvaTro
{
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(CreateForm(args));
		}

		/// <summary>
		/// "/autostart" starts hidden in the tray, "/culture:NAME" picks the UI culture, and any
		/// other argument is the command word that GetAdminRights passes to a new instance.
		/// </summary>
		public static ServiceManagerForm CreateForm(string[] args)
		{
			string lastcommand = "";
			bool autostart = false;
			string cultureString = "";
			foreach (string arg in args)
			{
				if (arg.ToLower().Equals("/autostart"))
					autostart = true;
				else if (arg.ToLower().StartsWith("/culture:"))
					cultureString = arg.Substring("/culture:".Length);
				else
					lastcommand = arg;
			}
			return new ServiceManagerForm(lastcommand, autostart, cultureString);
		}
	}
}
