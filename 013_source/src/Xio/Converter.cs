using System;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// a class which converts data types from the entCRE accessable data formats
	/// to .NET supported types.
	/// </summary>
	public sealed class Converter
	{
        /// <summary>
        /// converts an entCRE value to a .NET Object
        /// </summary>
        /// <param name="field">Refernece to field definition of field containing value</param>
        /// <param name="value">Pointer to value</param>
        /// <returns>the data converted in the system type object</returns>
        unsafe public static object ValueToObject(SimpleFieldDefinition field, x_value_def* value)
		{
			object	managedValue = null;
			int		mantissa = 0;
			System.DateTime dTime;
			// The result type depends on field.type; unknown types yield null.
			switch(field.type)
			{

				case (short)x_value_types.x_value_string:
					// A zero text flag means the string is stored inline at the start of the
					// value. Otherwise a 32-bit address of the string is read from offset 82.
					if (field.text == 0)
					{
						managedValue = new string((sbyte*)value);
						break;
					}
					else // it is memory
						managedValue = new string((sbyte*)(*(int*)((byte*)value+82)));
				break;

				case (short)x_value_types.x_value_number:
					mantissa = field.@decimal;
					// With decimals, the stored double is scaled down and always returned as
					// double, e.g. 12345 with 2 decimals becomes 123.45.
					if (mantissa != 0)
					{
						double	value1 = System.Math.Pow(10.0, -mantissa) * (*(double*)((byte*)value + 86));
						managedValue = value1;
					}
					else if (field.sgned != 0)
					{
						// Without decimals, the byte width picks the type: 1 gives sbyte, 2 gives
						// short, 3 or 4 give int, and wider gives double.
						switch(field.bytes-1)
						{
							case 0:
								managedValue = (sbyte)((int)*(double*)((byte*)value + 86));
								break;
							case 1:
								managedValue = (short)((int)*(double*)((byte*)value + 86));
								break;
							case 2:
							case 3:
								managedValue = (int)*(double*)((byte*)value + 86);
								break;
							default:
      							managedValue = (double)*(double*)((byte*)value + 86);
							break;
						}
					}
					else
					{
						// Unsigned values are masked to the width, e.g. 300 in a one-byte field
						// gives 44.
						switch(field.bytes-1)
						{
							case 0:
								managedValue = (byte)(((uint)*(double*)((byte*)value + 86)) & 0xFF);
								break;
							case 1:
								managedValue = (ushort)(((uint)*(double*)((byte*)value + 86)) & 0xFFFF);
								break;
							case 2:
							case 3:
								managedValue = (uint)*(double*)((byte*)value + 86);
								break;
							default:
								managedValue = *(double*)((byte*)value + 86);
							break;
						}
					}
				break;

				case (short)x_value_types.x_value_logical:
					if (*(short*)((byte*)value + 94) != 0)
					{
						managedValue = true;
					}
					else
					{
						managedValue = false;
					}
				break;

				case (short)x_value_types.x_value_date:
					// Check for an uninitialized date.  This condition is possible if 
					// we get the record before any records are entered into the dataset.
					if( (*(short*)((byte*)value + 100) == 0) &&
						(*(short*)((byte*)value + 96) == 0) &&
						(*(short*)((byte*)value + 98) == 0))
					{
						managedValue = System.DBNull.Value;
						break;
					}

					// Date type adjustments for Month and Day fields.  This must be done for all constructs of DateTime
					switch(field.dateType)
					{
						// MonthYear fields get day 1 and MonthDay fields get year 1900. A full
						// date with year 0 gets year 1. These writes change the caller's value in
						// place.
						case SimpleFieldDefinition.MonthYear:
							*(short*)((byte*)value + 98) = 1;
							break;
						case SimpleFieldDefinition.MonthDay:
							*(short*)((byte*)value + 100) = 1900;
							break;
                        case SimpleFieldDefinition.FullDate:
                            if (*(short*)((byte*)value + 100) == 0)
                                *(short*)((byte*)value + 100) = (short)System.DateTime.MinValue.Year;
                            break;
					}

					// Wrap this in a try block due to the possibility of invalid dates,
					// such as 2/31/92.  We want to ignore only this bad date exception
					try 
					{
						managedValue = new DateTime(*(short*)((byte*)value + 100),
													*(short*)((byte*)value + 96),
													*(short*)((byte*)value + 98));
					}
					catch (System.ArgumentOutOfRangeException)
					{
						// If someone has entered the date 2/29/92 we need to interpret
						// it other than throwing an exception.
						if (*(short*)((byte*)value + 96) == 2)
						{
							// Only February is rolled into March, e.g. Feb 29 in a non-leap year
							// becomes March 1 and Feb 30 becomes March 2. Other invalid dates are
							// rethrown.
							managedValue = new DateTime(*(short*)((byte*)value + 100), 3, *(short*)((byte*)value + 98) - 28);
						}
						else
						{
							throw;
						}
					}
				break;
					
				case (short)x_value_types.x_value_time:
					// Check for an uninitialized Time.  This condition is possible if 
					// we get the record before any records are entered into the dataset.
					if( (*(short*)((byte*)value + 102) == 0) &&
						(*(short*)((byte*)value + 104) == 0) &&
						(*(short*)((byte*)value + 106) == 0) &&
						(*(short*)((byte*)value + 108) == 0))
					{
						managedValue = System.DBNull.Value;
						break;
					}
					// The date part is fixed at 1/1/0001, and hundredths times 10 become
					// milliseconds, e.g. 45 gives 450 ms.
					dTime = new DateTime(1, 1, 1, Convert.ToInt32(*(short*)((byte*)value + 102)), 
						*(short*)((byte*)value + 104),*(short*)((byte*)value + 106),
						*(short*)((byte*)value + 108) * 10); 
					managedValue = dTime;
				break;

				case (short)x_value_types.x_value_memo:
					managedValue = new string((sbyte*)value);
				break;

				case (short)x_value_types.x_value_integer_surrogate:
					managedValue = (uint)*(double*)((byte*)value + 86);
				break;

				case (short)x_value_types.x_value_integer_byte:
				case (short)x_value_types.x_value_integer_word:
				case (short)x_value_types.x_value_integer_cardinal:
					// Byte, word and cardinal integers are all returned as short, read from the
					// same double at offset 86.
					managedValue = (short)(int)*(double*)((byte*)value + 86);
				break;

				case (short)x_value_types.x_value_binary:
					// Copies field.bytes bytes from the address at offset 82; the returned array
					// is independent of that buffer.
					byte[] binaryValue = new byte[field.bytes];
					//need to get the pointer out of the x_value_def
					IntPtr ptrToValue = new IntPtr( *(int*)((byte*)value + 82) );
					System.Runtime.InteropServices.Marshal.Copy( ptrToValue, binaryValue, 0, field.bytes );
					managedValue = binaryValue;
				break;

				default:
                    managedValue = null;
				break;
			}

			return(managedValue);
		}

		/// <summary>
		/// Releases only the external buffer of non-inline strings with FreeHGlobal. That buffer
		/// must come from the global heap and must not be read afterwards, including by
		/// ValueToObject.
		/// </summary>
		unsafe public static void FreeMem(SimpleFieldDefinition field, x_value_def* value)
		{
			if (field.type == (short)x_value_types.x_value_string)
			{
				if (field.text != 0)
				{
					IntPtr ptrToLocalString = new IntPtr( *(int*)((byte*)value + 82) );
					System.Runtime.InteropServices.Marshal.FreeHGlobal( ptrToLocalString );
				}
			}
		}
	}
}
