using System;
using System.Data;
using Sage.Diagnostics;

using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMItemLists;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Base logic for populating entities from data sources.
    /// </summary>
    /// <remarks>
    /// Its intended that classes inheriting this will support TimeSlips,
    /// though other data sources are possible.
    /// </remarks>
    public static class EntityHelperBase
    {
        /// <summary>
        /// For a TimeSlips data value, get an IndexValue with the appropriate
        /// underlying type for the DataType.
        /// </summary>
        /// <remarks>
        /// This method will be unavailable to Imaging because it uses a TimeSlips
        /// DataSet, which we don't want to send over the Intempo messaging interface.
        /// </remarks>
        public static object GetCypressValueForTSData(object tsVal, Type tsDataType)
        {
            // Both null and DBNull map to null, and GetDMIndexesForTSData skips null results, so a
            // missing value adds no index entry.
            if (tsVal == null || tsVal == DBNull.Value)
            {
                return null;
            }

            // The switch uses the column's declared type, not the runtime type of tsVal. A value
            // is converted according to the schema even when it is boxed as something else.
            switch (Type.GetTypeCode(tsDataType))
            {
                // Booleans reach the converter as their culture-formatted string, for example
                // "True", not as a bool.
                case TypeCode.Boolean:
                        return CypressTypeConverter.GetCypressBoolean(
                            Convert.ToString(tsVal, System.Threading.Thread.CurrentThread.CurrentCulture));

                case TypeCode.DateTime:
                        return CypressTypeConverter.GetCypressDate(
                            Convert.ToDateTime(tsVal, System.Threading.Thread.CurrentThread.CurrentCulture));

                // Every numeric column type comes back as a double. A Decimal 12.50 becomes 12.5,
                // and Int64 values above 2^53 are rounded to the nearest double.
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
                case TypeCode.Byte:
                        return Convert.ToDouble(tsVal, 
                            System.Threading.Thread.CurrentThread.CurrentCulture);

                // Object-typed columns pass through unconverted.
                case TypeCode.Object:
                        return tsVal;

                case TypeCode.Char:
                case TypeCode.String:
                        return Convert.ToString(tsVal, 
                            System.Threading.Thread.CurrentThread.CurrentCulture);

                // Any other type code, such as DBNull or Empty, yields null, so the caller drops
                // the value.
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Given TSData.DataSet and DocumentType, map active indexes into DMIndexesCollection.
        /// </summary>
        /// <remarks>
        /// Because IndexCollection doesn't carry name info, we don't lose anything by
        /// translating to DMIndexesCollection, which is what Imaging needs to pass on via Intempo.
        /// </remarks>
        /// <param name="tsData">A filled TimeSlips DataSet.</param>
        /// <param name="docType">A DocumentType, whose active index list maps to the DataSet.</param>
        public static DMIndexesCollection GetDMIndexesForTSData(DataSet tsData, 
            DocumentType docType)
        {
            ArgumentValidator.ValidateNonNullReference(tsData, "tsData", "EntityHelperBase.GetDMIndexesForTSData");
            ArgumentValidator.ValidateNonNullReference(docType, "docType", "EntityHelperBase.GetDMIndexesForTSData");

            DMIndexesCollection indexes = new DMIndexesCollection();
            // Add is called once per row. A table with several rows adds several values under the
            // same IndexId.
            foreach (ActiveIndex ai in docType.ActiveIndexes)
            {
                // Active indexes with no table or field name are skipped without error, as are
                // tables absent from the DataSet.
                if (!string.IsNullOrEmpty(ai.DBTableName) && !string.IsNullOrEmpty(ai.FieldName))
                {
                    if (tsData.Tables.Contains(ai.DBTableName))
                    {
                        DataTable dataTable = tsData.Tables[ai.DBTableName];
                        // An empty table is skipped before its column type is read.
                        if (dataTable.Rows.Count > 0)
                        {
                            // Once the table has rows, the column named by FieldName must exist in
                            // it.
                            Type tsDataType = dataTable.Columns[ai.FieldName].DataType;

                            foreach (DataRow dr in dataTable.Rows)
                            {
                                object tsVal = dr[ai.FieldName];
                                object cypVal = GetCypressValueForTSData(tsVal, tsDataType);
                                if (cypVal != null)
                                {
                                    indexes.Add(ai.IndexId, cypVal);
                                }
                            }
                        }
                    }
                }
            }
            return indexes;
        }
    }
}
