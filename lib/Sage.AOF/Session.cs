using System.Collections.Generic;

namespace Sage.AOF
{
	/// <summary>A session that holds the objects it is given by name.</summary>
	public class Session : ISession
	{
		private readonly Dictionary<string, object> objects = new Dictionary<string, object>();

		public void AddObject(string name, object value)
		{
			objects[name] = value;
		}

		public object GetObject(string name)
		{
			object value;
			objects.TryGetValue(name, out value);
			return value;
		}
	}
}
