using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.Data.CRE;
using Sage.Data.CRE.Connect;

namespace BackEndHost
{
	/// <summary>
	/// The entity framework's part (on the company it opens): metadata &lt;dataFolder&gt; &lt;table&gt; &lt;COL,COL,...&gt; [COL=value ...] builds the typed
	/// table from the company's field metadata (MetaDataTableBuilderAgent) and prints its columns; with values,
	/// adds a row of them and validates it (MetaDataTableValidator: its dirty fields, then the required ones),
	/// showing the messages the validator posts to the immediate message board.
	/// </summary>
	public static class MetaDataCommand
	{
		public static int Run(string[] args)
		{
			if (args.Length < 3)
				throw new ArgumentException("metadata <dataFolder> <table> <COL,COL,...> [COL=value ...]");
			new WorkingSet().AddValue("DataFolderPath", args[0], WorkingSetScope.Global);
			CRESessionFactory.SetCRESession(new CRESession { CompanyDataFolderConnection = new CREPervasiveConnectionInfo { Database = args[0] } });
			new WorkingSet().MessageBoard(WorkingSetScope.Immediate).RoutingCatalogPersist.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValidatorMessageTargets.xml"));
			MetaDataTableBuilderAgent builder = new MetaDataTableBuilderAgent { SourceTableName = args[1], DataTableName = args[1] };
			builder.Columns.AddRange(args[2].Split(','));
			WorkingSet workingSet = new WorkingSet();
			builder.Activate(workingSet);
			DataTable table = (DataTable)workingSet.GetValue(args[1]);
			Console.WriteLine(string.Join(" ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + ":" + c.DataType.Name)));
			if (args.Length == 3)
				return 0;

			DataRow row = table.NewRow();
			foreach (string[] pair in args.Skip(3).Select(a => a.Split(new[] { '=' }, 2)))
				row[pair[0]] = Convert.ChangeType(pair[1], table.Columns[pair[0]].DataType, CultureInfo.InvariantCulture);
			table.Rows.Add(row);
			MetaDataTableValidator validator = new MetaDataTableValidator { SourceTableName = args[1] };
			try
			{
				validator.ValidateAllDirtyFields(row);
				validator.CheckRequiredFields(row, DataRowAction.Add);
				Console.WriteLine("valid");
			}
			catch (RowColumnException e)
			{
				Console.WriteLine("invalid {0}: {1}", e.ColumnName, e.Message);
			}
			return 0;
		}
	}
}
