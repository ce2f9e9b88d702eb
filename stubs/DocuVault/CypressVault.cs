// Stand-in for the Cypress DocuVault server's store: each vault is one XML file, <Folder>/<vault name>.vault.xml,
// holding its documents and batches (indexes, stamps, metadata, ACL, lock), roles, index schema, queues, event log
// and the DM settings kept in it. Folder is the DM_VAULT_FOLDER setting, else DocuVault under the local application data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Stubs.DocuVault
{
	public class VaultIndex
	{
		[XmlAttribute] public string Name;
		[XmlAttribute] public string Value;
		[XmlAttribute] public bool Numeric;
	}

	public class VaultStamp
	{
		[XmlAttribute] public int Type;
		[XmlAttribute] public int Transparency;
		[XmlAttribute] public float X;
		[XmlAttribute] public float Y;
		[XmlAttribute] public bool Active = true;
		public byte[] Bitmap;
		public byte[] Data;
	}

	public class VaultObject
	{
		[XmlAttribute] public int Id;
		[XmlAttribute] public bool IsBatch;
		[XmlAttribute] public string Queue = "";
		[XmlAttribute] public string Name = "";
		[XmlAttribute] public DateTime Created;
		[XmlAttribute] public double DeletionTime;
		[XmlAttribute] public string LockedBy = "";
		public List<VaultIndex> Indexes = new List<VaultIndex>();
		public List<VaultStamp> Stamps = new List<VaultStamp>();
		public string MetaData;
		public string Security;
		public byte[] Content;
	}

	public class VaultUser
	{
		[XmlAttribute] public string Domain = "";
		[XmlAttribute] public string Logon = "";
		[XmlAttribute] public int Permissions;
	}

	public class VaultRole
	{
		[XmlAttribute] public string Name;
		[XmlAttribute] public int Type;
		public List<VaultUser> Members = new List<VaultUser>();
	}

	[XmlRoot("Vault")]
	public class VaultData
	{
		[XmlAttribute] public int NextId = 1;
		[XmlAttribute] public int MaxHits = 1000;
		public List<VaultObject> Objects = new List<VaultObject>();
		public List<VaultRole> Roles = new List<VaultRole>();
		public List<string> IndexSchema = new List<string>();
		public List<string> Queues = new List<string>();
		public List<string> Log = new List<string>();
		public string Settings;

		public VaultObject Find(int id, bool isBatch)
		{
			return Objects.Find(o => o.Id == id && o.IsBatch == isBatch);
		}
	}

	/// <summary>Opens, changes and saves vault files.</summary>
	public static class CypressVault
	{
		private static string _folder;
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(VaultData));

		public static string Folder
		{
			get
			{
				return _folder ?? Environment.GetEnvironmentVariable("DM_VAULT_FOLDER")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DocuVault");
			}
			set { _folder = value; }
		}

		private static string FileFor(string dvName)
		{
			return Path.Combine(Folder, dvName + ".vault.xml");
		}

		/// <summary>The vault's content (an empty vault when it has no file yet).</summary>
		public static VaultData Read(string dvName)
		{
			lock (serializer)
			{
				if (!File.Exists(FileFor(dvName)))
					return new VaultData();
				using (FileStream stream = File.OpenRead(FileFor(dvName)))
					return (VaultData)serializer.Deserialize(stream);
			}
		}

		/// <summary>Reads the vault, applies the change and writes it back; returns the change's result.</summary>
		public static T Update<T>(string dvName, Func<VaultData, T> change)
		{
			lock (serializer)
			{
				VaultData data = Read(dvName);
				T result = change(data);
				Directory.CreateDirectory(Folder);
				using (FileStream stream = File.Create(FileFor(dvName)))
					serializer.Serialize(stream, data);
				return result;
			}
		}
	}
}
