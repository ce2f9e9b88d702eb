using System;
using System.Threading;
using Sage.Diagnostics;
using Sage.IO;
using Sage.Messaging;
using Sage.MINOVIO.DMCommon;
using Sage.Xml;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// Handler for the Cypress.VerifyDataFolder messages.
	/// It is used to verify whether the targeted machine has a valid data folder. When its ReceiveMessage method
	///  is called, the return value is a success message if the function call was successful or an error
	///  message if it was not.
	/// </summary>
	public class DMVerifyDataFolderTarget : IMessageTargetWithReturn
	{
		#region IMessageTargetWithReturn members
		/// <summary>
		/// This method will compare the server name of the data connection URL to the machine name,
		/// and then return a Success Message if they're equal, or a failure if they're not.
		/// </summary>
		/// <param name="xmlTypeDescriptor">A name/value collection of message parameters</param>
		/// <param name="argument">A flexible parameter for the message which the message target must marshal to.</param>
		/// <returns>The xml of the success or error response</returns>
		public string ReceiveMessage(string xmlTypeDescriptor, object argument)
		{
			VerboseTrace.WriteLine(null, "In DMVerifyDataFolderTarget::ReceiveMessage, message = {0}.", xmlTypeDescriptor);
			string toReturn = "";
			MessageTypeDescriptorReader mtd = new MessageTypeDescriptorReader(xmlTypeDescriptor);
			// Missing parameters become empty strings, so an absent URL or originator name takes
			// the mismatch error path instead of failing here.
			string dataConnectionURL = mtd["DataConnectionURL"] != null ? XmlStringEscape.UnEscape(mtd["DataConnectionURL"]) : "";
			string originatorMachineName = mtd["OriginatorMachineName"] != null ? mtd["OriginatorMachineName"] : "";
			try
			{
				bool bDataFolderIsNotLocal = false;
				string valueToCompare = PathUtils.ServerNameFromPath(dataConnectionURL);
				VerboseTrace.WriteLine(null, "server name of data folder = {0}.", valueToCompare);
				// Success only when the data folder's server is this machine and either the
				// request came from this machine or PathIsToNonSubstAndNonMappedDrive returns
				// false.
				if (Environment.MachineName == valueToCompare)
				{
					if (Environment.MachineName != originatorMachineName)
					{
						// The data folder is on this machine but the message came from another machine
						if (!PathUtils.PathIsToNonSubstAndNonMappedDrive(dataConnectionURL))
						{
							toReturn = (new SuccessResponse()).Xml;
						}
						// Otherwise flag the error
						else
						{
							bDataFolderIsNotLocal = true;
							// The error message then reports the originator's machine name in
							// place of the data folder's server name.
							valueToCompare = originatorMachineName;
						}
					}
					else
					{
						toReturn = (new SuccessResponse()).Xml;
					}
				}
				else
				{
					bDataFolderIsNotLocal = true;
				}
				
				if (bDataFolderIsNotLocal)
				{
					toReturn = (new ErrorResponse(mtd.MessageId, 
						new DMBaseException(string.Format(Thread.CurrentThread.CurrentCulture,
							Resources.msgDataFolderDoesNotMatchAccountingServer, valueToCompare, Environment.MachineName,
							dataConnectionURL)))).Xml;
				}
			}
			catch (Exception exc)
			{
				// Exceptions inside the try come back as an error response. Parsing the descriptor
				// above runs outside it and can still throw.
				toReturn = (new ErrorResponse(exc)).Xml;
			}
			return toReturn;
		}
		#endregion
	}
}
