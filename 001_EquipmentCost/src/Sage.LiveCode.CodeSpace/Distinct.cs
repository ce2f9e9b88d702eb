/*
 * Removes duplicate rows from a DataSet holding exactly one table and returns a new DataSet whose
 * table copies the schema and keeps the first occurrence of each row in its original order. Any
 * other table count returns the input unchanged, and so does any exception raised while building.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;

namespace Sage.LiveCode.CodeSpace
{
    class Distinct
    {
        public static System.Data.DataSet ApplyDistinct(System.Data.DataSet dataSet)
        {
            System.Data.DataSet result = dataSet;
            if (dataSet.Tables.Count != 1)
            {
                return dataSet;
            }

            try
            {
                System.Data.DataTable sourceTable = dataSet.Tables[0];
                OrderedDictionary distinctRows = new OrderedDictionary();

                foreach (System.Data.DataRow row in sourceTable.Rows)
                {
                    object[] itemArray = row.ItemArray;
                    String uniqueKey = "";
                    foreach (object ao in itemArray)
                    {
                        // The key joins each cell's ToString with \x0001 after it, so the rows (1,
                        // "A"), (1, "A") and (2, "B") give two keys and two surviving rows.
                        uniqueKey += string.Format("{0}\x0001", ao.ToString());
                    }
                    if (!distinctRows.Contains(uniqueKey))
                    {
                        distinctRows.Add(uniqueKey, row);
                    }
                }
                
                
                {
                    System.Data.DataTable targetTable = new System.Data.DataTable(sourceTable.TableName);
                    // Clone copies the columns and constraints but no rows, so the output starts
                    // empty with the source schema.
                    targetTable = sourceTable.Clone();

                    foreach (System.Data.DataRow row in distinctRows.Values)
                    {
                        targetTable.Rows.Add(row.ItemArray);
                    }
                    {
                        System.Data.DataSet resultSet = new System.Data.DataSet();

                        resultSet.Tables.Add(targetTable);
                        result = resultSet;
                    }
                    

                }
            }
            catch { }

            return result;
        }
    }
}
