/*
 * Sends one plain-text email over SMTP for callers reaching it either from .NET or from COM
 * through the ISender interface. The COM-visible Sender forwards its explicit interface method to
 * a static SendEmail. That method checks the minimum inputs, builds an SmtpClient and MailMessage,
 * and sends synchronously. It turns every exception into trace and logger output instead of
 * letting it escape. No state is kept between calls, so each send stands alone.
 */
namespace Sage.Business.MINOVIO.SMTPSend
{
	using System;
	using System.Diagnostics;
	using System.Net;
	using System.Net.Mail;
	using System.Security.Permissions;
	using System.Text;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Sender class.
	/// </summary>
	[Guid("3E3592DB-E970-4bb6-8244-27960F4700F2"), ProgId("Sage.Business.MINOVIO.SMTPSend.Sender"), ComVisible(true)]
	public class Sender : ISender
	{
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the Sender class.
		/// </summary>
		public Sender()
		{
		}

		#endregion

		#region ISender members

		/// <inheritdoc />
		void ISender.SendEmail(string serverName, string fromAddress, string accountName, int port, String pD, string[] sendToAddresses, string[] cCAddresses, string[] attachments, string subject, string body)
		{
			// The explicit interface member only forwards, so COM and .NET callers run the same
			// static code path.
			SendEmail(serverName, fromAddress, accountName, port, pD, sendToAddresses, cCAddresses, attachments, subject, body);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Send email.
		/// </summary>
		/// <param name="serverName">SMTP Host.</param>
		/// <param name="fromAddress">From address.</param>
		/// <param name="sendToAddresses">List of email address to send email to.</param>
		/// <param name="attachments">list of attachments.</param>
		/// <param name="subject">Subject text.</param>
		/// <param name="body">Message body.</param>
		public static void SendEmail(string serverName, string fromAddress, string accountName, int port, String pD, string[] sendToAddresses, string[] cCAddresses, 
			string[] attachments, string subject, string body)
		{
			// Host, sender and a non-null To array are all required; if any check fails, nothing
			// is built and only the trace line in the else branch is written.
			if (string.IsNullOrEmpty(serverName) == false && string.IsNullOrEmpty(fromAddress) == false && sendToAddresses != null)
			{
				try
				{
					SmtpClient smtpClient = new SmtpClient(serverName, port);
					// A malformed sender address throws FormatException here, which falls through
					// to the final catch.
					MailAddress from = new MailAddress(fromAddress);

					//check credentials.
					if (string.IsNullOrEmpty(pD) == false)
					{
						smtpClient.UseDefaultCredentials = false;
						smtpClient.Credentials = new NetworkCredential(accountName, pD);
						smtpClient.EnableSsl = true;
					}
					else
					{
						smtpClient.UseDefaultCredentials = true;
					}

					smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

					// Disposing the message also disposes its attachments, releasing the files
					// whether the send succeeded or failed.
					using (MailMessage mailMessage = new MailMessage())
					{
						foreach (string email in sendToAddresses)
						{
							mailMessage.To.Add(email);
						}
						// CC is optional, unlike To, so a null array is skipped.
						if (cCAddresses != null)
						{
							foreach (string email in cCAddresses)
							{
								mailMessage.CC.Add(email);
							}
						}

						mailMessage.From = from;
						mailMessage.Body = body;
						// Both body and subject are sent as UTF-8 plain text, so non-ASCII
						// characters survive.
						mailMessage.BodyEncoding = System.Text.Encoding.UTF8;
						mailMessage.IsBodyHtml = false;
						mailMessage.Subject = subject;
						mailMessage.SubjectEncoding = System.Text.Encoding.UTF8;

						if (attachments != null)
						{
							foreach (string att in attachments)
							{
								// Each entry is a file path opened here; a missing file throws
								// before the send, so no message goes out if any attachment fails.
								Attachment attachment = new Attachment(att);
								mailMessage.Attachments.Add(attachment);
							}
						}

						//send email.
						smtpClient.Send(mailMessage);
					}
				}
				catch (ArgumentNullException argN)
				{
					Trace.WriteLine(String.Format("From, To, or message is a null reference. Exception: {0}", argN));
					Logger.Warn("From, To, or message is a null reference.", argN);
				}
				catch (ArgumentOutOfRangeException argOOR)
				{
					Trace.WriteLine(String.Format("There are no recipients in To, CC, and Bcc. Exception: {0}", argOOR));
					Logger.Warn("There are no recipients in To, CC, and Bcc.", argOOR);
				}
				catch (InvalidOperationException invOp)
				{
					Trace.WriteLine(String.Format("This SmtpClient has a SendAsync call in progress. -or- Host is  null reference. -or- Host is equal to the empty string.-or- Port is zero. Exception: {0}",
                                                  invOp));
					Logger.Warn("This SmtpClient has a SendAsync call in progress. -or- Host is  null reference. -or- Host is equal to the empty string.-or- Port is zero",
					            invOp);
				}
				catch (SmtpFailedRecipientsException failRE)
				{
					Trace.WriteLine(String.Format("The message could not be delivered to one or more of the recipients in To, CC, or Bcc. Exception: {0}", failRE));
					Logger.Warn("The message could not be delivered to one or more of the recipients in To, CC, or Bcc.", failRE);
				}
				catch (SmtpFailedRecipientException failR)
				{
					Trace.WriteLine(String.Format("The message could not be delivered to one or more of the recipients in To, CC, or Bcc. Exception: {0}", failR));
					Logger.Warn("The message could not be delivered to one or more of the recipients in To, CC, or Bcc.", failR);
				}
			    catch (SmtpException smptEx)
			    {
			        // deal with exceptions caused by the port being blocked.
			        if ((smptEx.InnerException != null) && (smptEx.InnerException.InnerException != null) &&
			            (smptEx.InnerException.InnerException.GetType() == typeof (System.Net.Sockets.SocketException)))
			        {
			            // Only an exact SocketException two levels down counts as a blocked port;
			            // a subclass or a shallower socket error takes the generic branch below.
			            Trace.WriteLine(string.Format("{0} Exception: {1}", Resources.PortBlockWarning, smptEx));
			            Logger.Warn(Resources.PortBlockWarning, smptEx);
			        }
			        else
			        {
                        Trace.WriteLine(String.Format("The connection to the SMTP server failed. -or- Authentication failed. -or- The operation timed out. Exception: {0}", smptEx));
                        // Unlike the other warnings, the exception is folded into the message text
                        // rather than passed as a separate argument.
                        Logger.Warn(string.Format("The connection to the SMTP server failed. -or- Authentication failed. -or- The operation timed out. Exception: {0}", smptEx));
			        }
			    }
				catch (Exception ex)
				{
					// This catch also receives FormatException and attachment file errors, and it
					// alone writes to the event log. No exception leaves the method, so callers
					// cannot tell a failed send from a successful one.
					Trace.WriteLine(String.Format("Unknown exception in Sage.Business.MINOVIO.SMTPSend.Sender.SendEmail. Exception: {0}", ex));
					Logger.Error(ex.Message);
                    Sage.Diagnostics.EventLogger.LogException(ex);
				}
			}
			else
			{
				Trace.WriteLine(String.Format("Sender.Send - No SMTP Host provided so email not sent"));
			}
			// Written on every path, whether the mail was sent, failed or skipped.
			Trace.WriteLine(String.Format("Sender.Send - end"));
		}
		#endregion
	}

	#region ISender Interface
	/// <summary>
	/// IUnknown-only means COM clients bind early through the vtable, and AutomationProxy routes
	/// marshalling through the type-library marshaller.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.AutomationProxy(true)]
	public interface ISender
	{
		/// <summary>
		/// Send email.
		/// </summary>
		/// <param name="serverName">SMTP Host.</param>
		/// <param name="fromAddress">From address.</param>
		/// <param name="sendToAddresses">List of email addresses to send email to.</param>
		/// <param name="attachments">List of attachments.</param>
		/// <param name="subject">Subject text.</param>
		/// <param name="body">Message body.</param>
		void SendEmail(string serverName, string fromAddress, string accountName, int port, String pD, string[] sendToAddresses, string[] cCAddresses,
		               string[] attachments, string subject, string body);
	}

	#endregion    
}
