using System.Data;
using Sage.AOF;
using Sage.Data.AOF;
using Sage.Diagnostics;

#pragma warning disable 1591

namespace Sage.Business.CRE
{
   /// <summary>
   /// Writes a set of records held in a DataSet to a database, each table through its command for the command type.
   /// </summary>
   internal class SetUpdater
   {
      public SetUpdater(DataAccessor dataAccessor, TableMetaData.CommandType commandType, MoveMetaData data)
      {
         _dataAccessor = dataAccessor;
         _commandType = commandType;
         _data = data;
      }

      //------------------------------------------------------------
      // 'insert' is false for the delete pass; an insert pass leaves out the tables marked SkipInsert.
      public void Update(DataSet dataSet, bool insert)
      {
         // Tables are written in the order they appear in the dataset. Each table name has to
         // match a Table ID in the move XML, or GetTable returns null and reading SkipInsert
         // throws.
         for (int i = 0; i < dataSet.Tables.Count; i++)
         {
            TableMetaData tableData = _data.GetTable(dataSet.Tables[i].TableName);

            if (insert && tableData.SkipInsert)
            {
               VerboseTrace.WriteLine(this, "Skipped insert of table:  {0}.", tableData.TableName);
               continue;
            }

            // Each table gets its own agent and working set. The command group and command name
            // are chosen by the command type given to the constructor.
            IAgent agent = new UpdateTableAgent();
            WorkingSet ws = new WorkingSet();
            ws.AddValue("DataAccessor", _dataAccessor);
            ws.AddValue("CommandGroup", tableData.CommandGroup(_commandType));
            ws.AddValue("CommandName", tableData.CommandName(_commandType));
            ws.AddValue("DataTable", dataSet.Tables[i]);
            agent.Activate(ws);
         }
      }

      private MoveMetaData _data;
      private DataAccessor _dataAccessor;
      private TableMetaData.CommandType _commandType;
   }
}
