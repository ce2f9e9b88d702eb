/*
 * Supplies the agents that a Move XML names and a message listener, and tests the move,
 * tableagent, metadata and fkagent commands along with direct use of the metadata builder,
 * validator and foreign-key agent. Each move test builds fresh input with MoveArgs, runs it
 * through HostRun, and reads the source and destination tables back with Rows. The agents talk to
 * the move only through the working set: they read the current DataRow and write values, tables or
 * a DataSet under agreed keys. PostedMessages keeps the last routed argument in a static field,
 * which the validator test compares with the exception it catches.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.Data.AOF;
using Xunit;

namespace BackEnd.Tests
{
	// Agents a Move XML names (tests/data/move/Move.xml), loaded from this assembly by TableMetaData.CreateAgent.
	public class JobDescriptionAgent : Agent
	{
		protected override void OnActivate()
		{
			// The description is "Job " followed by the row's JOB value; in the journal this gives
			// text such as "Job J2".
			workingSet.AddValue("Description", "Job " + ((DataRow)workingSet.GetValue("DataRow"))["JOB"]);
		}
	}

	public class OpenRowValidateAgent : Agent
	{
		protected override void OnActivate()
		{
			// A row whose STATUS is Open is invalid, and its message becomes the text after the
			// colon in the journal line.
			bool open = (string)((DataRow)workingSet.GetValue("DataRow"))["STATUS"] == "Open";
			workingSet.AddValue("Valid", !open);
			workingSet.AddValue("ErrorMessage", open ? "it is still open" : "");
		}
	}

	public class MoveLogTransformAgent : Agent
	{
		protected override void OnActivate()
		{
			DataTable log = new DataTable("JCM_MASTER_MOVE_LOG");
			log.Columns.Add("JOB");
			log.Columns.Add("NOTE");
			DataRow job = (DataRow)workingSet.GetValue("DataRow");
			// Adds a one-row log table to the insert DataSet; its note names the source folder, as
			// the destination's JCM_MASTER_MOVE_LOG row shows.
			log.Rows.Add(job["JOB"], "Moved " + job["DESC"] + " from " + ((IMoveData)workingSet.GetValue("IMoveData")).Source.DataFolderPath);
			((DataSet)workingSet.GetValue("InsertDataSet")).Tables.Add(log);
		}
	}

	public class CostCodeCommandAgent : Agent
	{
		protected override void OnActivate()
		{
			DataRow extra = (DataRow)workingSet.GetValue("DataRow");
			WorkingSet parameters = new WorkingSet();
			parameters.AddValue("Job", extra["JOB"]);
			parameters.AddValue("Extra", extra["EXTRA"]);
			// The related rows come from the JC CostCode command, filtered by the extra row's JOB
			// and EXTRA values.
			workingSet.AddValue("DataTable", ((DataAccessor)workingSet.GetValue("DataAccessor")).GetDataTable("JC", "CostCode", parameters));
		}
	}

	// The listener a test routes the validator's messages to.
	public class PostedMessages : Sage.Messaging.IMessageTargetWithReturn
	{
		public static object Last;

		public string ReceiveMessage(string xmlTypeDescriptor, object argument)
		{
			// Only the last argument is kept, so a later message replaces an earlier one.
			Last = argument;
			return "";
		}
	}

	// The metadata command opens a CRE session (the process's one), as the cloud tests do: not at the same time.
	[Collection("CRE session")]
	public class MoveAndMetaDataTests
	{
		private static readonly string Company = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "move", "source");

		/// <summary>A move's input in temp folders: Move.xml naming this assembly's agents, Commands.xml, source and destination.</summary>
		private static string[] MoveArgs()
		{
			// Every call makes new temp copies, so each test moves its own data.
			string folder = HostRun.CopyData("move");
			string agents = Path.Combine(folder, "agents");
			File.Copy(typeof(JobDescriptionAgent).Assembly.Location, agents + "\\BackEnd.Tests.dll");
			string move = Path.Combine(folder, "Move.xml");
			// Points the Move XML's agent paths at the folder holding this assembly.
			File.WriteAllText(move, File.ReadAllText(move).Replace("$(Agents)", agents));
			// The source and destination folders sit at indexes 3 and 4, which the tests read
			// back; the last two arguments pick the table and its ClosedJobs selection.
			return new[] { "move", move, Path.Combine(folder, "Commands.xml"), HostRun.CopyData("move/source"), HostRun.CopyData("move/destination"), "JCM_MASTER_JOB", "ClosedJobs" };
		}

		private static string Rows(string folder, string table)
		{
			// Each Row element becomes its attribute values joined by commas, rows are joined by
			// '|', and a table with no rows gives an empty string.
			return string.Join("|", System.Xml.Linq.XElement.Load(Path.Combine(folder, table + ".xml")).Elements("Row").Select(r => string.Join(",", r.Attributes().Select(a => a.Value))));
		}

		[Fact]
		public void MoveCopiesValidJobsWithTheirRelatedRowsAndJournalsTheOthers()
		{
			string[] args = MoveArgs();
			// Two of the three source jobs are selected. J1 moves with its related rows, while J2
			// stays because its extra E1 is open, and both refusals are journalled. Insert counts
			// are listed with the job last, delete counts with the job last too.
			Assert.Equal("moved 1 of 2 JCM_MASTER_JOB rows\n"
				+ "inserted JCM_MASTER_COST_CODE 2\ninserted JCM_MASTER_EXTRA 2\ninserted JCM_MASTER_NOTE 0\ninserted JCM_MASTER_MOVE_LOG 1\ninserted JCM_MASTER_JOB 1\n"
				+ "deleted JCM_MASTER_EXTRA 2\ndeleted JCM_MASTER_NOTE 1\ndeleted JCM_MASTER_JOB 1\n"
				+ "journal: \"Job J2\" cannot be moved because E1 cannot be moved.\njournal: \"E1\" cannot be moved: it is still open\n", HostRun.Run(args));
			string source = args[3], destination = args[4];
			Assert.Equal("J1,Main Street,Closed", Rows(destination, "JCM_MASTER_JOB"));
			Assert.Equal("J2,Harbor Bridge,Closed|J3,Depot,Open", Rows(source, "JCM_MASTER_JOB"));
			Assert.Equal("E1,J1,Closed|E2,J1,Closed", Rows(destination, "JCM_MASTER_EXTRA"));
			Assert.Equal("E1,J2,Open|E1,J3,Open", Rows(source, "JCM_MASTER_EXTRA"));
			// cost codes come through the command agent; SkipDelete keeps them at the source
			Assert.Equal("J1,E1,100,1500.5|J1,E2,200,800", Rows(destination, "JCM_MASTER_COST_CODE"));
			// All three cost codes are still in the source.
			Assert.Equal(3, Rows(source, "JCM_MASTER_COST_CODE").Split('|').Length);
			// SkipInsert: the note is deleted and not written; the photo table, whose file is missing, is not read
			Assert.Equal("", Rows(source, "JCM_MASTER_NOTE"));
			Assert.False(File.Exists(Path.Combine(destination, "JCM_MASTER_NOTE.xml")));
			Assert.Equal("J1,Moved Main Street from " + source, Rows(destination, "JCM_MASTER_MOVE_LOG"));
		}

		[Fact]
		public void MoveLeavesTheWholeTreeOfAJobThatCannotBeMoved()
		{
			// J2's closed extra E0, with a cost code, is read before its open extra E1
			string[] args = MoveArgs();
			string extras = Path.Combine(args[3], "JCM_MASTER_EXTRA.xml"), costCodes = Path.Combine(args[3], "JCM_MASTER_COST_CODE.xml");
			// Puts a closed extra E0 for J2 in front of its open E1 row, and adds a cost code for
			// E0 before the closing tag.
			File.WriteAllText(extras, File.ReadAllText(extras).Replace("<Row EXTRA=\"E1\" JOB=\"J2\"", "<Row EXTRA=\"E0\" JOB=\"J2\" STATUS=\"Closed\" /><Row EXTRA=\"E1\" JOB=\"J2\""));
			File.WriteAllText(costCodes, File.ReadAllText(costCodes).Replace("</Table>", "<Row JOB=\"J2\" EXTRA=\"E0\" COSTCODE=\"300\" BUDGET=\"50\" /></Table>"));
			HostRun.Run(args);
			// Neither E0 nor its cost code reaches the destination: one open extra keeps the whole
			// J2 tree at the source.
			Assert.Equal("E1,J1,Closed|E2,J1,Closed", Rows(args[4], "JCM_MASTER_EXTRA"));
			Assert.Equal("E0,J2,Closed|E1,J2,Open|E1,J3,Open", Rows(args[3], "JCM_MASTER_EXTRA"));
		}

		[Fact]
		public void MoveRejectsMoveXmlTheSchemaDoesNotAccept()
		{
			string[] args = MoveArgs();
			// A Table element without its ID fails the schema check, and the move stops before
			// touching data.
			File.WriteAllText(args[1], File.ReadAllText(args[1]).Replace("<Table ID=\"JCM_MASTER_NOTE\">", "<Table>"));
			Assert.Equal("ApplicationException: Invalid Move XML\nexit 1\n", HostRun.Run(args));
			// All three source jobs are still present.
			Assert.Equal(3, Rows(args[3], "JCM_MASTER_JOB").Split('|').Length);
		}

		[Fact]
		public void TableAgentsReadRowsByParametersAndWriteTheirChanges()
		{
			string company = HostRun.CopyData("move/source");
			string commands = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "move", "Commands.xml");
			Assert.Equal("EXTRA\tJOB\tSTATUS\nE1\tJ1\tBilled\nE2\tJ1\tBilled\n",
				HostRun.Run("tableagent", company, commands, "JC", "Extra", "EXTRA,JOB", "Job=J1", "set", "STATUS=Billed"));
			Assert.Equal("E1,J1,Billed|E2,J1,Billed|E1,J2,Open|E1,J3,Open", Rows(company, "JCM_MASTER_EXTRA"));
		}

		[Fact]
		public void MetaDataBuilderMakesTypedColumnsIntoTheWorkingSetOrANamedDataSet()
		{
			Assert.Equal("EMPID:String RATE:Double ADJ:SByte HOURS:Int16 HIRED:DateTime\n", HostRun.Run("metadata", Company, "PRM_MASTER_EMPLOYEE", "EMPID,RATE,ADJ,HOURS,HIRED"));

			// names from working-set keys; the second table joins the DataSet the first one made
			WorkingSet ws = new WorkingSet();
			ws.AddValue("Table", "PRM_MASTER_EMPLOYEE");
			ws.AddValue("Columns", new System.Collections.Specialized.StringCollection { "EMPID", "NAME" });
			ws.AddValue("DataSetName", "Employees");
			foreach (string name in new[] { "First", "Second" })
			{
				// The working-set keys supply the source table, columns and DataSet name, and each
				// pass gives the DataTable a different name.
				MetaDataTableBuilderAgent agent = new MetaDataTableBuilderAgent { WorkingSetSourceTableNameKey = "Table", WorkingSetColumnsKey = "Columns", WorkingSetDataSetNameKey = "DataSetName", DataTableName = name, SourceTableName = "NONE" };
				agent.Activate(ws);
			}
			DataSet employees = (DataSet)ws.GetValue("Employees");
			Assert.Equal(new[] { "First", "Second" }, employees.Tables.Cast<DataTable>().Select(t => t.TableName));
			Assert.Equal(typeof(string), employees.Tables["Second"].Columns["NAME"].DataType);
			// The table goes into the named DataSet, not under its own name in the working set.
			Assert.False(ws.Contains("First"));
		}

		[Fact]
		public void ValidatorPostsTheErrorToTheMessageBoardAndThrowsIt()
		{
			Assert.Equal("EMPID:String RATE:Double HIRED:DateTime\nmessage Validator: RATE: The value must be between 0 and 99999.99.\ninvalid RATE: The value must be between 0 and 99999.99.\n",
				HostRun.Run("metadata", Company, "PRM_MASTER_EMPLOYEE", "EMPID,RATE,HIRED", "EMPID=E7", "RATE=123456.7", "HIRED=2024-01-02"));
			// 99999.99 is the upper bound itself and passes.
			Assert.EndsWith("\nvalid\n", HostRun.Run("metadata", Company, "PRM_MASTER_EMPLOYEE", "EMPID,RATE,HIRED", "EMPID=E7", "RATE=99999.99", "HIRED=2024-01-02"));
		}

		/// <summary>
		/// The NAME message quotes only the first 20 characters of the value; ADJ accepts negatives
		/// down to -99.
		/// </summary>
		[Theory]
		[InlineData("NAME=Abcdefghijklmnopqrstuvwxyz", "NAME: 'Abcdefghijklmnopqrst' is too long: at most 20 characters are allowed.")]
		[InlineData("EMPID=e7", "EMPID: 'e7' must be in upper case.")]
		[InlineData("DEPT=ABCDEF", "DEPT: 'ABCDEF' is too long: at most 5 characters are allowed.")]
		[InlineData("DEPT=ABCDE", null)]
		[InlineData("STATE=WA", "STATE: 'WA' is not one of the choices for this field.")]
		[InlineData("STATE=or", null)]
		[InlineData("PAYTYPE=3", "PAYTYPE: 3 is not an item of the list.")]
		[InlineData("PAYTYPE=2", null)]
		[InlineData("SSN=1234567890", "SSN: The value must be between 0 and 999999999.")]
		[InlineData("HOURS=-1", "HOURS: The value must be between 0 and 999.")]
		[InlineData("ADJ=-5", null)]
		[InlineData("ADJ=100", "ADJ: The value must be between -99 and 99.")]
		[InlineData("HIRED=", "HIRED: A value is required.")]
		public void ValidatorRules(string value, string error)
		{
			string column = value.Split('=')[0];
			// Starts from EMPID and HIRED values, replaces the one named by the case's column, and
			// drops entries ending in "=". So "HIRED=" leaves HIRED out altogether and gives the
			// required-value error.
			string[] values = new[] { "EMPID=E7", "HIRED=2024-01-02" }.Where(v => !v.StartsWith(column + "=")).Concat(new[] { value }).Where(v => !v.EndsWith("=")).ToArray();
			string[] args = new[] { "metadata", Company, "PRM_MASTER_EMPLOYEE", string.Join(",", new[] { "EMPID", "HIRED", column }.Distinct()) }.Concat(values).ToArray();
			Assert.EndsWith(error == null ? "\nvalid\n" : "\ninvalid " + error + "\n", HostRun.Run(args));
		}

		[Fact]
		public void ValidatorOverridesKeysAndUnchangedDefaults()
		{
			HostRun.Run("metadata", Company, "PRM_MASTER_EMPLOYEE", "EMPID");
			string routes = Path.Combine(HostRun.CopyData("move/destination"), "Routes.xml");
			// The route sends messages with id Validator to PostedMessages, named by its
			// assembly-qualified type name, and the next line loads it into the immediate message
			// board.
			File.WriteAllText(routes, "<RoutingCatalog><Route MessageId=\"Validator\" Target=\"" + typeof(PostedMessages).AssemblyQualifiedName + "\" /></RoutingCatalog>");
			new WorkingSet().MessageBoard(WorkingSetScope.Immediate).RoutingCatalogPersist.LoadFrom(routes);
			DataTable table = new DataTable();
			table.Columns.Add("EMPID", typeof(string));
			// The default breaks RATE's range; the added row below still passes because it keeps
			// that default.
			table.Columns.Add("RATE", typeof(double)).DefaultValue = 123456.7;
			table.Columns.Add("HOURS", typeof(short));
			DataRow row = table.Rows.Add("E1", 5.0, (short)-20);
			MetaDataTableValidator validator = new MetaDataTableValidator { SourceTableName = "PRM_MASTER_EMPLOYEE" };
			// HOURS becomes signed with a floor of -50, so -20 passes. RATE's ceiling becomes 10,
			// so 12 fails, and the message shows floor 0 and the new ceiling.
			validator.SignedNumericOverrides["HOURS"] = true;
			validator.MinimumValueOverrides["HOURS"] = -50;
			validator.MaximumValueOverrides["RATE"] = 10;
			validator.ValidateColumn(row, table.Columns["HOURS"], (short)-20);
			RowColumnException posted = Assert.Throws<RowColumnException>(() => validator.ValidateColumn(row, table.Columns["RATE"], 12.0));
			Assert.Equal("The value must be between 0 and 10.", posted.Message);
			// The exception thrown is the same object the listener received.
			Assert.Same(posted, PostedMessages.Last);

			// a column of an added row still at its default is not dirty, even when the default breaks a rule
			DataRow added = table.NewRow();
			added["EMPID"] = "E2";
			table.Rows.Add(added);
			validator.ValidateAllDirtyFields(added);

			// the key of a stored row cannot change
			row.AcceptChanges();
			// Setting the key to its current value is not a change and passes.
			validator.ValidateColumnCanChange(row, table.Columns["EMPID"], "E1");
			RowColumnException error = Assert.Throws<RowColumnException>(() => validator.ValidateColumnCanChange(row, table.Columns["EMPID"], "E9"));
			Assert.Equal("A key field cannot be changed.", error.Message);
			Assert.Equal(RowColumnException.MessageHint.ParentChildRelation, error.Hint);
		}

		[Fact]
		public void ForeignKeyAgentGivesANewChildRowItsFocusParentsKey()
		{
			Assert.Equal("JOB=J2\n", HostRun.Run("fkagent", Company, "JCM_MASTER_JOB", "JOB", "J2", "JCM_MASTER_EXTRA", "JOB"));

			// the parent's key column, not its first column; no focus row is an error
			DataSet entity = new DataSet();
			DataTable parent = entity.Tables.Add("Parent"), child = entity.Tables.Add("Child");
			parent.Columns.Add("NAME");
			parent.Columns.Add("ID");
			child.Columns.Add("PID");
			// The relation uses the parent's ID column, not its first column NAME, so PID must
			// receive ID.
			entity.Relations.Add(parent.Columns["ID"], child.Columns["PID"]);
			ForeignKeyNewRowAssignmentAgent agent = new ForeignKeyNewRowAssignmentAgent();
			agent.Activate(new WorkingSet(), child);
			// The parent has no focus row yet, so creating a child row fails.
			Assert.Throws<DataException>(() => child.NewRow());
			// Storing a row under FOCUS_ROW in the parent's extended properties makes new child
			// rows take its ID.
			parent.ExtendedProperties[ForeignKeyNewRowAssignmentAgent.FOCUS_ROW] = parent.Rows.Add("Ann", "P7");
			Assert.Equal("P7", child.NewRow()["PID"]);
		}

		[Fact]
		public void ForeignKeyAgentAnswersWhenNoParentRowHasTheKey()
		{
			// No JCM_MASTER_JOB row has key J9, so the parent's focus row stays null and the
			// command exits with 1.
			Assert.Equal("DataException: Parent table - JCM_MASTER_JOB, FOCUS_ROW is null.\nexit 1\n", HostRun.Run("fkagent", Company, "JCM_MASTER_JOB", "JOB", "J9", "JCM_MASTER_EXTRA", "JOB"));
		}
	}
}
