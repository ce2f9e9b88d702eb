/*
 * Each call finds its command element by group and name, opens a DataFolderBridge on the
 * connection's data folder and disposes it before returning. A read binds the where clause from
 * the caller's parameters; a write binds each row's key from its original values and then inserts,
 * updates or deletes the row.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Sage.AOF;
using Sage.Data.CRE;
using Stubs.DataServer;

namespace Sage.Data.AOF
{
	/// <summary>
	/// Runs named commands on the database a connection names. A command file holds the command groups:
	/// &lt;Commands&gt;&lt;CommandGroup Name=""&gt;&lt;Command Name="" Table="" Where=""/&gt;...; the where clause names its
	/// parameters as __param&lt;Name&gt;, taken from the parameters working set. Rows read come back unchanged.
	/// </summary>
	public class DataAccessor
	{
		private const string ParamPrefix = "__param";
		private readonly IConnectionInfo _connection;
		private readonly XmlDocument _commands = new XmlDocument();

		public DataAccessor(IConnectionInfo connection, string commandFile)
		{
			_connection = connection;
			// Loads the whole command file now, so a missing or malformed file fails at
			// construction rather than on the first command.
			_commands.Load(commandFile);
		}

		public DataTable GetDataTable(string commandGroup, string commandName, WorkingSet parameters)
		{
			XmlElement command = Command(commandGroup, commandName);
			string where = command.GetAttribute("Where");
			Hashtable values = new Hashtable();
			// Each token binds by its full text: in Where="Job = __paramJob" the key "__paramJob"
			// gets parameters.GetValue("Job"); a clause with no tokens accepts null parameters.
			foreach (Match match in Regex.Matches(where, ParamPrefix + @"(\w+)"))
			{
				if (parameters == null || !parameters.Contains(match.Groups[1].Value))
					throw new ArgumentException(string.Format("Command {0} needs the parameter {1}", commandName, match.Groups[1].Value));
				values[match.Value] = parameters.GetValue(match.Groups[1].Value);
			}
			DataTable table;
			using (DataFolderBridge bridge = new DataFolderBridge(_connection.DataFolderPath))
				table = bridge.ExecuteScan(command.GetAttribute("Table"), where, values, null, new StringCollection(), null, LockAction.None, null);
			table.AcceptChanges();
			return table;
		}

		/// <summary>Runs a command that belongs to no command group in particular: the first of that name.</summary>
		public DataTable GetDataTable(string commandName, WorkingSet parameters)
		{
			// A null group makes Command search the whole document and take the first Command
			// element of that name in document order.
			return GetDataTable(null, commandName, parameters);
		}

		/// <summary>Writes the table's pending rows to the command's table (inserts, updates and deletes by primary key), then accepts them.</summary>
		public void UpdateFromDataTable(string commandGroup, string commandName, DataTable table)
		{
			string name = Command(commandGroup, commandName).GetAttribute("Table");
			// Built once for all rows; with key columns Vendor and Job it is "Vendor =
			// __paramVendor AND Job = __paramJob", matching the keys KeyValues produces.
			string keyWhere = string.Join(" AND ", table.PrimaryKey.Select(c => c.ColumnName + " = " + ParamPrefix + c.ColumnName));
			using (DataFolderBridge bridge = new DataFolderBridge(_connection.DataFolderPath))
				foreach (DataRow row in table.Rows)
				{
					int count;
					// Added rows are tested first so inserts need no primary key, and unchanged
					// rows are skipped; a throw leaves earlier rows written but the table's
					// changes unaccepted.
					if (row.RowState == DataRowState.Added)
						bridge.ExecuteNonQuery(name, "", new Hashtable(), Values(row), QueryType.Insert, null, out count);
					else if (row.RowState != DataRowState.Unchanged && table.PrimaryKey.Length == 0)
						throw new DataException("Table " + table.TableName + " has no primary key to update or delete by");
					else if (row.RowState == DataRowState.Modified)
						bridge.ExecuteNonQuery(name, keyWhere, KeyValues(row), Values(row), QueryType.Update, null, out count);
					else if (row.RowState == DataRowState.Deleted)
						bridge.ExecuteDelete(name, keyWhere, KeyValues(row), out count);
				}
			// Deleted rows are removed and every other row becomes Unchanged, so a second call
			// writes nothing.
			table.AcceptChanges();
		}

		private XmlElement Command(string commandGroup, string commandName)
		{
			// Names go into quoted XPath literals unescaped, so a name must not contain an
			// apostrophe.
			string path = commandGroup == null ? string.Format("//Command[@Name='{0}']", commandName)
				: string.Format("/Commands/CommandGroup[@Name='{0}']/Command[@Name='{1}']", commandGroup, commandName);
			XmlElement command = (XmlElement)_commands.SelectSingleNode(path);
			if (command == null)
				throw new ArgumentException(string.Format("No command {0} in command group {1}", commandName, commandGroup));
			return command;
		}

		private static Hashtable Values(DataRow row)
		{
			Hashtable values = new Hashtable();
			foreach (DataColumn column in row.Table.Columns)
				values[column.ColumnName] = row[column];
			return values;
		}

		private static Hashtable KeyValues(DataRow row)
		{
			Hashtable values = new Hashtable();
			foreach (DataColumn column in row.Table.PrimaryKey)
				values[ParamPrefix + column.ColumnName] = row[column, DataRowVersion.Original];
			return values;
		}
	}
}
