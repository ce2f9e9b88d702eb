using Sage.MINOVIO.DMIndex;
using Sage.MINOVIO.DMServiceManager;

namespace Sage.MINOVIO.DMItems
{
	/// <summary>Reads data for an index: its default value is the index's own default, else the services' configured value of that name.</summary>
	public class IndexDataReader
	{
		private readonly Index _index;
		private readonly ServiceManager _serviceManager;

		public IndexDataReader(Index index, ServiceManager serviceManager)
		{
			_index = index;
			_serviceManager = serviceManager;
		}

		public string GetDefaultIndexValue()
		{
			if (_index == null)
				return "";
			if (!string.IsNullOrEmpty(_index.DefaultValue))
				return _index.DefaultValue;
			object value = _serviceManager == null || _serviceManager.ServiceState == null ? null
				: _serviceManager.ServiceState.GetValue(_index.Id, ServiceStateScope.ConfigFile);
			return value == null ? "" : value.ToString();
		}
	}
}
