namespace Sage.Business.MINOVIO.SMTPSend
{
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// A strongly-typed resource class for Resources.resx (embedded as Sage.Business.MINOVIO.SMTPSend.Resources).
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
					resourceMan = new ResourceManager("Sage.Business.MINOVIO.SMTPSend.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// Looks up a localized string similar to &lt;![CDATA[.
		/// </summary>
		internal static string CDataBegin
		{
			get { return ResourceManager.GetString("CDataBegin", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to ]]&gt;.
		/// </summary>
		internal static string CDataEnd
		{
			get { return ResourceManager.GetString("CDataEnd", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The e-mail could not be sent: the SMTP port may be blocked by a firewall or anti-virus program..
		/// </summary>
		internal static string PortBlockWarning
		{
			get { return ResourceManager.GetString("PortBlockWarning", resourceCulture); }
		}
	}
}
