using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.Data.AOF;

namespace BackEndHost
{
	/// <summary>
	/// The MoveService's part: move &lt;moveXml&gt; &lt;commandFile&gt; &lt;sourceFolder&gt; &lt;destinationFolder&gt; &lt;tableId&gt; &lt;command&gt;
	/// reads the primary rows by the command, reads and validates each with its related rows (TableReader),
	/// inserts the valid ones at the destination (SetUpdater) and deletes them at the source (SetDeleter);
	/// prints the rows written per table and the failures journal.
	/// </summary>
	public static class MoveCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length != 6)
				throw new ArgumentException("move <moveXml> <commandFile> <sourceFolder> <destinationFolder> <tableId> <command>");
			XmlDocument moveXml = new XmlDocument();
			moveXml.Load(args[0]);
			MoveData data = new MoveData { Source = new ConnectionInfo(args[2]), Destination = new ConnectionInfo(args[3]), TableID = args[4], Command = args[5], DatabaseInformation = moveXml };
			new WorkingSet().AddValue("DataFolderPath", args[2], WorkingSetScope.Global);

			MoveMetaData metaData = new MoveMetaData(data);
			DataAccessor source = new DataAccessor(data.Source, args[1]);
			Journal journal = new Journal();
			TableReader reader = new TableReader(source, TableMetaData.CommandType.Source, metaData, journal);
			DataTable primary;
			reader.ReadPrimaryTable(out primary);
			DataSet insertDataSet = new DataSet(), deleteDataSet = new DataSet();
			int moved = 0;
			foreach (DataRow row in primary.Rows)
			{
				// each row's tree in sets of its own, moved only when the whole tree is valid
				DataSet rowInserts = new DataSet(), rowDeletes = new DataSet();
				if (reader.ReadAndValidateRelatedTables(metaData.GetTable(primary.TableName), row, rowInserts, rowDeletes))
				{
					insertDataSet.Merge(rowInserts);
					deleteDataSet.Merge(rowDeletes);
					moved++;
				}
			}

			new SetUpdater(new DataAccessor(data.Destination, args[1]), TableMetaData.CommandType.Destination, metaData).Update(insertDataSet, true);
			Dictionary<string, int> deletes = deleteDataSet.Tables.Cast<DataTable>().ToDictionary(t => t.TableName, t => t.Rows.Count);
			new SetDeleter(source, TableMetaData.CommandType.Source, metaData).Delete(deleteDataSet);

			Console.WriteLine("moved {0} of {1} {2} rows", moved, primary.Rows.Count, primary.TableName);
			foreach (DataTable table in insertDataSet.Tables)
				Console.WriteLine("inserted {0} {1}", table.TableName, table.Select(null, null, DataViewRowState.Unchanged).Length);
			foreach (KeyValuePair<string, int> table in deletes)
				Console.WriteLine("deleted {0} {1}", table.Key, table.Value);
			foreach (string line in journal.Lines)
				Console.WriteLine("journal: " + line);
			return 0;
		}

		private class MoveData : IMoveData
		{
			public IConnectionInfo Source { get; set; }
			public IConnectionInfo Destination { get; set; }
			public string SourceCommandType { get { return "Source"; } }
			public string DestinationCommandType { get { return "Destination"; } }
			public string Command { get; set; }
			public DataTable PrimaryTable { get { return null; } }
			public string TableID { get; set; }
			public XmlDocument DatabaseInformation { get; set; }
			public bool RejectDuplicateAndContinue { get { return false; } }
		}

		/// <summary>The journal section that receives the validation failures.</summary>
		private class Journal : ISectionWithLines, ISection
		{
			public readonly List<string> Lines = new List<string>();
			public void AddBlankLine() { Lines.Add(""); }
			public void AddLine(string line) { Lines.Add(line); }
			public void InsertLine(int index, string line) { Lines.Insert(index, line); }
			public int GetRowCount() { return Lines.Count; }
		}
	}
}
