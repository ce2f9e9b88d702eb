/*
 * Computes AVG, SUM, COUNT, MIN and MAX over the first table of a DataSet and returns the result
 * in place. Each method reads its inputs, then UpdateDataSetWithValue removes every table and adds
 * one single-row table whose single column is named like AVG_RESULTS. The result is 0 instead of
 * an exception in these cases: there is no table, the named column is missing, AVG or SUM meet a
 * type IsNumberType rejects, or MIN or MAX find only nulls. Every method except COUNT skips null
 * cells.
 */
using System;
using System.Collections;
using System.Data;

namespace Sage.LiveCode.CodeSpace
{
    class Aggregates
    {
        /// <summary>
        /// Averages only non-null cells. Values 2, null and 4 give (2 + 4) / 2 = 3, not 6 / 3 = 2.
        /// </summary>
        public static void AVG(DataSet dataSet, string fieldName)
        {
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(double), 0);
                return;
            }
            
            DataTable dataSetTable = dataSet.Tables[0];

            // The string indexer returns null for an unknown column name, and the next check turns
            // that into a 0 result.
            DataColumn dataColumn = dataSetTable.Columns[fieldName];

            if (dataColumn == null)
            {
                UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(double), 0);
                return;
            }

            // A column of a type not accepted by IsNumberType, such as string, yields 0 instead of
            // attempting a conversion.
            if (!IsNumberType(dataColumn.DataType))
            {
                UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(double), 0);
                return;
            }

            double averageValue = 0;

            if (dataSetTable.Rows.Count != 0)
            {
                double columnValue;
                int valueCount = 0;
                foreach (DataRow row in dataSetTable.Rows)
                {
                    if (row.IsNull(fieldName))
                    {
                        continue;
                    }
                    // A char is cast to its numeric code, so 'A' gives 65. This is needed because
                    // Convert.ChangeType cannot turn a char into a double and throws. All other
                    // accepted types go through ChangeType.
                    columnValue = row[fieldName] is char ? (char)row[fieldName] : (double)Convert.ChangeType(row[fieldName], typeof(double));
                    averageValue += columnValue;
                    valueCount++;
                }

                // If every cell was null the divisor is 0; skipping the division keeps the result
                // at 0 instead of NaN.
                if (valueCount != 0)
                {
                    averageValue /= valueCount;
                }
            }

            UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(double), averageValue);
        }

        /// <summary>
        /// Same checks, null skipping and char handling as AVG. A table with no rows or only null
        /// cells sums to 0.
        /// </summary>
        public static void SUM(DataSet dataSet, string fieldName)
        {
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(double), 0);
                return;
            }
            
            DataTable dataSetTable = dataSet.Tables[0];
            
            DataColumn dataColumn = dataSetTable.Columns[fieldName];

            if (dataColumn == null)
            {
                UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(double), 0);
                return;
            }

            if (!IsNumberType(dataColumn.DataType))
            {
                UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(double), 0);
                return;
            }

            double sumValue = 0;
            double columnValue;
            foreach (DataRow row in dataSetTable.Rows)
            {
                if (row.IsNull(fieldName))
                {
                    continue;
                }
                columnValue = row[fieldName] is char ? (char)row[fieldName] : (double)Convert.ChangeType(row[fieldName], typeof(double));
                sumValue += columnValue;
            }

            UpdateDataSetWithValue(dataSet,"SUM_RESULTS", typeof(double), sumValue);
        }

        /// <summary>
        /// Counts every row, including rows whose cells are null, and needs no column name; the
        /// result column is an int.
        /// </summary>
        public static void COUNT(DataSet dataSet)
        {
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "COUNT_RESULTS", typeof(int), 0);
                return;
            }

            DataTable dataSetTable = dataSet.Tables[0];

            int rowCount = dataSetTable.Rows.Count;

            UpdateDataSetWithValue(dataSet, "COUNT_RESULTS", typeof(int), rowCount);
        }

        /// <summary>
        /// Not limited to the types IsNumberType accepts. The non-null values are sorted with
        /// ArrayList's default comparer, and the first one is taken. For example, 7, null and 3
        /// give 3.
        /// </summary>
        public static void MIN(DataSet dataSet, string selectField)
        {
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "MIN_RESULTS", typeof(int), 0);
                return;
            }

            DataTable dataSetTable = dataSet.Tables[0];

            DataColumn dataColumn = dataSetTable.Columns[selectField];

            if (dataColumn == null)
            {
                UpdateDataSetWithValue(dataSet, "MIN_RESULTS", typeof(int), 0);
                return;
            }

            ArrayList idList = new ArrayList();
            foreach (DataRow row in dataSetTable.Rows)
            {
                if (!row.IsNull(selectField))
                {
                    idList.Add(row[selectField]);
                }
            }

            idList.Sort();
            if (idList.Count != 0)
            {
                // The result column takes the source column's type here, but is int when falling
                // back to 0. Its type therefore depends on whether any non-null value was found.
                UpdateDataSetWithValue(dataSet, "MIN_RESULTS", dataColumn.DataType, idList[0]);
            }
            else
            {
                UpdateDataSetWithValue(dataSet, "MIN_RESULTS", typeof(int), 0);
            }
        }

        /// <summary>
        /// Mirror of MIN: after the ascending sort the last element is the largest, so 7, null and
        /// 3 give 7.
        /// </summary>
        public static void MAX(DataSet dataSet, string selectField)
        {
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "MAX_RESULTS", typeof(int), 0);
                return;
            }

            DataTable dataSetTable = dataSet.Tables[0];

            DataColumn dataColumn = dataSetTable.Columns[selectField];

            if (dataColumn == null)
            {
                UpdateDataSetWithValue(dataSet, "MAX_RESULTS", typeof(int), 0);
                return;
            }

            ArrayList idList = new ArrayList();
            foreach (DataRow row in dataSetTable.Rows)
            {
                if (!row.IsNull(selectField))
                {
                    idList.Add(row[selectField]);
                }
            }

            idList.Sort();
            if (idList.Count != 0)
            {
                UpdateDataSetWithValue(dataSet, "MAX_RESULTS", dataColumn.DataType, idList[idList.Count - 1]);
            }
            else
            {
                UpdateDataSetWithValue(dataSet, "MAX_RESULTS", typeof(int), 0);
            }
        }

        /// <summary>
        /// Removes every table, including the one just read. Each caller therefore finishes reading
        /// before calling it, and afterwards the DataSet holds exactly one table with one column
        /// and one row.
        /// </summary>
        private static void UpdateDataSetWithValue(DataSet dataSet, string columnName, Type type, object aggregateValue)
        {
            dataSet.Tables.Clear();
            DataTable aggResultsTable = new DataTable();
            aggResultsTable.Columns.Add(columnName, type);
            aggResultsTable.Rows.Add(new [] { aggregateValue });
            dataSet.Tables.Add(aggResultsTable);
        }

        /// <summary>
        /// Matches exact types only, so any type not listed makes AVG and SUM return 0. Char counts
        /// as numeric, which is why AVG and SUM convert char cells separately.
        /// </summary>
        private static bool IsNumberType(Type t)
        {
            bool result = false;
            if(t == typeof(double))
            {
                result = true;
            }
            if(t == typeof(uint))
            {
                result = true;
            }
            if(t == typeof(int))
            {
                result = true;
            }
            if(t == typeof(ushort))
            {
                result = true;
            }
            if(t == typeof(ulong))
            {
                result = true;
            }
            if(t == typeof(short))
            {
                result = true;
            }
            if(t == typeof(long))
            {
                result = true;
            }
            if(t == typeof(float))
            {
                result = true;
            }
            if(t == typeof(byte))
            {
                result = true;
            }
            if(t == typeof(decimal))
            {
                result = true;
            }
            if(t == typeof(sbyte))
            {
                result = true;
            }
            if(t == typeof(char))
            {
                result = true;
            }
            return result;
        }
    }
}
