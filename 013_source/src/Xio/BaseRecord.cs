using System;
using System.Collections;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Base Record class that contains common interfaces.
	/// </summary>
	public abstract partial class BaseRecord:IVirtualBaseRecord
	{
		protected FilterManager m_filterManager;
		
		protected int m_fileNum;
		protected int m_recNum;

		protected Hashtable m_fields;

        /// <summary>
        /// getts the value that the field contains
        /// </summary>
        /// <param name="fieldNumber">field number</param>
        /// <param name="valueDef">Pointer to value to get</param>
		unsafe public abstract void GetRawField(int fieldNumber, x_value_def *valueDef);

        /// <summary>
        /// gets the SimpleFieldDefinition for the given field number
        /// </summary>
        /// <param name="fieldNum">field number</param>
        /// <returns>The field definition for the given field number</returns>
		protected abstract SimpleFieldDefinition GetFieldDefinition(int fieldNum);
		
        /// <summary>
        /// gets the raw data folder for manipulation
        /// </summary>
        /// <returns>unmanaged pointer to data folder</returns>
        virtual unsafe protected void *DataFolder
        { get { return (void*)0; } }

		#region FilterFacilities

        /// <summary>
        /// clear any filtering conditions that have been added using AddFilter
        /// </summary>
		virtual public void ClearFilter()
		{ 
			// Clearing keeps the same manager instance, so filters can be added again afterwards.
			if (m_filterManager != null) 
				m_filterManager.ClearFilter();
		}

		#endregion

		#region ConstructorDestructor

        /// <summary>
        /// initializes and instance of a BaseRecord
        /// </summary>
        /// <param name="fileNum">file number to work with</param>
        /// <param name="recNum">Index into current header structure</param>
		public BaseRecord(int fileNum, int recNum)
		{
			// fileNum and recNum are stored as given with no range check.
			m_fileNum = fileNum;
			m_recNum = recNum;
			// 0.1 is the smallest load factor Hashtable accepts. It trades memory for fewer
			// collisions across a large number of fields.
			m_fields = new Hashtable(4000, 0.1f);
			m_filterManager = new FilterManager();
		}

		#endregion

		#region EntCREChangingMethods

        /// <summary>
        /// formats the data in an entCRE compatible manner
        /// </summary>
        /// <param name="DataFolder">pointer to current datafolder</param>
        /// <param name="fieldDef">field definition of the field to format</param>
        /// <param name="value">pointer to value to format</param>
        /// <returns>if the value was formatted, 1</returns>
		unsafe protected short FormatField(void *DataFolder, SimpleFieldDefinition fieldDef, sbyte* value)
		{
			short convertSuccess = 0;
			// Unformatted fields are left untouched and report 0. Only formatted fields reach the
			// native formatter, and its result is narrowed to short.
			if (fieldDef.formatted != 0) 
				convertSuccess = (short)NativeMethods._CFO_FORMAT_FIELD(DataFolder, 
					(short)fieldDef.fieldcode, (short)fieldDef.sectionnum, value);
			return convertSuccess;
		}

        /// <summary>
        /// unformats the value in an entCRE compatible manner
        /// </summary>
        /// <param name="DataFolder">pointer to current datafolder</param>
        /// <param name="fieldDef">field definition of the field to unformat</param>
        /// <param name="value">pointer to value to unformat</param>
        /// <returns>if the value was unformatted, 1</returns>
		unsafe protected short UnformatField(void *DataFolder, SimpleFieldDefinition fieldDef, sbyte* value)
		{
			short convertSuccess = 0;
			// Same rule as FormatField: a field with formatted set to 0 is never changed and
			// returns 0.
			if (fieldDef.formatted != 0) 
				convertSuccess = (short)NativeMethods._CFO_UNFORMAT_FIELD(DataFolder, 
					(short)fieldDef.fieldcode, (short)fieldDef.sectionnum, value);
			return convertSuccess;
		}

		#endregion

		#region InternalMethods
		
		/// <summary>
		/// Overridable hook; the base class ignores both filters and the field definition.
		/// </summary>
		virtual protected void SetInnerFilter(ValueFilter valueFilterC, ValueFilter valueFilter, 
			SimpleFieldDefinition fieldDef)
		{}

		#endregion
	}
}
