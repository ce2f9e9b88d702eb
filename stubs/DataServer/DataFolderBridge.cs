// Stand-in for the Timberline data server's IDataBridge: the connection it hands a stored procedure
// over the open company data. Here the company data is a folder with one plain XML file per table
// (<TABLE>.xml: <Table><Column Name="" Type=""/>...<Row COL="value" .../></Table>, a missing
// attribute is a null value). Locks are held per bridge (per connection) until it unlocks or is disposed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sage.Data.CRE;

namespace Stubs.DataServer
{
	public class DataFolderBridge : Sage.Data.CRE.IDataBridge, Sage.Data.CRE.Payroll.IDataBridge, Sage.LiveCode.CodeSpace.IDataBridge, IDisposable
	{
		private const string ParamPrefix = "__param";
		private static readonly Dictionary<string, DataFolderBridge> locks = new Dictionary<string, DataFolderBridge>();
		private readonly string folder;

		public DataFolderBridge(string folder)
		{
			if (!Directory.Exists(folder))
				throw new DirectoryNotFoundException("No data folder " + folder);
			this.folder = folder;
		}

		public DataTable ExecuteScan(string table, string alias, Hashtable parameterValues, Hashtable defaultValues, StringCollection columnNames, Hashtable conditionValues, object lockAction, string orderAndPagingClause)
		{
			string[] tableNames = Resolve(table, parameterValues).Split(',').Select(t => t.Trim()).ToArray();
			DataTable source = tableNames.Length == 1 ? LoadTable(tableNames[0]) : Join(tableNames);
			int lockValue = Convert.ToInt32(lockAction);
			if (lockValue == (int)LockAction.Unlock)
			{
				foreach (string name in tableNames)
					Unlock(name);
				return Project(source, new DataRow[0], columnNames, conditionValues);
			}
			if (lockValue == (int)LockAction.Lock)
				foreach (string name in tableNames)
					Lock(name);
			List<DataRow> rows = Where(source, alias, parameterValues);
			if (!string.IsNullOrEmpty(orderAndPagingClause) && rows.Count > 0)
			{
				DataView view = new DataView(source);
				view.Sort = orderAndPagingClause;
				HashSet<DataRow> matching = new HashSet<DataRow>(rows);
				rows = view.Cast<DataRowView>().Select(v => v.Row).Where(matching.Contains).ToList();
			}
			return Project(source, rows, columnNames, conditionValues);
		}

		public void ExecuteNonQuery(string table, string alias, Hashtable parameters, Hashtable values, object nonQueryType, DataTable unused, out int recordsAffected)
		{
			string name = Resolve(table, parameters);
			CheckNotLockedByOther(name);
			DataTable data = LoadTable(name);
			List<DataRow> rows;
			if (Convert.ToInt32(nonQueryType) == (int)QueryType.Insert)
			{
				DataRow row = data.NewRow();
				data.Rows.Add(row);
				rows = new List<DataRow> { row };
			}
			else
				rows = Where(data, alias, parameters);
			foreach (DataRow row in rows)
				foreach (DictionaryEntry value in values)
				{
					DataColumn column = FindColumn(data, (string)value.Key);
					row[column] = ToColumnType(value.Value, column.DataType);
				}
			SaveTable(name, data);
			recordsAffected = rows.Count;
		}

		public void ExecuteNonQuery(string table, string alias, string extra, Hashtable parameters, Hashtable values, object nonQueryType, DataTable unused, out int recordsAffected)
		{
			ExecuteNonQuery(table, alias, parameters, values, nonQueryType, unused, out recordsAffected);
		}

		/// <summary>Deletes the rows matching the where clause.</summary>
		public void ExecuteDelete(string table, string alias, Hashtable parameters, out int recordsAffected)
		{
			string name = Resolve(table, parameters);
			CheckNotLockedByOther(name);
			DataTable data = LoadTable(name);
			List<DataRow> rows = Where(data, alias, parameters);
			foreach (DataRow row in rows)
				data.Rows.Remove(row);
			SaveTable(name, data);
			recordsAffected = rows.Count;
		}

		/// <summary>Creates an empty data file of the given dictionary (record layout); an existing file is kept.</summary>
		public void CreateFile(string fileName, string dictionary, int options)
		{
			using (FileStream stream = new FileStream(Path.Combine(folder, fileName), FileMode.CreateNew))
				new XElement("DataFile", new XAttribute("Dictionary", dictionary)).Save(stream);
		}

		public DataTable LoadTable(string name)
		{
			string path = Path.Combine(folder, name + ".xml");
			if (!File.Exists(path))
				throw new StoredProcedureException("Table " + name + " not found in " + folder);
			XElement root = XElement.Load(path);
			DataTable data = new DataTable(name);
			foreach (XElement column in root.Elements("Column"))
				data.Columns.Add((string)column.Attribute("Name"), Type.GetType("System." + (string)column.Attribute("Type"), true));
			foreach (XElement element in root.Elements("Row"))
			{
				DataRow row = data.NewRow();
				foreach (XAttribute attribute in element.Attributes())
				{
					DataColumn column = FindColumn(data, attribute.Name.LocalName);
					row[column] = ToColumnType(attribute.Value, column.DataType);
				}
				data.Rows.Add(row);
			}
			return data;
		}

		public void SaveTable(string name, DataTable data)
		{
			XElement root = new XElement("Table");
			foreach (DataColumn column in data.Columns)
				root.Add(new XElement("Column", new XAttribute("Name", column.ColumnName), new XAttribute("Type", column.DataType.Name)));
			foreach (DataRow row in data.Rows)
				root.Add(new XElement("Row", data.Columns.Cast<DataColumn>().Where(c => row[c] != DBNull.Value)
					.Select(c => new XAttribute(c.ColumnName, row[c] is DateTime ? ((DateTime)row[c]).ToString("s") : Convert.ToString(row[c], CultureInfo.InvariantCulture)))));
			root.Save(Path.Combine(folder, name + ".xml"));
		}

		private static string Resolve(string table, Hashtable parameters)
		{
			return table.StartsWith(ParamPrefix) ? (string)parameters[table] : table;
		}

		/// <summary>Rows of A,B,... combined, with columns named TABLE.COL.</summary>
		private DataTable Join(string[] tableNames)
		{
			DataTable joined = new DataTable();
			IEnumerable<object[]> rows = new[] { new object[0] };
			foreach (string name in tableNames)
			{
				DataTable data = LoadTable(name);
				foreach (DataColumn column in data.Columns)
					joined.Columns.Add(name + "." + column.ColumnName, column.DataType);
				rows = rows.SelectMany(left => data.Rows.Cast<DataRow>().Select(right => left.Concat(right.ItemArray).ToArray())).ToList();
			}
			foreach (object[] row in rows)
				joined.Rows.Add(row);
			return joined;
		}

		/// <summary>
		/// Rows matching a where clause: COL op value joined by AND/OR (AND binds tighter) and grouped by
		/// parentheses, op one of = >= &lt;=, value a __param token, a literal, "" or a column.
		/// "_RNF_ = -1,-1" matches no row. A null value compares as IS NULL.
		/// </summary>
		private static List<DataRow> Where(DataTable data, string where, Hashtable parameters)
		{
			string[] tokens = (where ?? "").Replace("(", " ( ").Replace(")", " ) ").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			if (tokens.Length > 0 && tokens[0] == "_RNF_")
				return new List<DataRow>();
			if (tokens.Length == 0)
				return data.Rows.Cast<DataRow>().ToList();
			int next = 0;
			Func<DataRow, bool> match = AnyOf(tokens, ref next, where, parameters);
			if (next != tokens.Length)
				throw new StoredProcedureException("Bad where clause: " + where);
			return data.Rows.Cast<DataRow>().Where(match).ToList();
		}

		private static Func<DataRow, bool> AnyOf(string[] tokens, ref int next, string where, Hashtable parameters)
		{
			List<Func<DataRow, bool>> terms = new List<Func<DataRow, bool>> { AllOf(tokens, ref next, where, parameters) };
			while (next < tokens.Length && tokens[next].Equals("OR", StringComparison.OrdinalIgnoreCase))
			{
				next++;
				terms.Add(AllOf(tokens, ref next, where, parameters));
			}
			return row => terms.Any(term => term(row));
		}

		private static Func<DataRow, bool> AllOf(string[] tokens, ref int next, string where, Hashtable parameters)
		{
			List<Func<DataRow, bool>> factors = new List<Func<DataRow, bool>> { Condition(tokens, ref next, where, parameters) };
			while (next < tokens.Length && tokens[next].Equals("AND", StringComparison.OrdinalIgnoreCase))
			{
				next++;
				factors.Add(Condition(tokens, ref next, where, parameters));
			}
			return row => factors.All(factor => factor(row));
		}

		/// <summary>A parenthesized group or one COL op value.</summary>
		private static Func<DataRow, bool> Condition(string[] tokens, ref int next, string where, Hashtable parameters)
		{
			if (next < tokens.Length && tokens[next] == "(")
			{
				next++;
				Func<DataRow, bool> group = AnyOf(tokens, ref next, where, parameters);
				if (next >= tokens.Length || tokens[next] != ")")
					throw new StoredProcedureException("Bad where clause: " + where);
				next++;
				return group;
			}
			if (next + 3 > tokens.Length)
				throw new StoredProcedureException("Bad where clause: " + where);
			string[] condition = { tokens[next], tokens[next + 1], tokens[next + 2] };
			next += 3;
			return row => Compare(row, condition, parameters);
		}

		private static bool Compare(DataRow row, string[] condition, Hashtable parameters)
		{
			DataColumn column = FindColumn(row.Table, condition[0]);
			string operand = condition[2];
			object right;
			if (operand.StartsWith(ParamPrefix))
				right = ToColumnType(parameters[operand], column.DataType);
			else if (row.Table.Columns.Contains(operand))
				right = row[operand];
			else
			{
				long number;
				right = ToColumnType(operand == "\"\"" ? "" : long.TryParse(operand, out number) ? (object)number : operand, column.DataType);
			}
			object left = row[column];
			if (left == DBNull.Value || right == DBNull.Value)
				return condition[1] == "=" && left == right;
			int order = left is string ? string.CompareOrdinal((string)left, (string)right) : ((IComparable)left).CompareTo(right);
			switch (condition[1])
			{
				case "=": return order == 0;
				case ">=": return order >= 0;
				case "<=": return order <= 0;
				default: throw new StoredProcedureException("Unknown operator " + condition[1]);
			}
		}

		/// <summary>A new table of the listed columns (all when none), each named by its alias when it has one.</summary>
		private static DataTable Project(DataTable source, IList<DataRow> rows, StringCollection columnNames, Hashtable aliases)
		{
			List<DataColumn> columns = columnNames.Count == 0 ? source.Columns.Cast<DataColumn>().ToList()
				: columnNames.Cast<string>().Select(name => FindColumn(source, name)).ToList();
			DataTable result = new DataTable(source.TableName);
			foreach (DataColumn column in columns)
				result.Columns.Add((aliases != null && aliases.ContainsKey(column.ColumnName)) ? (string)aliases[column.ColumnName] : column.ColumnName, column.DataType);
			foreach (DataRow row in rows)
				result.Rows.Add(columns.Select(c => row[c]).ToArray());
			return result;
		}

		private static DataColumn FindColumn(DataTable data, string name)
		{
			DataColumn column = data.Columns[name];
			if (column == null)
				throw new StoredProcedureException("Column " + name + " not found in " + data.TableName);
			return column;
		}

		private static object ToColumnType(object value, Type type)
		{
			if (value == null || value == DBNull.Value)
				return DBNull.Value;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>Closes the connection: its locks are released.</summary>
		public void Dispose()
		{
			lock (locks)
				foreach (string key in locks.Where(l => l.Value == this).Select(l => l.Key).ToList())
					locks.Remove(key);
		}

		private string LockKey(string table)
		{
			return Path.GetFullPath(Path.Combine(folder, table));
		}

		private void CheckNotLockedByOther(string table)
		{
			DataFolderBridge owner;
			lock (locks)
				if (locks.TryGetValue(LockKey(table), out owner) && owner != this)
					throw new StoredProcedureException("Table " + table + " is locked by another connection");
		}

		private void Lock(string table)
		{
			CheckNotLockedByOther(table);
			lock (locks)
				locks[LockKey(table)] = this;
		}

		private void Unlock(string table)
		{
			DataFolderBridge owner;
			lock (locks)
				if (locks.TryGetValue(LockKey(table), out owner) && owner == this)
					locks.Remove(LockKey(table));
		}
	}
}
