/*
 * Copies, finds and removes DataRows in a DataSet's tables, matching tables by the metadata's
 * table name and rows by the primary-key columns listed in TableMetaData. Adding a row creates the
 * target table on first use by cloning the source row's schema and setting its key, so later finds
 * and removals in that DataSet can use DataRowCollection.Find. Removal finds the row by key and
 * discards it outright, so the DataSet keeps no pending delete for it.
 */
using System;
using System.Data;

namespace Sage.Business.CRE
{
   /// <summary>
   /// This helper class allows a streamlined effort to find and manipulate data returned from TableMetaData class
   /// that describes a set of data contained in a DataSet.
   /// </summary>
   internal class DataSetHelper
   {
      //------------------------------------------------------------
      public static void AddRowToDataSet(TableMetaData tableData, DataRow row, DataSet dataSet, bool rowStateShouldBeAdded)
      {
         DataTable table = GetDataTable(tableData, dataSet, row);

         DataRow newRow = table.NewRow();
         // Copying ItemArray gives a separate row in the target table, and the source row stays in
         // its own table. If the target table has a primary key, a duplicate key makes Add throw a
         // ConstraintException.
         newRow.ItemArray = row.ItemArray;

         table.Rows.Add(newRow);

         // AcceptChanges turns the row from Added to Unchanged, so it is no longer counted as an
         // insert.
         if (!rowStateShouldBeAdded)
         {
            newRow.AcceptChanges();
         }
      }

      /// <summary>
      /// Removes the matching row from the DataSet, leaving no pending changes for it.
      /// </summary>
      public static void RemoveRowFromDataSet(TableMetaData tableData, DataRow row, DataSet dataSet)
      {
         DataRow foundRow = null;
         bool found = FindRowInDataSet(tableData, row, dataSet, out foundRow);

         if (found)
         {
            // Delete on an Added row removes it from the table at once. Other rows are only marked
            // Deleted, so AcceptChanges is needed to remove them.
            if (foundRow.RowState == DataRowState.Added)
            {
               foundRow.Delete();
            }
            else
            {
               foundRow.Delete();
               foundRow.AcceptChanges();
            }
         }
      }

      /// <summary>
      /// Removes the matching row from the DataTable, leaving no pending changes for it.
      /// </summary>
      public static void RemoveRowFromDataTable(TableMetaData tableData, DataRow row, DataTable table)
      {
         DataRow foundRow = null;
         bool found = FindRowInDataTable(tableData, table, row, out foundRow);

         if (found)
         {
            if (foundRow.RowState == DataRowState.Added)
            {
               foundRow.Delete();
            }
            else
            {
               foundRow.Delete();
               foundRow.AcceptChanges();
            }
         }
      }

      //------------------------------------------------------------
      public static bool FindRowInDataSet(TableMetaData tableData, DataRow row, DataSet dataSet, out DataRow foundRow)
      {
         foundRow = null;

         DataTable table = null;
         bool tableFound = FindTableInDataSet(tableData.TableName, dataSet, out table);

         // Short-circuits: when the table is missing, foundRow stays null.
         return (tableFound && FindRowInDataTable(tableData, table, row, out foundRow));
      }

      //------------------------------------------------------------
      public static bool FindTableInDataSet(string tableName, DataSet dataSet, out DataTable table)
      {
         table = null;

         bool found = false;
         int count = dataSet.Tables.Count;
         int i = 0;
         for (; i < count; ++i)
         {
            // This is a case-sensitive exact comparison, and the first table with the name wins.
            if (dataSet.Tables[i].TableName == tableName)
            {
               found = true;
               break;
            }
         }

         if (found)
            table = dataSet.Tables[i];

         return found;
      }

      //------------------------------------------------------------
      public static DataColumn[] PrimaryKey(TableMetaData tableData, DataTable table)
      {
         string[] colNames = tableData.PrimaryKeyColumns;
         DataColumn[] columns = new DataColumn[colNames.Length];

         for (int i = 0; i < colNames.Length; ++i)
         {
            string columnName = colNames[i].ToString();
            // Keeps the metadata's column order, which is also the order FindRowInDataTable uses
            // to build the Find values.
            columns[i] = table.Columns[columnName];
         }

         return columns;
      }

      //====================================================================================
      //  P R I V A T E 
      //====================================================================================

      //------------------------------------------------------------
      private static DataTable GetDataTable(TableMetaData tableData, DataSet dataSet, DataRow row)
      {
         DataTable dataTable = null;
         bool found = FindTableInDataSet(tableData.TableName, dataSet, out dataTable);
         if (!found)
         {
            dataTable = row.Table.Clone();
            dataTable.TableName = tableData.TableName;
            // Setting PrimaryKey makes the key columns non-null, so the loop below allows nulls
            // again.
            dataTable.PrimaryKey = PrimaryKey(tableData, dataTable);

            foreach (DataColumn column in dataTable.PrimaryKey)
            {
               column.AllowDBNull = true;
            }

            // Adding the table to the DataSet lets the next call find it instead of cloning it
            // again.
            dataSet.Tables.Add(dataTable);
         }

         return dataTable;
      }

      //------------------------------------------------------------
      private static bool FindRowInDataTable(TableMetaData tableData, DataTable table, DataRow row, out DataRow foundRow)
      {
         // Build a key that allows us to search through the destination records
         string[] columnNames = tableData.PrimaryKeyColumns;
         object[] keyValues = new Object[columnNames.Length];

         for (int i = 0; i < columnNames.Length; ++i)
         {
            string columnName = columnNames[i].ToString();
            object columnValue = row[columnName];
            keyValues[i] = columnValue;
         }

         // For example, key columns A and B with row values 5 and "x" search for {5, "x"}. Find
         // throws if the table has no primary key.
         foundRow = table.Rows.Find(keyValues);
         if (foundRow != null)
         {
            return true;
         }

         return false;
      }
   }
}
