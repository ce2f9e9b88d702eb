namespace Sage.MINOVIO.DMItems
{
	/// <summary>The SMTP server the DM routing notifications go through.</summary>
	public class EmailSettings
	{
		public string SMTPServer { get; set; }
		public int Port { get; set; }
		public string SMTPAccountName { get; set; }
		public string SMTPAccountPassword { get; set; }
	}
}
