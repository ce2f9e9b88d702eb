using Sage.CRE.CloudConnector.Integration.Interfaces;
using Sage.CRE.CloudConnector.Integration.Interfaces.DataContracts;
using System.Security;
using Sage.MINOVIO.CloudIntegration.Common;


namespace Sage.MINOVIO.CloudIntegration
{
  /// <summary>
  /// This is the Verify Credentials class that will be used to verify the users credentials. 
  /// This class will be instantiated and used by the cloud connector at runtime
  /// </summary>
  public class VerifyCredentials : IVerifyCredentials
  {
    /// <summary>
    /// One verifier is created with this object and shared by every call below, so any state it
    /// keeps lasts as long as this instance.
    /// </summary>
    private DataConnectionVerifier dcv = new DataConnectionVerifier();

    #region IVerifyCredentials Members

    /// <summary>
    /// Each member passes its arguments on unchanged and returns the verifier's response as is; the
    /// password stays a SecureString here.
    /// </summary>
    public ApplicationAdministratorCredentialsRequiredResponse ApplicationAdministratorCredentialsRequired()
    {
      return dcv.ApplicationAdministratorCredentialsRequired();
    }

    public ValidApplicationAdministratorResponse ValidApplicationAdministrator(string userName, SecureString password)
    {
      return dcv.ValidApplicationAdministrator(userName, password);
    }

    public ValidConnectionsForCredentialsResponse ValidConnectionsForCredentials(string userName, SecureString password)
    {
      return dcv.ValidConnectionsForCredentials(userName, password);
    }

    public ValidCredentialsResponse ValidCredentials(string userName, SecureString password)
    {
      return dcv.ValidCredentials(userName, password);
    }

    public ValidateConnectionResponse ValidateConnection(string userName, SecureString password, string connectionInfo)
    {
      return dcv.ValidateConnection(userName, password, connectionInfo);
    }

    #endregion
  }
}
