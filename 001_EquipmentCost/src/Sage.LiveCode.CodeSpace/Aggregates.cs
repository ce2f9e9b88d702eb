/*
 * Computes one aggregate over a column of the first table in a DataSet and writes the result back
 * into that same DataSet. Each public method reads dataSet.Tables[0] and falls back to a zero when
 * there is no table or no such column, and AVG and SUM also fall back to zero for a non-numeric
 * column. On every path that returns normally, each method ends with UpdateDataSetWithValue, which
 * discards all existing tables and leaves one single-row table whose one column is named after the
 * function, such as SUM_RESULTS. The source rows are therefore gone once any of these methods
 * returns.
 */
using System;
using System.Data;
using System.Collections;

namespace Sage.LiveCode.CodeSpace
{
    class Aggregates
    {
        public static void AVG(DataSet dataSet, String fieldName)
        {
            // With no table there is nothing to average, so the result is a one-row table holding
            // 0 rather than an exception.
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(System.Double), 0);
                return;
            }

            DataTable table = dataSet.Tables[0];
            DataColumn column = table.Columns[fieldName];

            if (column == null)
            {
                UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(System.Double), 0);
                return;
            }
            
            // A column that IsNumberType rejects also yields 0, so no conversion is attempted on
            // text or dates.
            if (!IsNumberType(column.DataType))
            {
                UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(System.Double), 0);
                return;
            }
            
			double avg = 0.0;
            if (table.Rows.Count != 0)            
            {
                int count = 0;
                foreach (DataRow row in table.Rows)
                {
                    // Null cells are skipped and not counted, so the mean covers only non-null
                    // rows: 2, null and 4 give sum 6, count 2, average 3.
                    if (row.IsNull(fieldName))
                        continue;
                    object v = row[fieldName];
                    // A char is cast straight to its code value because Convert.ChangeType throws
                    // InvalidCastException for char to double, while every other accepted type
                    // goes through ChangeType.
                    double val = v is char ? (char)v : (double)Convert.ChangeType(v, typeof(double));
                    avg += val;
                    count++;
                }
                // When every cell is null, count stays 0, and this guard keeps avg at 0.0 instead
                // of dividing by zero.
                if (count != 0)
                    avg /= count;
            }

			UpdateDataSetWithValue(dataSet, "AVG_RESULTS", typeof(System.Double), avg);
        }

        public static void SUM(DataSet dataSet, String fieldName)
        {
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(System.Double), 0);
                return;
            }

            DataTable table = dataSet.Tables[0];
            DataColumn column = table.Columns[fieldName];

            if (column == null)
            {
                UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(System.Double), 0);
                return;
            }
            
			if (!IsNumberType(column.DataType))
			{
                UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(System.Double), 0);
                return;
            }

			double sum = 0.0;
            foreach (DataRow row in table.Rows)
            {
                // Nulls add nothing, so an empty table or an all-null column sums to 0.0.
                if (row.IsNull(fieldName))
                    continue;
                object v = row[fieldName];
                double val = v is char ? (char)v : (double)Convert.ChangeType(v, typeof(double));
                sum += val;
            }

            UpdateDataSetWithValue(dataSet, "SUM_RESULTS", typeof(System.Double), sum);
        }

        public static void COUNT(DataSet dataSet)
        {
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "COUNT_RESULTS", typeof(System.Int32), 0);
                return;
            }

            DataTable table = dataSet.Tables[0];
			// This counts every row, including those with null cells, and needs no column, so it
			// never checks one.
			int count = table.Rows.Count;
            UpdateDataSetWithValue(dataSet, "COUNT_RESULTS", typeof(System.Int32), count);
        }

        /// <summary>
        /// Unlike AVG and SUM, MIN accepts any column type: ArrayList.Sort orders the values
        /// through their IComparable implementations, so all of them must be mutually comparable.
        /// </summary>
        public static void MIN(DataSet dataSet, String selectField)
        {            
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "MIN_RESULTS", typeof(System.Int32), 0);
                return;
            }

            DataTable table = dataSet.Tables[0];
            DataColumn column = table.Columns[selectField];

            if (column == null)
            {
                UpdateDataSetWithValue(dataSet, "MIN_RESULTS", typeof(System.Int32), 0);
                return;
            }

            ArrayList list = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                if (!row.IsNull(selectField))
                    list.Add(row[selectField]);
            }
            // For the values 5, null, 2 and 9 the sorted list is [2, 5, 9], which makes MIN 2 and
            // MAX 9.
            list.Sort();

            if (list.Count != 0)
            {
                // The result column takes the source column's type, while the no-table, no-column
                // and all-null cases store an Int32 zero, so the result type depends on the path
                // taken.
                UpdateDataSetWithValue(dataSet, "MIN_RESULTS", column.DataType, list[0]);
            }
            else
            {
                UpdateDataSetWithValue(dataSet, "MIN_RESULTS", typeof(System.Int32), 0);
            }
        }

        public static void MAX(DataSet dataSet, String selectField)
        {
            if (dataSet.Tables.Count == 0)
            {
                UpdateDataSetWithValue(dataSet, "MAX_RESULTS", typeof(System.Int32), 0);
                return;
            }

            DataTable table = dataSet.Tables[0];
            DataColumn column = table.Columns[selectField];

            if (column == null)
            {
                UpdateDataSetWithValue(dataSet, "MAX_RESULTS", typeof(System.Int32), 0);
                return;
            }

            ArrayList list = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                if (!row.IsNull(selectField))
                    list.Add(row[selectField]);
            }
            list.Sort();

            if (list.Count != 0)
            {
                // After the ascending sort, the largest value is the last element.
                UpdateDataSetWithValue(dataSet, "MAX_RESULTS", column.DataType, list[list.Count - 1]);
            }
            else
            {
                UpdateDataSetWithValue(dataSet, "MAX_RESULTS", typeof(System.Int32), 0);
            }
        }

        /// <summary>
        /// Clearing first ensures the DataSet ends with exactly one table, and the DataTable
        /// converts the value to the column's type when adding the row, so the int 0 passed by AVG
        /// and SUM is stored as a double.
        /// </summary>
        private static void UpdateDataSetWithValue(DataSet dataSet, String columnName, System.Type type, Object aggregateValue)
        {
            // Clear datasets 
            dataSet.Tables.Clear();
            
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add(columnName, type);
            dataTable.Rows.Add(aggregateValue);

            // Add new table into dataset
            dataSet.Tables.Add(dataTable);
        }

        /// <summary>
        /// Twelve primitive numeric types are accepted, including char, which AVG and SUM handle by
        /// a cast; bool, DateTime and string are not accepted.
        /// </summary>
        private static bool IsNumberType(System.Type t)
		{
			bool ret = false;
			if (t == typeof(double) || t == typeof(uint) || 
				t == typeof(int) || t == typeof(ushort) || 
				t == typeof(ulong) || t == typeof(short) || 
				t == typeof(long) || t == typeof(float) || 
				t == typeof(byte) || t == typeof(char) ||
				t == typeof(decimal) || t == typeof(sbyte))
				ret = true;
			return ret;
		}

    }
}
