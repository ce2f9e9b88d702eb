namespace Sage.Data.CRE
{
	/// <summary>
	/// The characters of a [...] range of a LIKE pattern (the charset buffer of the range states).
	/// </summary>
	internal unsafe struct Charset
	{
		public fixed sbyte chars[256];

		/// <summary>
		/// Only the first length bytes are searched, so a length of 0 matches nothing.
		/// </summary>
		public bool Contains(sbyte c, int length)
		{
			fixed (sbyte* p = chars)
				for (int i = 0; i < length; i++)
					if (p[i] == c)
						return true;
			return false;
		}
	}
}
