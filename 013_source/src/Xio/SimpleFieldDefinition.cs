namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// a structure that defines a simple type
	/// </summary>
	public sealed class SimpleFieldDefinition
	{
		public int	type;
		public int	text;
		public int	@decimal;
		public int	sgned;
		public int	bytes;
		public int	dateType;
		public int	formatted;
		public int	sectionnum;
		public int	fieldcode;

		public const int FullDate = 0;
		public const int MonthDay = 1;
		public const int MonthYear = 2;

		private const int MonthDaySize = 5;

        /// <summary>
        /// creates a managed instance from an unmanaged pointer
        /// </summary>
        /// <param name="def">unmanaged pointer</param> 
		unsafe public SimpleFieldDefinition(xio_fld_def* def)
		{ Initialize(def); }

        /// <summary>
        /// creates an unitialized managed instance
        /// </summary>
        public SimpleFieldDefinition()
		{
			dateType = FullDate;
			type = 0;
			text = 0;
			@decimal = 0;
			sgned = 0;
			bytes = 0;
			formatted = 0;
			sectionnum = 0;
			fieldcode = 0;
		}

        /// <summary>
        /// initializes a managed instance from an unmanaged pointer
        /// </summary>
        /// <param name="def">unmanaged pointer</param> 
        unsafe public void Initialize(xio_fld_def* def)
		{
			// Each field is read as a 16-bit value at a fixed offset of the native definition and
			// widened to int. The offsets must match that layout.
			type = *(short*)((byte*)def + 34);
			text = *(short*)((byte*)def + 80);
			@decimal = *(short*)((byte*)def + 92);
			sgned = *(short*)((byte*)def + 96);
			bytes = *(short*)((byte*)def + 122);
			dateType = 0;
			// Only date fields get a dateType. A nonzero value at offset 110 means MonthYear.
			// Otherwise a value of MonthDaySize at offset 60 means MonthDay, and anything else
			// means FullDate.
			if (type == (short)x_value_types.x_value_date) 
			{
				if (*(short*)((byte*)def + 110) != 0) 
					dateType = MonthYear;
				else if (*(short*)((byte*)def + 60) == MonthDaySize) 
					dateType = MonthDay;
			}
			formatted = *(short*)((byte*)def + 46);
			sectionnum = *(short*)((byte*)def + 48);
			fieldcode = *(short*)((byte*)def + 44);
		}
    }
}
