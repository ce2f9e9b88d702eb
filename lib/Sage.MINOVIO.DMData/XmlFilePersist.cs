using System;
using System.IO;
using System.Xml;

namespace Sage.MINOVIO.DMData
{
	public interface IXmlFileSpec
	{
		/// <summary>The file's place under a settings folder: "&lt;category&gt;/&lt;file&gt;", or the file name alone when it has no category.</summary>
		string GetPath(string settingsFolder);
	}

	/// <summary>A settings file by category ("Settings", "DefaultSettings") and name; with no category the name is a full path.</summary>
	public class XmlFileSpec : IXmlFileSpec
	{
		private readonly string _category, _fileName;

		public XmlFileSpec(string category, string fileName)
		{
			_category = category;
			_fileName = fileName;
		}

		public string Category { get { return _category; } }

		public string FileName { get { return _fileName; } }

		public string GetPath(string settingsFolder)
		{
			return String.IsNullOrEmpty(_category) ? _fileName : Path.Combine(Path.Combine(settingsFolder, _category), _fileName);
		}
	}

	public interface IXmlFileInfo
	{
		bool Exists { get; }
		DateTime LastWriteTime { get; }
		string Xml { get; }
	}

	public interface IXmlFilePersist
	{
		IXmlFileInfo GetXmlFileInfo(IXmlFileSpec spec);
		DateTime LastWrite(IXmlFileSpec spec);
		DateTime Save(IXmlFileSpec spec, string xml);
	}

	/// <summary>A part of the settings document that reads and writes its own element.</summary>
	public interface IXmlDocumentPersist
	{
		XmlNode GetFragment(XmlDocument doc);
		void SaveTo(XmlDocument doc);
	}

	public class XmlFileInfo : IXmlFileInfo
	{
		public XmlFileInfo(bool exists, DateTime lastWriteTime, string xml)
		{
			Exists = exists;
			LastWriteTime = lastWriteTime;
			Xml = xml;
		}

		public bool Exists { get; private set; }
		public DateTime LastWriteTime { get; private set; }
		public string Xml { get; private set; }
	}

	/// <summary>
	/// Settings files under <see cref="SettingsFolder"/> (environment DM_SETTINGS_FOLDER, else DMSettings under the local
	/// application data). The DefaultSettings DocumentManagement.xml shipped with DM is served when the folder has none.
	/// </summary>
	public abstract class XmlFilePersistBase : IXmlFilePersist
	{
		private static string _settingsFolder;

		public static string SettingsFolder
		{
			get
			{
				return _settingsFolder ?? Environment.GetEnvironmentVariable("DM_SETTINGS_FOLDER")
					?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DMSettings");
			}
			set { _settingsFolder = value; }
		}

		public virtual IXmlFileInfo GetXmlFileInfo(IXmlFileSpec spec)
		{
			string path = spec.GetPath(SettingsFolder);
			if (File.Exists(path))
				return new XmlFileInfo(true, File.GetLastWriteTimeUtc(path), File.ReadAllText(path));
			XmlFileSpec fileSpec = spec as XmlFileSpec;
			if (fileSpec != null && fileSpec.Category == "DefaultSettings")
			{
				using (Stream stream = typeof(XmlFilePersistBase).Assembly.GetManifestResourceStream("Sage.MINOVIO.DMData.DefaultSettings." + fileSpec.FileName))
					if (stream != null)
						using (StreamReader reader = new StreamReader(stream))
							return new XmlFileInfo(true, DateTime.MinValue, reader.ReadToEnd());
			}
			return new XmlFileInfo(false, DateTime.MinValue, null);
		}

		public virtual DateTime LastWrite(IXmlFileSpec spec)
		{
			string path = spec.GetPath(SettingsFolder);
			return File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
		}

		public virtual DateTime Save(IXmlFileSpec spec, string xml)
		{
			string path = spec.GetPath(SettingsFolder);
			string folder = Path.GetDirectoryName(path);
			if (!String.IsNullOrEmpty(folder))
				Directory.CreateDirectory(folder);
			File.WriteAllText(path, xml);
			return File.GetLastWriteTimeUtc(path);
		}
	}
}
