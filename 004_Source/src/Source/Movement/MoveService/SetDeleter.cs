/*
 * Deletes database records by marking every row of every table in a DataSet as Deleted, then
 * passing the DataSet to SetUpdater with the same accessor, command type and move metadata.
 */
using System.Data;
using Sage.Data.AOF;
using Sage.AOF;
using Sage.Diagnostics;

#pragma warning disable 1591

namespace Sage.Business.CRE
{
   /// <summary>
   /// Deletes a set of records held in a DataSet from a database.
   /// </summary>
   internal class SetDeleter
   {
      public SetDeleter(DataAccessor dataAccessor, TableMetaData.CommandType commandType, MoveMetaData data)
      {
         _dataAccessor = dataAccessor;
         _commandType = commandType;
         _data = data;
      }

      //------------------------------------------------------------
      public void Delete(DataSet dataSet)
      {
         for (int i = 0; i < dataSet.Tables.Count; i++)
         {
            DataTable table = dataSet.Tables[i];

            for (int j = 0; j < table.Rows.Count; j++)
            {
               table.Rows[j].Delete();
            }
         }

         VerboseTrace.WriteLine(this, "BEGINNING DELETES");
         SetUpdater setUpdater = new SetUpdater(_dataAccessor, _commandType, _data);
         // Runs after all rows are marked, so the update sees the whole set of deletions at once.
         setUpdater.Update(dataSet, false);
      }

      private MoveMetaData _data;
      private DataAccessor _dataAccessor;
      private TableMetaData.CommandType _commandType;
   }
}
