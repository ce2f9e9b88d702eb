using System.Collections.Generic;
using System.IO;
using System.Xml.XPath;
using Sage.MINOVIO.DMData;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// The stamp layouts of the installation: Stamps.xml (&lt;Stamps&gt;&lt;Stamp Id=".."&gt;...&lt;/Stamps&gt;) from the
	/// settings, else the default one shipped with DM; read once, on first use.
	/// </summary>
	public class StampLayoutManager
	{
		public const string StampsXmlFileName = "Stamps.xml";

		private Dictionary<string, StampLayout> _layouts;
		private readonly IXmlFilePersist _dataStore = new RemoteSettingsXmlPersist();

		/// <summary>The layout of that id, or null.</summary>
		public StampLayout GetStampById(string id)
		{
			// Loaded on first call only; if the Settings file exists it replaces the default file
			// entirely, with no merging.
			if (_layouts == null)
			{
				IXmlFileInfo info = _dataStore.GetXmlFileInfo(new XmlFileSpec("Settings", StampsXmlFileName));
				Load(info.Exists ? info : _dataStore.GetXmlFileInfo(new XmlFileSpec("DefaultSettings", StampsXmlFileName)));
			}
			StampLayout layout;
			// A null id returns null here, because Dictionary.TryGetValue throws on a null key.
			return id != null && _layouts.TryGetValue(id, out layout) ? layout : null;
		}

		/// <summary>Loads the default layouts (the server keeps no stamp settings of its own).</summary>
		public void PopulateOnServerFromDefault()
		{
			Load(_dataStore.GetXmlFileInfo(new XmlFileSpec("DefaultSettings", StampsXmlFileName)));
		}

		private void Load(IXmlFileInfo info)
		{
			// A new dictionary replaces any earlier layouts; a missing file leaves it empty, so
			// every lookup returns null.
			_layouts = new Dictionary<string, StampLayout>();
			if (!info.Exists)
				return;
			XPathNodeIterator stamps = new XPathDocument(new StringReader(info.Xml)).CreateNavigator().Select("/Stamps/Stamp");
			while (stamps.MoveNext())
			{
				StampLayout layout = new StampLayout();
				layout.PopulateByXml(stamps.Current.Clone());
				// If two stamps share an Id, the later one overwrites the earlier.
				_layouts[layout.Id] = layout;
			}
		}
	}
}
