using System.Linq;
using System.Reflection;
using System.Security;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using Stubs.Timberline;

namespace Sage.MINOVIO.CloudIntegration.Common
{
	/// <summary>Checks Sage 300 CRE users against the companies of the installation, and tells the versions of the plug-in.</summary>
	public class DataConnectionVerifier
	{
		/// <summary>The version of the connector interfaces the plug-in implements (IEntityRetrievalV2, IEntityPostingV2).</summary>
		public GetInterfaceVersionResponse GetInterfaceVersion()
		{
			return new GetInterfaceVersionResponse { InterfaceVersion = "2" };
		}

		public GetProductVersionResponse GetProductVersion()
		{
			return new GetProductVersionResponse { ProductVersion = typeof(DataConnectionVerifier).Assembly.GetName().Version.ToString() };
		}

		/// <summary>Setting up the connector for Sage 300 CRE takes an application administrator.</summary>
		public ApplicationAdministratorCredentialsRequiredResponse ApplicationAdministratorCredentialsRequired()
		{
			return new ApplicationAdministratorCredentialsRequiredResponse { Required = true };
		}

		public ValidApplicationAdministratorResponse ValidApplicationAdministrator(string userName, SecureString password)
		{
			string pw = password.ToUnencryptedString();
			return new ValidApplicationAdministratorResponse { IsValid = Sage300Security.Companies.Any(c => Sage300Security.IsAdministrator(Sage300Security.SignIn(c, userName, pw))) };
		}

		/// <summary>The company data folders the user can sign in to.</summary>
		public ValidConnectionsForCredentialsResponse ValidConnectionsForCredentials(string userName, SecureString password)
		{
			string pw = password.ToUnencryptedString();
			return new ValidConnectionsForCredentialsResponse { Connections = Sage300Security.Companies.Where(c => Sage300Security.SignIn(c, userName, pw) != null).ToArray() };
		}

		public ValidCredentialsResponse ValidCredentials(string userName, SecureString password)
		{
			return new ValidCredentialsResponse { IsValid = ValidConnectionsForCredentials(userName, password).Connections.Length > 0 };
		}

		public ValidateConnectionResponse ValidateConnection(string userName, SecureString password, string connectionInfo)
		{
			return new ValidateConnectionResponse { IsValid = Sage300Security.SignIn(connectionInfo, userName, password.ToUnencryptedString()) != null };
		}
	}
}
