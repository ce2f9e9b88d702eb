using System;
using System.Data;
using System.Linq;
using Sage.AOF;
using Sage.Business.CRE;
using Stubs.DataServer;

namespace BackEndHost
{
	/// <summary>
	/// The entity framework's part: fkagent &lt;dataFolder&gt; &lt;parentTable&gt; &lt;parentColumn&gt; &lt;parentKey&gt; &lt;childTable&gt; &lt;childColumn&gt;
	/// loads both tables related by the columns, activates ForeignKeyNewRowAssignmentAgent on the child table,
	/// focuses the parent row with that key and prints the child column of a new child row.
	/// </summary>
	public static class FkAgentCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length != 6)
				throw new ArgumentException("fkagent <dataFolder> <parentTable> <parentColumn> <parentKey> <childTable> <childColumn>");
			DataSet entity = new DataSet();
			using (DataFolderBridge bridge = new DataFolderBridge(args[0]))
			{
				entity.Tables.Add(bridge.LoadTable(args[1]));
				entity.Tables.Add(bridge.LoadTable(args[4]));
			}
			DataTable parent = entity.Tables[args[1]], child = entity.Tables[args[4]];
			entity.Relations.Add(parent.Columns[args[2]], child.Columns[args[5]]);
			ForeignKeyNewRowAssignmentAgent agent = new ForeignKeyNewRowAssignmentAgent();
			agent.Activate(new WorkingSet(), child);
			parent.ExtendedProperties[ForeignKeyNewRowAssignmentAgent.FOCUS_ROW] = parent.Select(args[2] + " = '" + args[3] + "'").FirstOrDefault();
			Console.WriteLine(args[5] + "=" + Output.Format(child.NewRow()[args[5]]));
			agent.Dispose(true);
			return 0;
		}
	}
}
