using System;
using System.IO;
using System.Xml;
using Sage.MINOVIO.DMData;

namespace Sage.MINOVIO.DMServiceManager
{
	public enum ServiceStateScope
	{
		ConfigFile
	}

	/// <summary>Values the DM services keep in their configuration file (ServiceState.xml in the settings folder: &lt;ServiceState&gt;&lt;Value Name=".."&gt;..&lt;/Value&gt;).</summary>
	public class ServiceState
	{
		public static string ConfigFilePath
		{
			get { return Path.Combine(XmlFilePersistBase.SettingsFolder, "ServiceState.xml"); }
		}

		/// <summary>The value, or null when the file or the value is missing.</summary>
		public object GetValue(string name, ServiceStateScope scope)
		{
			if (!File.Exists(ConfigFilePath))
				return null;
			XmlDocument doc = new XmlDocument();
			doc.Load(ConfigFilePath);
			foreach (XmlElement value in doc.DocumentElement.SelectNodes("Value"))
				if (value.GetAttribute("Name") == name)
					return value.InnerText;
			return null;
		}
	}

	/// <summary>The DM services' context; without service state when made for a light (client-side) configuration.</summary>
	public class ServiceManager
	{
		private readonly ServiceState _serviceState;

		public ServiceManager()
			: this(true)
		{
		}

		public ServiceManager(bool withServiceState)
		{
			_serviceState = withServiceState ? new ServiceState() : null;
		}

		public ServiceState ServiceState
		{
			get { return _serviceState; }
		}
	}
}
