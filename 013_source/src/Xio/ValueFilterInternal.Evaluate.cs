/*
 * Decides whether a record passes by comparing the field's raw engine value, by the field's type,
 * with either a constant or another field of the same record. A constant is put into the engine's
 * value layout only once, on the first evaluation, and is reused after that. Strings compare
 * ordinally, or by a compiled pattern for LIKE.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Evaluates the condition on a record: strings by value or by a LIKE pattern, numbers, logicals,
	/// dates and times by their parts; against a value or against another field of the record.
	/// </summary>
	public partial class ValueFilterInternal
	{
		/// <summary>
		/// Set by PrepareValue; while it is false, _c_value and _expression do not yet reflect
		/// _value.
		/// </summary>
		private bool _prepared;

		public unsafe bool EvaluateFilter(BaseRecord record)
		{
			x_value_def field, other;
			record.GetRawField(_fieldNumber, &field);
			if (!_valueIsFieldNumber)
			{
				if (!_prepared)
					PrepareValue();
				fixed (x_value_def* value = &_c_value)
					return Compare((byte*)&field, (byte*)value);
			}
			_otherFieldNumber = Convert.ToInt32(_value);
			record.GetRawField(_otherFieldNumber, &other);
			// The other field's number is rescaled to its .NET value times 10 to this field's
			// decimals, the same scale PrepareValue gives a constant; for example, 12.5 with 2
			// decimals becomes 1250.
			if (_fieldDefinition.type == (int)x_value_types.x_value_number)
				*(double*)((byte*)&other + 86) = Convert.ToDouble(record.GetValue(_otherFieldNumber)) * Math.Pow(10.0, _fieldDefinition.@decimal);
			return Compare((byte*)&field, (byte*)&other);
		}

		private unsafe bool Compare(byte* v, byte* c)
		{
			switch (_fieldDefinition.type)
			{
				case (int)x_value_types.x_value_string:
				case (int)x_value_types.x_value_memo:
					if (_expression != null)
						return InterpretResult(_expression.Match((sbyte*)v) ? 0 : 1);
					return InterpretResult(string.CompareOrdinal(new string((sbyte*)v), new string((sbyte*)c)));
				case (int)x_value_types.x_value_logical:
					// Any nonzero short counts as true, so stored values of 5 and 1 compare equal.
					return CompareShort((short)(*(short*)(v + 94) != 0 ? 1 : 0), (short)(*(short*)(c + 94) != 0 ? 1 : 0));
				case (int)x_value_types.x_value_date:
					// Each side passes year, month and day in that order, matching the offsets
					// PrepareValue writes them to.
					return CompareDates(*(short*)(v + 100), *(short*)(v + 96), *(short*)(v + 98), *(short*)(c + 100), *(short*)(c + 96), *(short*)(c + 98));
				case (int)x_value_types.x_value_time:
					return CompareTimes(*(short*)(v + 102), *(short*)(v + 104), *(short*)(v + 106), *(short*)(v + 108),
						*(short*)(c + 102), *(short*)(c + 104), *(short*)(c + 106), *(short*)(c + 108));
				default:
					return CompareNumbers(*(double*)(v + 86), *(double*)(c + 86));
			}
		}

		/// <summary>
		/// puts the filter's value into the engine's value layout of the field
		/// </summary>
		private unsafe void PrepareValue()
		{
			fixed (x_value_def* value = &_c_value)
			{
				byte* c = (byte*)value;
				switch (_fieldDefinition.type)
				{
					case (int)x_value_types.x_value_string:
					case (int)x_value_types.x_value_memo:
						IntPtr text = Marshal.StringToHGlobalAnsi(Convert.ToString(_value));
						try
						{
							if (_stringCompareOperator == FilterStringCompareOperator.filterStringCompareLike)
								_expression = new Sage.Data.CRE.SQLRegex((sbyte*)text);
							else
								NativeMethods.StringToBuffer(Convert.ToString(_value), (sbyte*)c, 81);
						}
						finally
						{
							Marshal.FreeHGlobal(text);
						}
						break;
					case (int)x_value_types.x_value_logical:
						*(short*)(c + 94) = (short)(Convert.ToBoolean(_value) ? 1 : 0);
						break;
					case (int)x_value_types.x_value_date:
						DateTime date = Convert.ToDateTime(_value);
						*(short*)(c + 96) = (short)date.Month;
						*(short*)(c + 98) = (short)date.Day;
						*(short*)(c + 100) = (short)date.Year;
						break;
					case (int)x_value_types.x_value_time:
						// A DateTime gives its time of day; any other value is unboxed as a
						// TimeSpan, which throws for other types. Milliseconds are stored as
						// hundredths, so 250 ms is stored as 25.
						TimeSpan time = _value is DateTime ? ((DateTime)_value).TimeOfDay : (TimeSpan)_value;
						*(short*)(c + 102) = (short)time.Hours;
						*(short*)(c + 104) = (short)time.Minutes;
						*(short*)(c + 106) = (short)time.Seconds;
						*(short*)(c + 108) = (short)(time.Milliseconds / 10);
						break;
					default:
						*(double*)(c + 86) = Convert.ToDouble(_value) * Math.Pow(10.0, _fieldDefinition.@decimal);
						break;
				}
			}
			_prepared = true;
		}
	}
}
