namespace Sage.Business.MINOVIO.ServerMigrator
{
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// A strongly-typed resource class for StringsCustomerFacing.resx (embedded as Sage.Business.MINOVIO.ServerMigrator.StringsCustomerFacing).
	/// </summary>
	internal class StringsCustomerFacing
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal StringsCustomerFacing()
		{
		}

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (ReferenceEquals(resourceMan, null))
					resourceMan = new ResourceManager("Sage.Business.MINOVIO.ServerMigrator.StringsCustomerFacing", typeof(StringsCustomerFacing).Assembly);
				return resourceMan;
			}
		}

		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// Looks up a localized string similar to You do not have the access the migration needs to the {0} server location {1}..
		/// </summary>
		internal static string AccessDeniedException
		{
			get { return ResourceManager.GetString("AccessDeniedException", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The {0} server location folder {1} cannot be created..
		/// </summary>
		internal static string CannotCreateFolderException
		{
			get { return ResourceManager.GetString("CannotCreateFolderException", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to data folder.
		/// </summary>
		internal static string DataFolder
		{
			get { return ResourceManager.GetString("DataFolder", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The data folder {0} is not a UNC path (\\server\share). Use it anyway?.
		/// </summary>
		internal static string DataFolderPathIsUNC_ConfirmationMessage
		{
			get { return ResourceManager.GetString("DataFolderPathIsUNC_ConfirmationMessage", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The {0} server location folder {1} does not exist..
		/// </summary>
		internal static string FolderDoesNotExistException
		{
			get { return ResourceManager.GetString("FolderDoesNotExistException", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The {0} server location {1} is not a UNC path (\\server\share)..
		/// </summary>
		internal static string FolderIsNotUNCException
		{
			get { return ResourceManager.GetString("FolderIsNotUNCException", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to The {0} server location {1} is not a valid folder..
		/// </summary>
		internal static string InvalidFolderException
		{
			get { return ResourceManager.GetString("InvalidFolderException", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to NEW.
		/// </summary>
		internal static string New
		{
			get { return ResourceManager.GetString("New", resourceCulture); }
		}

		/// <summary>
		/// Looks up a localized string similar to OLD.
		/// </summary>
		internal static string Old
		{
			get { return ResourceManager.GetString("Old", resourceCulture); }
		}
	}
}
