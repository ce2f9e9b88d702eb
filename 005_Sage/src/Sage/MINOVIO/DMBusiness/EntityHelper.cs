/*
 * Turns the rows of a DataSet into index values for a document type. Each active index of the type
 * is looked up by its table and field name, and every row's value is converted according to the
 * column's declared data type. Dates and booleans go through CypressTypeConverter, numbers become
 * double, chars and strings become string, and other objects pass through unchanged. Null, DBNull
 * and unhandled types give null, and those values are never added.
 */
using System;
using System.Data;
using System.Threading;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMInterfaces;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMIndex;
using Sage.Diagnostics;
using Sage.MINOVIO.DMQuery;

namespace Sage.MINOVIO.DMBusiness
{
	/// <summary>
	/// </summary>
	internal sealed class EntityHelper
	{
		/// <summary>
		/// </summary>
		private EntityHelper()
		{
		}
		/// <summary>
		/// </summary>
		/// <param name="tsVal"></param>
		/// <returns></returns>
		private static object GetCypressValueForTSData(object tsVal, Type tsDataType)
		{
			// Both null and DBNull map to null, which the caller treats as no value and skips.
			if (tsVal == null || tsVal == System.DBNull.Value)
			{
				return null;
			}
			// The case is chosen by the column's declared type, not by the runtime type of the
			// value; for example, an Int32 column holding 7 returns 7.0 as a double.
			TypeCode typeCode = Type.GetTypeCode(tsDataType);
			switch (typeCode)
			{
					// handled special case: TypeCode.DateTime is returned for CreateDate of Notes History. 
				case TypeCode.DateTime:
					return CypressTypeConverter.GetCypressDate(Convert.ToDateTime(tsVal, Thread.CurrentThread.CurrentCulture));
				case TypeCode.Boolean:
					return Sage.MINOVIO.DMCommon.CypressTypeConverter.GetCypressBoolean(Convert.ToString(tsVal, Thread.CurrentThread.CurrentCulture));
				case TypeCode.Byte:
				case TypeCode.Decimal:
				case TypeCode.Double:
				case TypeCode.Int16:
				case TypeCode.Int32:
				case TypeCode.Int64:
				case TypeCode.SByte:
				case TypeCode.Single:
				case TypeCode.UInt16:
				case TypeCode.UInt32:
				case TypeCode.UInt64:
					return Convert.ToDouble(tsVal, Thread.CurrentThread.CurrentCulture);
				case TypeCode.Object:
					return tsVal;
				case TypeCode.Char:
				case TypeCode.String:
					return Convert.ToString(tsVal, Thread.CurrentThread.CurrentCulture);
				// Any type code not listed, such as DBNull or Empty, yields null, so that column's
				// values are dropped.
				default:
					return null;
			}
		}
		/// <summary>
		/// This method returns the index values for the rows in the specified TSData.
		/// </summary>
		/// <param name="tsData"></param>
		/// <param name="docType"></param>
		/// <returns></returns>
		public static DMIndexesCollection GetDMIndexesForTSData(DataSet tsData, DocumentType docType)
		{
			ArgumentValidator.ValidateNonNullReference(tsData, "tsData", "EntityHelper.EntityHelper");
			ArgumentValidator.ValidateNonNullReference(docType, "docType", "EntityHelper.EntityHelper");

			DMIndexesCollection dmIndexesCollection = new DMIndexesCollection();

			foreach (ActiveIndex activeIndex in docType.ActiveIndexes)
			{
				// Indexes missing a table or field name, or whose table is absent from the set,
				// are skipped without error.
				if (!String.IsNullOrEmpty(activeIndex.DBTableName) && !String.IsNullOrEmpty(activeIndex.FieldName) && 
					tsData.Tables.Contains(activeIndex.DBTableName))
				{
					// if the field does not exist in the resultset, then we'll simply ignore it ...
					DataTable tableInSet = tsData.Tables[activeIndex.DBTableName];
					if (tableInSet.Rows.Count > 0 && tableInSet.Columns[activeIndex.FieldName] != null)
					{
						// The column type is read once and used to convert every row of that
						// column.
						Type tsDataType = tableInSet.Columns[activeIndex.FieldName].DataType;
						foreach (DataRow record in tableInSet.Rows)
						{
							object tsVal = record[activeIndex.FieldName];
							object cypressVal = EntityHelper.GetCypressValueForTSData(tsVal, tsDataType);
							if (cypressVal != null)
							{
								// Every non-null row adds its own entry under the same index id,
								// so a table with three rows can contribute three values.
								dmIndexesCollection.Add(activeIndex.IndexId, cypressVal);
							}
						}
					}
				}
			}
			return dmIndexesCollection;
		}
	}
}
