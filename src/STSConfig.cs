namespace DorvaTro
{
	/// <summary>
	/// Settings of the machine whose services are managed, stored in the STSCONF table.
	/// </summary>
	public class STSConfig
	{
		public string Name = "";
		public string IP = "";
		public int WaitTime = 15;
		public bool ShowBalloon = true;
		public bool ShowNotInstalled = false;
		public string UserName = "";
		public string Password = "";
	}
}
