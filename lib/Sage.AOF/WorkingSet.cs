using System.Collections.Generic;
using Sage.Messaging;

namespace Sage.AOF
{
	/// <summary>
	/// The values an application's agents share by name. Immediate values belong to this working set;
	/// Global values are shared by every working set in the process.
	/// </summary>
	public class WorkingSet
	{
		private static readonly Dictionary<string, object> global = new Dictionary<string, object>();
		private readonly Dictionary<string, object> immediate = new Dictionary<string, object>();
		private static readonly Dictionary<WorkingSetScope, IMessageBoard> boards = new Dictionary<WorkingSetScope, IMessageBoard>();

		public bool Contains(string key, WorkingSetScope scope)
		{
			lock (global)
				return Values(scope).ContainsKey(key);
		}

		public object GetValue(string key, WorkingSetScope scope)
		{
			object value;
			lock (global)
				Values(scope).TryGetValue(key, out value);
			return value;
		}

		public void AddValue(string key, object value, WorkingSetScope scope)
		{
			lock (global)
				Values(scope)[key] = value;
		}

		public bool Contains(string key)
		{
			return Contains(key, WorkingSetScope.Immediate);
		}

		public object GetValue(string key)
		{
			return GetValue(key, WorkingSetScope.Immediate);
		}

		public void AddValue(string key, object value)
		{
			AddValue(key, value, WorkingSetScope.Immediate);
		}

		/// <summary>The message board of a scope, one for the process per scope; its routes are loaded by whoever listens.</summary>
		public IMessageBoard MessageBoard(WorkingSetScope scope)
		{
			lock (boards)
			{
				if (!boards.ContainsKey(scope))
					boards[scope] = MessageBoardFactory.CreateMessageBoardFromDefaultCatalogFile();
				return boards[scope];
			}
		}

		private Dictionary<string, object> Values(WorkingSetScope scope)
		{
			return scope == WorkingSetScope.Global ? global : immediate;
		}
	}
}
