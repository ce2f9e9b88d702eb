using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.Data.AOF;

namespace BackEndHost
{
	/// <summary>
	/// An agent chain's part: tableagent &lt;dataFolder&gt; &lt;commandFile&gt; &lt;group&gt; &lt;command&gt; &lt;KEY,...&gt; [Name=value ...] [set COL=value ...]
	/// reads the command's rows with ReadTableAgent (the pairs are its parameters), sets the columns after "set"
	/// in every row and writes them back by their key columns with UpdateTableAgent; prints the rows.
	/// </summary>
	public static class TableAgentCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length < 5)
				throw new ArgumentException("tableagent <dataFolder> <commandFile> <group> <command> <KEY,...> [Name=value ...] [set COL=value ...]");
			int set = Array.IndexOf(args, "set") < 0 ? args.Length : Array.IndexOf(args, "set");
			WorkingSet parameters = new WorkingSet();
			foreach (string[] pair in args.Skip(5).Take(set - 5).Select(a => a.Split(new[] { '=' }, 2)))
				parameters.AddValue(pair[0], pair[1]);
			WorkingSet workingSet = new WorkingSet();
			workingSet.AddValue("DataAccessor", new DataAccessor(new ConnectionInfo(args[0]), args[1]));
			workingSet.AddValue("CommandGroup", args[2]);
			workingSet.AddValue("CommandName", args[3]);
			workingSet.AddValue("Parameters", parameters);
			new ReadTableAgent().Activate(workingSet);
			DataTable table = (DataTable)workingSet.GetValue("DataTable");

			if (set < args.Length)
			{
				table.PrimaryKey = args[4].Split(',').Select(c => table.Columns[c]).ToArray();
				foreach (DataRow row in table.Rows)
					foreach (string[] pair in args.Skip(set + 1).Select(a => a.Split(new[] { '=' }, 2)))
						row[pair[0]] = Convert.ChangeType(pair[1], table.Columns[pair[0]].DataType, CultureInfo.InvariantCulture);
				new UpdateTableAgent().Activate(workingSet);
			}
			Output.Print(table);
			return 0;
		}
	}
}
