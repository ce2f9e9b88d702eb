using System;
using System.Security;
using Sage.Data.CRE;
using Sage.Data.CRE.Connect;
using Stubs.Timberline;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	/// <summary>Signs a Sage 300 CRE user in to a company data folder and makes that the process's current CRE session until disposed.</summary>
	public class DataConnectionProvider : IDisposable
	{
		private readonly string userName;
		private readonly SecureString password;
		private readonly string dataFolderPath;

		public DataConnectionProvider(string userName, SecureString password, string dataFolderPath)
		{
			this.userName = userName;
			this.password = password;
			this.dataFolderPath = dataFolderPath;
		}

		public void EstablishConnection()
		{
			if (Sage300Security.SignIn(dataFolderPath, userName, password.ToUnencryptedString()) == null)
				throw new UnauthorizedAccessException(string.Format(StringResource.SignInError, userName, dataFolderPath));
			CRESessionFactory.SetCRESession(new CRESession
			{
				CompanyDataFolderConnection = new CREPervasiveConnectionInfo { Database = dataFolderPath, UserId = userName },
				RecordLevelSecurity = true,
			});
		}

		/// <summary>Turns record-level security of the current session on or off.</summary>
		public static void SetRecordLevelSecurityFlag(bool on)
		{
			CRESessionFactory.GetCRESession().RecordLevelSecurity = on;
		}

		public void Dispose()
		{
			CRESessionFactory.SetCRESession(null);
		}
	}
}
