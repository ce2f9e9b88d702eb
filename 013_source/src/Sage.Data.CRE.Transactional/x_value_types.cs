namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The kind of value an x_value_def holds, by the field type of the field (X_ALPHA = 0 ... X_BINARY = 10).
	/// </summary>
	public enum x_value_types : short
	{
		x_value_string = 0,
		x_value_number = 1,
		x_value_logical = 2,
		x_value_date = 3,
		x_value_time = 4,
		x_value_memo = 5,
		x_value_integer_surrogate = 6,
		x_value_integer_byte = 7,
		x_value_integer_word = 8,
		x_value_integer_cardinal = 9,
		x_value_binary = 10
	}
}
