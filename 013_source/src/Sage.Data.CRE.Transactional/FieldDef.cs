/*
 * Plain data with no logic: CachedDictionary.GetFieldDef fills one per field number through
 * NativeMethods.ConvertFieldDef and caches it.
 */
using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The definition of a field (from an xio_fld_def); DataType is the .NET type its values convert to.
	/// </summary>
	public struct FieldDef
	{
		public string FieldName;
		public string FieldDescription;
		public string FieldType;
		public short ClassType;
		public short ClassNum;
		public short FieldLength;
		public bool PrimaryKeyField;
		public short CorrespondenceCode;
		public bool Formatted;
		public short SectionNumber;
		public bool Miscellaneous;
		public bool PluralDescription;
		public short DescriptionBreak;
		public short DefaultWidth;
		public short MinHeadWidth;
		public short CountryCode;
		public bool NoReport;
		public short OdbcOptions;
		public bool AuditRequired;
		public bool NoDelete;
		public bool Verify;
		public bool Required;
		public bool ExtendedEditionOnly;
		public int AlphaTextType;
		public bool AlphaRightJustify;
		public bool AlphaCapitals;
		public bool AlphaSwitchName;
		public bool AlphaChoice;
		public bool AlphaOperatorStamp;
		public short NumericDecimalPlaces;
		public short NumericSuppressPlaces;
		public bool NumericSigned;
		public bool NumericPercent;
		public bool NumericTotal;
		public bool NumericCommas;
		public bool NumericPrintZero;
		public bool NumericNonZero;
		public bool DateMonthYear;
		public bool DateStamp;
		public bool TimeElapsed;
		public bool TimeStamp;
		public short NumItems;
		public short InitialValue;
		public short Bytes;
		public bool CustomField;
		public bool Encrypted;
		public short SortFlag;
		/// <summary>
		/// NativeMethods.GetDataType maps a field to such a type. Numbers become double, or an
		/// integer type chosen by size and sign; the integer value kinds become uint or short;
		/// logical becomes bool; date and time become DateTime; binary becomes byte[]; anything
		/// else becomes string.
		/// </summary>
		public Type DataType;
	}
}
