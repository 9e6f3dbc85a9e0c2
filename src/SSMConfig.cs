namespace DorvaTro
{
	/// <summary>
	/// Settings of the service manager itself, stored in the SSMCONF table.
	/// </summary>
	public class SSMConfig
	{
		public bool AutoHide = false;
	}
}
