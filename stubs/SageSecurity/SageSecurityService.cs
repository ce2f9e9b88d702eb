// Stand-in for the Sage security service (Sage ID / Authorization Manager) behind SecurityManager and SageSecurityCache:
// Sage users and roles, with role members and activity categories, kept in SageSecurity.xml in the DM service folder:
// <SageSecurity><User SageUserId SageUserName Domain WindowsLogonId IsAdmin/>...
// <Role RoleId RoleName Description DMUsersRole CypressRole><Member SageUserId/><Category Name/></Role>...</SageSecurity>.
using System;
using System.IO;
using System.Xml;
using Stubs.DMServices;

namespace Stubs.SageSecurity
{
	public static class SageSecurityService
	{
		private static readonly object gate = new object();

		public static string StoreFile
		{
			get { return ServiceFolder.File("SageSecurity.xml"); }
		}

		/// <summary>The store's content (an empty store when there is no file).</summary>
		public static XmlDocument Read()
		{
			lock (gate)
			{
				XmlDocument doc = new XmlDocument();
				if (File.Exists(StoreFile))
					doc.Load(StoreFile);
				else
					doc.AppendChild(doc.CreateElement("SageSecurity"));
				return doc;
			}
		}

		/// <summary>Reads the store, applies the change and saves it.</summary>
		public static T Update<T>(Func<XmlDocument, T> change)
		{
			lock (gate)
			{
				XmlDocument doc = Read();
				T result = change(doc);
				doc.Save(StoreFile);
				return result;
			}
		}
	}
}
