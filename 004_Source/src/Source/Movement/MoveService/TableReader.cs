using System;
using System.Data;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.Data.AOF;
using Sage.Diagnostics;

#pragma warning disable 1591

namespace Sage.Business.CRE
{
   /// <summary>
   /// This class supports the read work necessary to move records from one database to another.  It
   /// provides a recursive read that walks an entire hierarchy of related tables, validates and
   /// transforms each row found, and collects the rows to be inserted and deleted in DataSets.
   /// </summary>
   internal class TableReader
   {
      public void ReadPrimaryTable(out DataTable table)
      {
         PerfTimer timer = new PerfTimer(PerfTimer.OutputType.Verbose);
         timer.Start();

         table = null;

         // A primary table already held by MoveMetaData is used as is. Only when there is none is
         // it read with the move command and no command group.
         table = _data.PrimaryTable;
         if (table == null)
         {
            table = ReadDataTable(null, _data.Command, null);
         }

         // The table is renamed to the move's table name so the metadata lookup below and the
         // DataSet helpers find it by that name.
         table.TableName = _data.TableName;

         TableMetaData tableData = _data.GetTable(table.TableName);
         table.PrimaryKey = DataSetHelper.PrimaryKey(tableData, table);

         // As in DataSetHelper.GetDataTable, key columns may hold nulls while staying unique.
         foreach (DataColumn column in table.PrimaryKey)
         {
            column.AllowDBNull = true;
         }

         VerboseTrace.WriteLine(this, "Read primary data table in {0} seconds.", timer.TotalTime);
      }

      //------------------------------------------------------------------------------------
      public bool ReadAndValidateRelatedTables(TableMetaData tableData, DataRow row, DataSet insertDataSet, DataSet deleteDataSet)
      {
         // _active is a recursive set of rows that we continuously build as we read and validate.
         // In adding the row here, this may help the related table agent(s).
         //
         DataSetHelper.AddRowToDataSet(tableData, row, _active, true);

         // Validate this row, if it is valid then read related records and validate those rows 
         // as well, and so on.
         //
         bool valid = ValidateRow(tableData, row);
         // A row that fails its own validation has already been reported by ValidateRow, so only a
         // failure further down the tree adds context here.
         if (valid)
         {
            valid = ReadAndValidateRelatedRecords(tableData, row, insertDataSet, deleteDataSet);
            if (valid)
            {
               // We are assuming that if the related tables validate, that their related tables
               // validate plus theirs, and so on.  Once we reach the "leaf node" this row can be 
               // added to our set of records to be deleted and inserted.
               //
               if (tableData.SkipDelete)
               {
                  VerboseTrace.WriteLine(this, "Skipped delete of table:  {0}.", tableData.TableName);
               }
               else
               {
                  // The delete copy is taken before TransformRow, so it keeps the values as read
                  // even if the transformer changes the row. It is added as Unchanged so
                  // SetDeleter's Delete marks it.
                  DataSetHelper.AddRowToDataSet(tableData, row, deleteDataSet, false);
               }
               // Rows produced by the transformer are added to insertDataSet before the row
               // itself, and the row goes in as Added so it is inserted.
               TransformRow(tableData, row, insertDataSet);
               DataSetHelper.AddRowToDataSet(tableData, row, insertDataSet, true);
            }
            else
            {
               string description = GetDescription(tableData, row);
               // AddContext rejects an empty description, so rows without a descriptor add no
               // context line.
               if (description != string.Empty)
               {
                  _validationFailureHelper.AddContext(description);
               }
            }
         }

         // Remove this row from the "active" dataset
         DataSetHelper.RemoveRowFromDataSet(tableData, row, _active);

         // True only when this row and every related row read below it validated.
         return valid;
      }

      //====================================================================================
      //  P R I V A T E 
      //====================================================================================

      private bool ReadAndValidateRelatedRecords(TableMetaData parentTableData, DataRow row, DataSet insertDataSet, DataSet deleteDataSet)
      {
         // Stays true when there are no related tables, so a leaf row stands on its own
         // validation.
         bool valid = true;

         // The loop stops at the first failure, so once a row is invalid no further related tables
         // or rows are read.
         for (int i = 0; i < parentTableData.NumberOfRelatedTables() && valid != false; ++i)
         {
            RelatedTableMetaData relatedTable = parentTableData.GetRelatedTable(i);
            string relatedTableName = relatedTable.TableName;

            // A table tied to an optional source file is skipped when that file is absent.
            if (SourceFileExists(relatedTable.OptionalFile))
            {
               // Finally, read the actual table
               DataTable table2 = ReadDataTable(relatedTable, row);

               // Rows of the related table are handled with the full TableMetaData of that name,
               // which carries the key, the agents and the skip flags.
               TableMetaData tableData = _data.GetTable(relatedTableName);

               // Examine the records associated with a given key 
               for (int j = 0; j < table2.Rows.Count && valid != false; ++j)
               {
                  // Don't move records that already exist in the destination database.
                  //
                  bool skip = SkipRow(tableData, table2.Rows[j], insertDataSet);
                  // A row already collected for insert, or already on the current path in _active,
                  // is skipped. This also ends the recursion when related tables lead back to a
                  // row being processed.
                  if (!skip)
                  {
                     // Add this row to the "active" dataset
                     DataSetHelper.AddRowToDataSet(tableData, table2.Rows[j], _active, true);

                     // Validate this row, if it is valid then read related records and validate those rows 
                     // as well, and so on and so on.
                     //
                     valid = ValidateRow(tableData, table2.Rows[j]);
                     if (valid)
                     {
                        valid = ReadAndValidateRelatedRecords(tableData, table2.Rows[j], insertDataSet, deleteDataSet);
                        if (valid)
                        {
                           // We are assuming that if the related tables validate, that their related tables
                           // validate plus theirs, and so on.  Once we reach the "leaf node" this row can be 
                           // added to our set of records to be deleted and inserted.
                           //
                           if (tableData.SkipDelete)
                           {
                              VerboseTrace.WriteLine(this, "Skipped delete of table:  {0}.", tableData.TableName);
                           }
                           else
                           {
                              DataSetHelper.AddRowToDataSet(tableData, table2.Rows[j], deleteDataSet, false);
                           }
                           TransformRow(tableData, table2.Rows[j], insertDataSet);
                           DataSetHelper.AddRowToDataSet(tableData, table2.Rows[j], insertDataSet, true);
                        }
                        else
                        {
                           string description = GetDescription(tableData, table2.Rows[j]);
                           if (description != string.Empty)
                           {
                              _validationFailureHelper.AddContext(description);
                           }
                        }
                     }

                     // Remove this row from the "active" dataset
                     DataSetHelper.RemoveRowFromDataSet(tableData, table2.Rows[j], _active);
                  }
                  else
                  {
                     // With no descriptor the log falls back to the first column's value.
                     string description = GetDescription(tableData, table2.Rows[j]);
                     if (description == string.Empty)
                        description = table2.Rows[j][0].ToString();

                     InfoTrace.WriteLine(this, string.Format("Row skipped: {0}", description));
                  }
               }
            }
         }

         return valid;
      }

      //------------------------------------------------------------
      private bool SkipRow(TableMetaData tableData, DataRow row, DataSet insertDataSet)
      {
         DataRow foundRow = null;

         // Check previously validated records, records in the staging tables. 
         bool found = DataSetHelper.FindRowInDataSet(tableData, row, insertDataSet, out foundRow);
         if (!found)
         {
            // Check previously validated records, records in the source database.
            found = DataSetHelper.FindRowInDataSet(tableData, row, _active, out foundRow);
         }

         return found;
      }

      //------------------------------------------------------------
      private bool ValidateRow(TableMetaData tableData, DataRow row)
      {
         // Valid by default when there is no metadata or no ValidateAgent.
         bool valid = true;

         if (tableData != null)
         {
            IAgent agent = tableData.Validator;
            if (agent != null)
            {
               PerfTimer timer = new PerfTimer(PerfTimer.OutputType.Verbose);
               timer.Start();
               WorkingSet ws = new WorkingSet();
               // The agent receives the row and the IMoveData and must set "Valid" as a bool; the
               // cast throws when it is missing or of another type. When false, it must also give
               // a non-empty "ErrorMessage", which AddFailure requires.
               ws.AddValue("DataRow", row);
               ws.AddValue("IMoveData", _data.MoveData);
               agent.Activate(ws);
               valid = (bool)ws.GetValue("Valid");

               if (!valid)
               {
                  string errorMessage = (string)ws.GetValue("ErrorMessage");
                  string description = GetDescription(tableData, row);
                  // AddFailure rejects an empty description, so the first column's value is used
                  // instead.
                  if (description == string.Empty)
                     description = row[0].ToString();
                  _validationFailureHelper.AddFailure(errorMessage, description);
               }

               VerboseTrace.WriteLine(this, "Validated {0} in {1} seconds.", GetDescription(tableData, row), timer.TotalTime);
            }
         }

         return valid;
      }

      //------------------------------------------------------------
      private void TransformRow(TableMetaData tableData, DataRow row, DataSet insertDataSet)
      {
         if (tableData != null)
         {
            IAgent agent = tableData.Transformer;
            if (agent != null)
            {
               PerfTimer timer = new PerfTimer(PerfTimer.OutputType.Verbose);
               timer.Start();
               WorkingSet ws = new WorkingSet();
               ws.AddValue("DataRow", row);
               // The transformer writes extra rows into a fresh DataSet. Each of its tables must
               // be named after a table in the move metadata.
               ws.AddValue("InsertDataSet", new DataSet());
               ws.AddValue("IMoveData", _data.MoveData);
               agent.Activate(ws);

               // Now add all transformed records
               UpdateDataSets(insertDataSet, ws);
               VerboseTrace.WriteLine(this, "Transformed {0} in {1} seconds.", GetDescription(tableData, row), timer.TotalTime);
            }
         }

      }

      //------------------------------------------------------------
      public string GetDescription(TableMetaData tableData, DataRow row)
      {
         // Empty when there is no metadata or no DescriptionAgent; otherwise the agent's
         // "Description" value is returned as given.
         string description = string.Empty;

         if (tableData != null)
         {
            IAgent agent = tableData.Descriptor;
            if (agent != null)
            {
               WorkingSet ws = new WorkingSet();
               ws.AddValue("DataRow", row);
               agent.Activate(ws);
               description = (string)ws.GetValue("Description");
            }
         }

         return description;
      }

      //------------------------------------------------------------
      private void UpdateDataSets(DataSet insertDataSet, WorkingSet workingSet)
      {
         DataSet transformedDataSet = (DataSet)workingSet.GetValue("InsertDataSet");
         for (int i = 0; i < transformedDataSet.Tables.Count; i++)
         {
            DataTable sourceDataTable = transformedDataSet.Tables[i];
            String tableName = sourceDataTable.TableName;
            // The name of each transformed table picks its metadata, so its primary key and key
            // order come from there.
            TableMetaData tableData = _data.GetTable(tableName);

            for (int j = 0; j < sourceDataTable.Rows.Count; j++)
            {
               // Added as Added so they are inserted. A row whose key is already in insertDataSet
               // throws a ConstraintException.
               DataSetHelper.AddRowToDataSet(tableData, sourceDataTable.Rows[j], insertDataSet, true);
            }
         }
      }

      //------------------------------------------------------------
      private DataTable ReadDataTable(RelatedTableMetaData tableData, DataRow row)
      {
         PerfTimer timer = new PerfTimer(PerfTimer.OutputType.Verbose);
         timer.Start();

         DataTable sourceTable = null;
         // With a CommandAgent, the agent gets the accessor and the parent row and must leave a
         // DataTable under "DataTable".
         if (tableData.UseCommandAgent())
         {
            IAgent commandAgent = tableData.CommandAgent;
            WorkingSet ws = new WorkingSet();
            ws.AddValue("DataAccessor", _dataAccessor);
            ws.AddValue("DataRow", row);
            commandAgent.Activate(ws);
            sourceTable = (DataTable)ws.GetValue("DataTable");
            if (sourceTable == null)
            {
               throw new ApplicationException("Error: the command agent did not return a DataTable");
            }
         }
         else
         {
            // Retrieve the parameters (if any) from the appropriate columns of the current data row.
            WorkingSet parameters = null;
            // Parameters come from the parent row's columns named by the Parameter nodes.
            if (tableData.ContainsParameters())
            {
               parameters = tableData.Parameters(row);
            }

            sourceTable = ReadDataTable(tableData.CommandGroup, tableData.CommandName, parameters);
         }

         VerboseTrace.WriteLine(this, "Read table {0} in {1} seconds.", tableData.TableName, timer.TotalTime);

         return sourceTable;
      }

      //------------------------------------------------------------
      private DataTable ReadDataTable(string commandGroup, string commandName, WorkingSet parameters)
      {
         IAgent sourceTableAgent = new ReadTableAgent();
         WorkingSet ws = new WorkingSet();
         ws.AddValue("DataAccessor", _dataAccessor);
         // The CommandGroup key is left out when null, so ReadTableAgent takes the overload
         // without a group.
         if (commandGroup != null)
         {
            ws.AddValue("CommandGroup", commandGroup);
         }
         ws.AddValue("CommandName", commandName);
         if (parameters != null)
         {
            ws.AddValue("Parameters", parameters);
         }
         sourceTableAgent.Activate(ws);

         return (DataTable)(ws.GetValue("DataTable"));
      }

      //------------------------------------------------------------
      // If a source file is expected to exist with each related table, if it doesn't then skip this table
      private bool SourceFileExists(string optionalFileName)
      {
         // Defaults to true, so an empty name, or any error while locating the file, leads to the
         // table being read.
         bool fileExists = true;

         if (string.Empty != optionalFileName)
         {
            // The directory where the source files resides...not the source database
            //
            int pos = optionalFileName.LastIndexOf('.');

            try
            {
               string type = optionalFileName.Substring(pos + 1);
               FileLocationServices fileLocationServices = new FileLocationServices();

               if (fileLocationServices != null)
               {
                  string location = fileLocationServices.GetDataFileLocation(type);
                  System.IO.FileInfo destFile = new System.IO.FileInfo(System.IO.Path.Combine(location, optionalFileName));

                  if (destFile != null)
                  {
                     fileExists = destFile.Exists;
                  }
               }
            }
            catch (Exception e)
            {
               // fileExists is still true here, so the read goes ahead.
               ErrorTrace.WriteLine(this, string.Format("An error occurred while trying to determine file path for {0}, the read will NOT be skipped.  Error information: {1}", optionalFileName, e.Message));
            }
         }

         return fileExists;
      }

      /// <summary>
      /// Sets up the reader with the data accessor, the command type, the move metadata and the section
      /// that receives validation failures.
      /// </summary>
      public TableReader(DataAccessor dataAccessor, TableMetaData.CommandType commandType, MoveMetaData data, ISectionWithLines validationFailures)
      {
         _dataAccessor = dataAccessor;
         _commandType = commandType;
         _data = data;

         // Failures from every row read by this reader go to one section, so context lines attach
         // to the last failure added.
         _validationFailureHelper = new ValidationFailureHelper(validationFailures);
      }

      private MoveMetaData _data;
      private DataAccessor _dataAccessor;
      private DataSet _active = new DataSet(); // This will act as a scratchpad that allows us to examine records as we recurse.
      private TableMetaData.CommandType _commandType;

      private ValidationFailureHelper _validationFailureHelper;
   }
}
