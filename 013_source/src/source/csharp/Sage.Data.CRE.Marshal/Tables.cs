/*
 * Maps a numeric field type code from 0 to 10 to its name string, such as 3 to "X_DATE", and
 * throws InvalidCastException for any other code.
 */
using System;

namespace Sage.Data.CRE.Transactional
{
	public sealed class Tables
	{
		#region Methods

		public static String FieldTypeToString(Int16 type)
		{
			switch(type)
			{
			case 0: return "X_ALPHA";
			case 1: return "X_NUMERIC";
			case 2: return "X_CHECKBOX";
			case 3: return "X_DATE";
			case 4: return "X_TIME";
			case 5: return "X_PHONE";
			case 6: return "X_SOCSEC";
			case 7: return "X_RADIO";
			case 8: return "X_LIST";
			case 9: return "X_COMBO";
			case 10: return "X_BINARY";
			// Negative codes land here too; the message carries the rejected code.
			default:
				throw new InvalidCastException(String.Format(global::System.Globalization.CultureInfo.CurrentCulture, "Invalid field type: type={0}", type));
			}
		}
		#endregion
	}
}
