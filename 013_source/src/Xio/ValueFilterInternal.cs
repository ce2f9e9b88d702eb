/*
 * Holds one filter's settings copied from a ValueFilter, together with a value buffer, a field
 * definition and a pattern object. Each compare helper reduces two values to a signed long whose
 * sign orders them, then passes it to InterpretResult, which applies the stored compare operator.
 */
using System;

namespace Sage.Data.CRE.Transactional
{
	public partial class ValueFilterInternal: ValueFilter
	{
		private x_value_def	_c_value;
		private int		_otherFieldNumber;
		private SimpleFieldDefinition	_fieldDefinition;
		private SQLRegex				_expression;

		public ValueFilterInternal(ValueFilter filter)
		{
			_fieldNumber = filter._fieldNumber;
			_value = filter._value;
			_connector = filter._connector;
			_compareOperator = filter._compareOperator;
			_stringCompareOperator = filter._stringCompareOperator;
			_valueIsFieldNumber = filter._valueIsFieldNumber;
			_otherFieldNumber = -1;
		}

		public ValueFilterInternal()
		{
			_otherFieldNumber = -1;
			_fieldDefinition = null;
			_expression = null;
		}

		/// <summary>
		/// Returns a reference to the stored field itself, so callers can fill the value buffer in
		/// place.
		/// </summary>
		public unsafe ref x_value_def GetValueDef()
		{
			return ref _c_value;
		}

		public unsafe void SetFieldDefinition(SimpleFieldDefinition def)
		{ _fieldDefinition = def; }

		/// <summary>
		/// The difference is packed as years*10000 + months*100 + days, so its sign follows the
		/// first part that differs. For example, 2020-03-01 against 2020-02-28 gives
		/// (0+3-2)*100-28+1 = 73, which counts as greater.
		/// </summary>
		private bool CompareDates(int year1, int month1, int day1, int year2, int month2, int day2)
		{
			long	result;

			result = (year1 - year2) * 100;
			result = (result - month2 + month1) * 100;
			result = result - day2 + day1;

			return InterpretResult(result);
		}

		/// <summary>
		/// Same scheme with two digits per part. For example, 10:00:00.00 against 09:59:59.99 gives
		/// 1000000-590000-5900-99 = 404001, which is positive.
		/// </summary>
		private bool CompareTimes(int hour1, int minute1, int second1, int hundredth1, int hour2, int minute2, int second2, int hundredth2)
		{
			long	result;

			result = (hour1 - hour2) * 1000000;
			result += (minute1 - minute2) * 10000;
			result += (second1 - second2) * 100;
			result += hundredth1 - hundredth2;

			return InterpretResult(result);
		}

		private bool CompareNumbers(double number1, double number2)
		{
			long	result;
			double	difference;

			// Both numbers are scaled by 10^7 and rounded before subtracting, so tiny differences
			// compare equal. For example, 1.00000001 and 1.0 both become 10000000.
			difference = Math.Floor((number1 * 10000000) + 0.5);
			difference -= Math.Floor((number2 * 10000000) + 0.5);
			result = (difference > 0) ? 1 : ((difference < 0) ? -1 : 0);

			return InterpretResult(result);
		}

		private bool CompareShort(short short1, short short2)
		{
			long	result;

			result = short1 - short2;
			return InterpretResult(result);
		}

		private bool InterpretResult(long result)
		{
			bool	filterValue = false;

			// An operator not listed here leaves the result false.
			switch (_compareOperator) 
			{
				case FilterCompareOperator.filterCompareEqual:
					filterValue = (result == 0) ? true:false;
					break;
				case FilterCompareOperator.filterCompareNotEqual:
					filterValue = (result != 0) ? true:false;
					break;
				case FilterCompareOperator.filterCompareGreaterThan:
					filterValue = (result > 0) ? true:false;
					break;
				case FilterCompareOperator.filterCompareGreaterThanOrEqual:
					filterValue = (result >= 0) ? true:false;
					break;
				case FilterCompareOperator.filterCompareLessThan:
					filterValue = (result < 0) ? true:false;
					break;
				case FilterCompareOperator.filterCompareLessThanOrEqual:
					filterValue = (result <= 0) ? true:false;
					break;
			}
		
			return filterValue;
		}
	}
}
