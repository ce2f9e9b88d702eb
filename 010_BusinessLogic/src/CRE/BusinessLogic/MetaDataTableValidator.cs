/*
 * Validates DataRow values against column metadata loaded for SourceTableName and reports each
 * failure by posting a RowColumnException to the immediate message board of a new WorkingSet and
 * then throwing it. ValidateColumn picks string, integer or double checks by metadata type: length
 * limits from the field or its correspondence code sections, membership in a custom list, no lower
 * case when capitals are required, and numeric ranges built from field length or overrides.
 * CheckRequiredFields tests each column that metadata, list items or AdditionalRequiredFields mark
 * as required. Lookups that threw a DataException are cached per source table, and caller-filled
 * hashtables keyed by column name override signedness and limits.
 */
using System;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Collections;
using System.Collections.Specialized;
using Sage.Diagnostics;
using Sage.AOF;
using Sage.Messaging;
using Sage.Data.AOF;
using Sage.Data.MetaData;
using Sage.Data.CRE;
namespace Sage.Business.CRE
{
	/// <summary>
	/// Summary description for MetaDataTableValidator.
	/// </summary>
	class MetaDataTableValidator
	{
		#region Class data members
		#region Private data members
		/// <summary>
		/// FieldType value whose integer range is fixed at 0 through nine nines.
		/// </summary>
		private const string X_SOCSEC = "X_SOCSEC";

		private string _sourceTableName;
		private MetaDataLoader _metaDataLoader = new MetaDataLoader();
		private ResourceManager _resourceManager;
		private FormattingService _formattingService;
		/// <summary>
		/// Names whose metadata lookup threw a DataException; valid only for the current
		/// SourceTableName.
		/// </summary>
		private StringCollection _bogusFieldCache = new StringCollection();
		private StringCollection _additionalRequiredFields = new StringCollection();

		/// <summary>
		/// The three override tables are keyed by column name; values pass through Convert when
		/// used, so strings or numbers both work.
		/// </summary>
		private Hashtable _signedNumericOverrides = new Hashtable();
		private Hashtable _minimumValueOverrides = new Hashtable();
		private Hashtable _maximumValueOverrides = new Hashtable();

		#endregion
		#endregion

		#region Class Constructions
		public MetaDataTableValidator()
		{
		}
		#endregion

		#region Class Properties
		public string SourceTableName
		{
			get
			{
				return _sourceTableName;
			}
			set
			{
				// A different table clears the failed-lookup cache, since a name unknown in one
				// table may exist in another; setting the same name keeps it.
				if (_sourceTableName != value)
				{
					_bogusFieldCache.Clear();
				}
				_sourceTableName = value;
			}
		}

		public StringCollection AdditionalRequiredFields
		{
			get
			{
				return _additionalRequiredFields;
			}
		}

		public Hashtable SignedNumericOverrides
		{
			get
			{
				return _signedNumericOverrides;
			}
		}

		public Hashtable MinimumValueOverrides
		{
			get
			{
				return _minimumValueOverrides;
			}
		}

		public Hashtable MaximumValueOverrides
		{
			get
			{
				return _maximumValueOverrides;
			}
		}
		#endregion

		#region Class Methods
		#region Validation methods
		/// <summary>
		/// Validate all the dirty fields passed in via a DataRow object
		/// </summary>
		/// <param name="row"></param>
		public void ValidateAllDirtyFields(DataRow row)
		{
			IDataField field;

			foreach (DataColumn col in row.Table.Columns)
			{
				// Changed columns with metadata are validated in table order; the first failure
				// throws, so later columns go unchecked.
				if (ColumnHasChanged(row, col))
				{
					field = this.GetMetaDataField(col.ColumnName);

					// Only validate this column if its found
					if (field != null)
					{
						ValidateColumn(row, col, row[col, DataRowVersion.Current]);
					}
				}
			}
		}
		/// <summary>
		/// Validates a column in a DataRow object
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <param name="proposedValue"></param>
		public void ValidateColumn(DataRow row, DataColumn col, object proposedValue)
		{
			IDataField field = this.GetMetaDataField(col.ColumnName);

			if (field != null)
			{
				// Metadata types other than string, the listed integer types and double (for
				// example DateTime, bool or long) pass without any check.
				if (field.DataType == typeof(string))
				{
					this.ValidateStringField(field, row, col, proposedValue);
				}
				else if ((field.DataType == typeof(UInt16))
					|| (field.DataType == typeof(UInt32))
					|| (field.DataType == typeof(Int16))
					|| (field.DataType == typeof(Int32))
					|| (field.DataType == typeof(byte))
					|| (field.DataType == typeof(sbyte))) 
				{
					this.ValidateIntegerField(field, row, col, proposedValue);
				}
				else if (field.DataType == typeof(double))
				{
					this.ValidateDoubleField(field, row, col, proposedValue);
				}
			}
		}

		/// <summary>
		/// determine if a given column can take a new value
		/// </summary>
		public void ValidateColumnCanChange(DataRow row, DataColumn col, object proposedValue)
		{
			IDataField field = this.GetMetaDataField(col.ColumnName);

			if (field != null)
			{
				// Only rows already loaded (Unchanged or Modified) are guarded; an added row may
				// set its key freely. Example: original key 5 with proposed 5 passes, proposed 6
				// raises an error tagged ParentChildRelation.
				if ((proposedValue != null) && field.IsKeyColumn)
				{
					if ((row.RowState == DataRowState.Unchanged)
						|| (row.RowState == DataRowState.Modified))
					{
						if (!proposedValue.Equals(row[col, DataRowVersion.Original]))
						{
							MetaDataTableValidator.ReportError(row, col, this.GetResourceString("ValidateColumnCanChangeError"),
								DataRowAction.Nothing, RowColumnException.MessageHint.ParentChildRelation);
						}
					}
				}
			}
		}

		private void ValidateStringField(IDataField field, DataRow row, DataColumn col, object proposedValue)
		{
			string strError = "";

			// DBNull skips every check; the final ReportError call then gets an empty message and
			// does nothing.
			if (proposedValue != System.DBNull.Value)
			{
				string strValue = proposedValue.ToString();

				if (field.CorrespondenceCode != 0)
				{
					// A non-zero correspondence code picks one of two rules: alpha choice fields
					// must match a list Description, others get a length limit from the code's
					// section.
					if (field.AlphaChoice)
					{
						// Any exception from the list lookup is swallowed, leaving the value
						// accepted.
						try
						{
							DataTable list = this.Formatter.GetCustomListForFieldCode(field.CorrespondenceCode);

							if (list != null)
							{
								if (!MetaDataTableValidator.StringInCustomList(strValue, list.Rows))
								{
									// An empty string missing from the list is an error only when
									// the field is required.
									if (strValue.Equals(string.Empty))
									{
										if (this.FieldIsRequired(field, col))
										{
											strError = string.Format(this.GetResourceString("ValidateAlphaChoiceError"), strValue);
										}
									}
									else
									{
										strError = string.Format(this.GetResourceString("ValidateAlphaChoiceError"), strValue);
									}
								}
							}
						}
						catch
						{
							// Do nothing
						}
					}
					else
					{
						int nMaxLength = field.ColumnSize;

						try
						{
							// Example: section length 10 and section count 2 give a limit of 12;
							// section length 0 falls back to ColumnSize. If GetSectionLength
							// throws, ColumnSize is kept; if GetSectionCount throws, the unpadded
							// section length is kept.
							nMaxLength = Formatter.GetSectionLength(field.CorrespondenceCode, field.SectionNumber);

							if (nMaxLength == 0)
							{
								nMaxLength = field.ColumnSize;
							}
							else
							{
								// Cor codes can be a different length than the actual
								// database field (usually undersized), so always pad
								// the CorCode length by the number of spaces.
								nMaxLength += Formatter.GetSectionCount(field.BaseTableName, field.FieldName);
							}
						}
						catch
						{
							// Do nothing
						}

						if (strValue.Length > nMaxLength)
						{
							strError = string.Format(this.GetResourceString("ValidateStringLengthError"), strValue, nMaxLength);
						}
					}
				}
				else
				{
					// AlphaTextType 0 uses ColumnSize, any other value FieldLength; the message
					// shows the value cut to the limit.
					int nMaxLength = (field.AlphaTextType == 0) ? field.ColumnSize : field.FieldLength;

					if (strValue.Length > nMaxLength)
					{
						strError = string.Format(this.GetResourceString("ValidateStringLengthError"), strValue.Substring(0, nMaxLength), nMaxLength);
					}
				}

				// check for case - no lower case character may appear in the string
				if ((strError.Length == 0) && field.AlphaCapitals)
				{
					// Runs only when no earlier error was found, so each value reports at most one
					// message.
					bool bHasAtLeastOneLower = false;
					foreach (char c in strValue)
					{
						if (char.IsLower(c))
						{
							bHasAtLeastOneLower = true;
							break;
						}
					}
					if (bHasAtLeastOneLower)
					{
						strError = string.Format(this.GetResourceString("ValidateStringCaseError"), strValue);
					}
				}
			}

			MetaDataTableValidator.ReportError(row, col, strError, DataRowAction.Nothing);
		}

		private void ValidateIntegerField(IDataField field, DataRow row, DataColumn col, object proposedValue)
		{
			string strError = "";

			if (proposedValue != System.DBNull.Value)
			{
				// Fields with items need a value whose Id appears in the first table of ListData;
				// the value is quoted inside the Select filter.
				if (field.NumItems > 0)
				{
					if (proposedValue == System.DBNull.Value)
					{
						strError = string.Format(this.GetResourceString("ValidateIntegerItemsError"), proposedValue);
					}
					else
					{
						// Look up the item column
						DataSet listData = field.ListData;
						if (listData != null)
						{
							DataTable items = listData.Tables[0];
							if (items != null)
							{
								DataRow[] itemRows = items.Select(string.Format("Id='{0}'", proposedValue));

								if (itemRows.Length <= 0)
								{
									// An empty value is shown as Blank in the message.
									strError = string.Format(this.GetResourceString("ValidateIntegerItemsError"),
										(proposedValue.ToString().Length == 0) ? "Blank" : proposedValue);
								}
							}
						}
					}
				}
				else
				{
					// Example: with no overrides, an unsigned field of FieldLength 3 accepts 0
					// through 999 and a signed one -999 through 999.
					long value = Convert.ToInt64(proposedValue);
					string strMin = "";
					string strMax = "";
					long lMin = this.GetLongMin(field, ref strMin);
					long lMax = this.GetLongMax(field, ref strMax);

					if ((value < lMin) || (value > lMax))
					{
						strError = string.Format(this.GetResourceString("ValueOutOfRange"), strMin, strMax);
					}
				}
			}
			MetaDataTableValidator.ReportError(row, col, strError, DataRowAction.Nothing);
		}

		private void ValidateDoubleField(IDataField field, DataRow row, DataColumn col, object proposedValue)
		{
			string strError = "";

			if (proposedValue != System.DBNull.Value)
			{
				double value = Convert.ToDouble(proposedValue);
				// Rounding first compares at the field's precision, e.g. 999.994 with FieldLength
				// 5 and 2 places is checked as 999.99 against a maximum of 999.99 and passes.
				value = Math.Round(value, field.NumericDecimalPlaces);
				string strMin = "";
				string strMax = "";
				double dMin = this.GetDoubleMin(field, ref strMin);
				double dMax = this.GetDoubleMax(field, ref strMax);

				if ((value < dMin) || (value > dMax))
				{
					strError = string.Format(this.GetResourceString("ValueOutOfRange"), strMin, strMax);
				}
			}
			MetaDataTableValidator.ReportError(row, col, strError, DataRowAction.Nothing);
		}
		#endregion

		#region Required field methods
		public void CheckRequiredFields(DataRow row, DataRowAction action)
		{
			foreach (DataColumn col in row.Table.Columns)
			{
				// A null field is passed on; FieldIsRequired then relies on
				// AdditionalRequiredFields alone.
				CheckRequiredField(GetMetaDataField(col.ColumnName), col, row, action);
			}
		}

		private void CheckRequiredField(IDataField field, DataColumn column, DataRow row, DataRowAction action)
		{
			// Loaded rows whose value equals the original are skipped, so an old empty value is
			// only rejected once it is edited.
			if (this.FieldIsRequired(field, column) && !ExistingColumnIsUnchanged(row, column))
			{
				// Dispatch here uses the DataColumn type, not the metadata type as in
				// ValidateColumn, so DateTime and bool columns are covered too.
				if (column.DataType == typeof(string))
				{
					RequireStringField(column, row, action);
				}
				else if ((column.DataType == typeof(UInt16))
					|| (column.DataType == typeof(UInt32))
					|| (column.DataType == typeof(Int16))
					|| (column.DataType == typeof(Int32))
					|| (column.DataType == typeof(byte))
					|| (column.DataType == typeof(sbyte))) 
				{
					RequireIntegerField(column, row, action);
				}
				else if (column.DataType == typeof(double))
				{
					RequireDoubleField(column, row, action);
				}
				else if (column.DataType == typeof(DateTime))
				{
					RequireDateTimeField(column, row, action);
				}
				else if (column.DataType == typeof(bool))
				{
					RequireBooleanField(column, row, action);
				}
			}
		}
		/// <summary>
		/// Only Unchanged or Modified rows with an Original version can count as unchanged; added
		/// rows always return false.
		/// </summary>
		private static bool ExistingColumnIsUnchanged(DataRow row, DataColumn column)
		{
			bool bExistentAndUnchanged = false;

			if ((row.RowState == DataRowState.Unchanged)
				|| (row.RowState == DataRowState.Modified) )
			{
				if (row.HasVersion(DataRowVersion.Original))
				{
					bExistentAndUnchanged = row[column].Equals(row[column, DataRowVersion.Original]);
				}
			}
			return bExistentAndUnchanged;
		}
		private bool FieldIsRequired(IDataField field, DataColumn column)
		{
			// if the metadata says required - that's all we need to know
			bool bIsRequired = false;
			if (field != null)
			{
				// A field with list items (NumItems > 0) counts as required.
				bIsRequired = field.Required || field.NumItems > 0;
			}

			// otherwise any explicitly added columns are "required"
			if (!bIsRequired)
			{
				bIsRequired = this._additionalRequiredFields.Contains(column.ColumnName);
			}

			return bIsRequired;
		}

		private void RequireStringField(DataColumn column, DataRow row, DataRowAction action)
		{
			string sMessage = "";

			if (row[column] == System.DBNull.Value)
			{
				sMessage = GetResourceString("RequiredFieldError");
			}
			else
			{
				string value = Convert.ToString(row[column]);

				if (value.Length == 0)
				{
					sMessage = GetResourceString("RequiredFieldError");
				}
			}

			MetaDataTableValidator.ReportError(row, column, sMessage, action);
		}

		private void RequireIntegerField(DataColumn column, DataRow row, DataRowAction action)
		{
			string sMessage = "";

			if (row[column] == System.DBNull.Value)
			{
				sMessage = GetResourceString("RequiredFieldError");
			}
			else
			{
				// Zero counts as missing for integers and doubles, so a required number must be
				// non-zero.
				decimal num = Convert.ToDecimal(row[column]);

				if (num == 0)
				{
					sMessage = GetResourceString("RequiredFieldError");
				}
			}

			MetaDataTableValidator.ReportError(row, column, sMessage, action);
		}

		private void RequireDoubleField(DataColumn column, DataRow row, DataRowAction action)
		{
			string sMessage = "";

			if (row[column] == System.DBNull.Value)
			{
				sMessage = GetResourceString("RequiredFieldError");
			}
			else
			{
				decimal num = Convert.ToDecimal(row[column]);

				if (num == 0)
				{
					sMessage = GetResourceString("RequiredFieldError");
				}
			}

			MetaDataTableValidator.ReportError(row, column, sMessage, action);
		}

		private void RequireDateTimeField(DataColumn column, DataRow row, DataRowAction action)
		{
			string sMessage = "";

			if (row[column] == System.DBNull.Value)
			{
				// Dates and booleans only need a non-null value; false is accepted.
				sMessage = GetResourceString("RequiredFieldError");
			}

			MetaDataTableValidator.ReportError(row, column, sMessage, action);
		}

		private void RequireBooleanField(DataColumn column, DataRow row, DataRowAction action)
		{
			string sMessage = "";

			if (row[column] == System.DBNull.Value)
			{
				sMessage = GetResourceString("RequiredFieldError");
			}

			MetaDataTableValidator.ReportError(row, column, sMessage, action);
		}
		#endregion

		#region Private Utility methods
		private static bool ColumnHasChanged(DataRow row, DataColumn c)
		{
			bool ret = false;

			// An added row counts as changed when its value differs from the column default, e.g.
			// with a DBNull default any assigned value counts.
			if (row.RowState == DataRowState.Added)
			{
				ret = !row[c].Equals(c.DefaultValue);
			}
			else if (row.HasVersion(DataRowVersion.Original))
			{
				object originalVal = row[c, DataRowVersion.Original];
				object currentVal = row[c];


				if (currentVal != null)
				{
					ret = !currentVal.Equals(originalVal);
				}
				else
				{
					ret = true;
				}
			}

			return ret;
		}

		/// <summary>
		/// A non-empty message both notifies listeners and aborts the caller by throwing; an empty
		/// message means the check passed.
		/// </summary>
		private static void ReportError(DataRow row, DataColumn column, string strError, DataRowAction action)
		{
			if (strError.Length > 0)
			{
				WorkingSet ws = new WorkingSet();
				RowColumnException ex = new RowColumnException(row, column.ColumnName, strError, action);
				// Send to immediate
				ws.MessageBoard(WorkingSetScope.Immediate).SendMessage(new MessageTypeDescriptor("Validator").Xml, ex);
				throw ex;
				}
		}

		/// <summary>
		/// Same as the overload above, also tagging the exception as a Validator message with the
		/// given hint.
		/// </summary>
		private static void ReportError(DataRow row, DataColumn column, string strError, DataRowAction action, RowColumnException.MessageHint eHint)
		{
			if (strError.Length > 0)
			{
				WorkingSet ws = new WorkingSet();
				RowColumnException ex = new RowColumnException(row, column.ColumnName, strError,
					action, RowColumnException.MessageType.Validator, eHint);
				ws.MessageBoard(WorkingSetScope.Immediate).SendMessage(new MessageTypeDescriptor("Validator").Xml, ex);
				throw ex;
				}
		}

		/// <summary>
		/// Each call asks the loader for the whole table's metadata. A DataException caches the
		/// name as unknown and returns null; the ArgumentException for missing table metadata is
		/// not caught here and reaches the caller.
		/// </summary>
		private IDataField GetMetaDataField(string fieldName)
		{
			IDataField field = null;

			if (!_bogusFieldCache.Contains(fieldName))
			{
				try
				{
					IMetaDataTable table = _metaDataLoader.GetMetaData(this.SourceTableName,
						MetaDataLoader.ConnectionType.Command);

					if (table == null)
					{
						throw new ArgumentException(string.Format("No metadata could be located for {0}", this.SourceTableName));
					}
					else
					{
						field = table[fieldName];
					}
				}
				catch (DataException)
				{
					_bogusFieldCache.Add(fieldName);
				}
			}
			return field;
		}
		#endregion

		#region Resource Methods
		private ResourceManager Resources
		{
			get
			{
				if (_resourceManager == null)
				{
					_resourceManager = new ResourceManager("Sage.Business.CRE.MetaDataTableValidatorErrorStrings",
						Assembly.GetExecutingAssembly());
				}
				return _resourceManager;
			}
		}

		private FormattingService Formatter
		{
			get
			{
				if (_formattingService == null)
				{
					_formattingService = new FormattingService();
				}
				return _formattingService;
			}
		}
		private string GetResourceString(string resourceID)
		{
			// Messages follow the current thread's culture.
			return this.Resources.GetString(resourceID, Thread.CurrentThread.CurrentCulture);
		}
		#endregion

		#region Limit methods
		/// <summary>
		/// Overrides come first. X_SOCSEC and unsigned fields start at 0; signed ones at the
		/// negative of FieldLength nines, e.g. FieldLength 4 gives -9999. strMin receives the text
		/// shown in the error message.
		/// </summary>
		private long GetLongMin(IDataField field, ref string strMin)
		{
			// See if we have a "override"
			if (_minimumValueOverrides.Contains(field.ColumnName))
			{
				strMin = _minimumValueOverrides[field.ColumnName].ToString();
				return Convert.ToInt32(strMin);
			}

			// Datatype: these are never negative
			if ((field.FieldType == MetaDataTableValidator.X_SOCSEC)
				|| ! this.NumericIsSigned(field))
			{
				strMin = "0";
				return 0L;
			}
			else
			{
				strMin = Get9sString(field.FieldLength, 0, true);
				return Convert.ToInt64(strMin);
			}
		}

		private long GetLongMax(IDataField field, ref string strMax)
		{
			// See if we have a "override"
			if (_maximumValueOverrides.Contains(field.ColumnName))
			{
				strMax = _maximumValueOverrides[field.ColumnName].ToString();
				return Convert.ToInt32(strMax);
			}

			// Datatype: this is special
			if (field.FieldType == MetaDataTableValidator.X_SOCSEC)
			{
				// X_SOCSEC is capped at nine nines whatever its FieldLength.
				strMax = Get9sString(9, 0, false);
			}
			else
			{
				strMax = Get9sString(field.FieldLength, 0, false);
			}
			return Convert.ToInt64(strMax);
		}

		private double GetDoubleMin(IDataField field, ref string strMin)
		{
			// See if we have a "override"
			if (_minimumValueOverrides.Contains(field.ColumnName))
			{
				strMin = _minimumValueOverrides[field.ColumnName].ToString();
				return Convert.ToDouble(strMin);
			}

			if (! this.NumericIsSigned(field))
			{
				strMin = "0";
				return 0;
			}
			else
			{
				// Non-double types keep Double.MinValue; for doubles the bound splits FieldLength
				// into whole and decimal digits, e.g. FieldLength 6 with 2 places gives -9999.99.
				double value = Double.MinValue;
				strMin = value.ToString();
				
				if (field.DataType == typeof(double))
				{
					strMin = Get9sString((field.FieldLength - field.NumericDecimalPlaces),
						field.NumericDecimalPlaces, true);;

					value = Convert.ToDouble(strMin);
				}
				return value;
			}
		}
		private double GetDoubleMax(IDataField field, ref string strMax)
		{
			// See if we have a "override"
			if (_maximumValueOverrides.Contains(field.ColumnName))
			{
				strMax = _maximumValueOverrides[field.ColumnName].ToString();
				return Convert.ToDouble(strMax);
			}

			double value = Double.MaxValue;
			strMax = value.ToString();

			if (field.DataType == typeof(double))
			{
				strMax = Get9sString((field.FieldLength - field.NumericDecimalPlaces),
					field.NumericDecimalPlaces, false);;

				value = Convert.ToDouble(strMax);
			}
			return value;
		}

		/// <summary>
		/// Builds the largest magnitude for the given digit counts: (3, 2, false) gives 999.99, and
		/// (0, 0, true) gives -0, which converts to 0.
		/// </summary>
		private static string Get9sString(int preDecimalDigits, int postDecimalDigits, bool bNegative)
		{
			string ret = "";
			string s1 = "0";
			if ( preDecimalDigits > 0 )
			{
				s1 = new string('9', preDecimalDigits);
			}

			string s2 = "";
			if ( postDecimalDigits > 0 )
			{
				s2 = new string('9', postDecimalDigits);
			}

			if (bNegative)
			{
				if (s2.Length > 0)
				{
					ret = string.Format("-{0}.{1}", s1, s2);
				}
				else
				{
					ret = string.Format("-{0}", s1);
				}
			}
			else
			{
				if (s2.Length > 0)
				{
					ret = string.Format("{0}.{1}", s1, s2);
				}
				else
				{
					ret = string.Format("{0}", s1);
				}
			}
			
			return ret;
		}

		private bool NumericIsSigned(IDataField field)
		{
			// An override wins even for unsigned types; otherwise byte, ushort and uint are
			// unsigned and every other type follows NumericSigned.
			if (_signedNumericOverrides.Contains(field.ColumnName))
			{
				return Convert.ToBoolean(_signedNumericOverrides[field.ColumnName]);
			}

			// Unsigned ints are never signed
			if ((field.DataType == typeof(byte))	// 1 byte (8 bits)
				|| (field.DataType == typeof(ushort))	// 2 bytes (16 bits)
				|| (field.DataType == typeof(uint)))		// 4 bytes (32 bits)
			{
				return false;
			}
			else
			{
				// depend on the metadata
				return field.NumericSigned;
			}
		}
		#endregion

		#region Public static utility methods
		/// <summary>
		/// Matches case-insensitively against each row's Description column and stops at the first
		/// hit.
		/// </summary>
		private static bool StringInCustomList(string sValue, DataRowCollection rows)
		{
			bool bFound = false;

			foreach (DataRow row in rows)
			{
				if (string.Compare((string)row["Description"], sValue, true) == 0)
				{
					bFound = true;
					break;
				}
			}
			return bFound;
		}
		#endregion
		#endregion
	}
}
