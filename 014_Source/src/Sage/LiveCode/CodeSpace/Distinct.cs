/*
 * Removes duplicate rows from a DataSet holding exactly one table. It keeps the first copy of each
 * row in its original order and returns the kept rows in a new DataSet with the same schema. Any
 * other table count, or an exception while building the copy, returns the input unchanged.
 */
using System.Collections;
using System.Data;

namespace Sage.LiveCode.CodeSpace
{
    class Distinct
    {
        public static DataSet ApplyDistinct(DataSet dataSet)
        {
            var returnVal = dataSet;
            if (dataSet.Tables.Count != 1)
            {
                return dataSet;
            }
            try
            {
                DataTable dataSetTable = dataSet.Tables[0];
                Hashtable distinctDictionary = new Hashtable();
                ArrayList distinctRows = new ArrayList();

                foreach (DataRow row in dataSetTable.Rows)
                {
                    object[] itemArray = row.ItemArray;
                    string concatArrayToString = "";
                    foreach (object i in itemArray)
                    {
                        concatArrayToString += string.Format("{0}\u0001", i.ToString());
                    }

                    if (!distinctDictionary.Contains(concatArrayToString))
                    {
                        distinctDictionary.Add(concatArrayToString, row);
                        distinctRows.Add(row);
                    }
                }
                var newTable = new DataTable(dataSetTable.TableName);
                // Clone copies the columns and constraints without the rows, replacing the table
                // created on the line above.
                newTable = dataSetTable.Clone();
                foreach (DataRow r in distinctRows)
                {
                    newTable.Rows.Add(r.ItemArray);
                }

                var newSet = new DataSet();
                newSet.Tables.Add(newTable);
                returnVal = newSet;
            }
            catch
            {
                // there were issues with this selec so just return it as normal.
                // nothing to do here.
            }
            // Still the original DataSet when the try block threw.
            return returnVal;
        }
    }
}
