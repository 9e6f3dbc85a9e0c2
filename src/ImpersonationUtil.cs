/*
 * Logs on a fixed local account with LogonUser, duplicates its token and impersonates that
 * identity on the calling thread. It returns true only when both calls succeed and impersonation
 * starts.
 */
using System;
using System.Security.Principal;
using System.Runtime.InteropServices;

namespace DorvaTro
{
	
	public static class ImpersonationUtil{

		[DllImport("advapi32.dll", CharSet=CharSet.Auto)]
		public static extern int LogonUser(string lpszUserName,string lpszDomain,string lpszPassword,int LogonType, int LogonProvider,ref IntPtr Token );
		
		[DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern int DuplicateToken(IntPtr Token, int impersonationLevel,
			ref IntPtr NewToken);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		public static extern bool CloseHandle(IntPtr handle);

		public static bool Impersonate()
		{
			string p_userName		= @"ServiceManager2"; 
			string p_domain			= "";
			string p_password		= "";
			IntPtr userToken		= IntPtr.Zero;
			IntPtr userTokenDuplicate = IntPtr.Zero;
			WindowsImpersonationContext context = null;
			// Both API calls return nonzero on success; after a failed logon no handle was opened,
			// so nothing is closed.
			if(LogonUser(p_userName, p_domain, p_password, 9, 3, ref userToken )!= 0)
			{
				if(DuplicateToken(userToken,2,ref userTokenDuplicate)!= 0)
				{
					WindowsIdentity windowsIdentity = new WindowsIdentity(userTokenDuplicate);
					context = windowsIdentity.Impersonate();
					CloseHandle(userTokenDuplicate);
				}
				// The original token is closed whether or not duplication succeeded.
				CloseHandle(userToken);
			}

			return (context != null);
		}
	}
}
