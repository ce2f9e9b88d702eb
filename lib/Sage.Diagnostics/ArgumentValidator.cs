/*
 * Static guards for the start of a public member. Each formats its message with the invariant
 * culture and throws the matching ArgumentException subtype, so callers can catch by type.
 */
using System;
using System.Globalization;

namespace Sage.Diagnostics
{
	/// <summary>Argument checks at the top of a public member: each throws when its rule is broken.</summary>
	public static class ArgumentValidator
	{
		public static void ValidateNonNullReference(object value, string paramName, string location)
		{
			if (value == null)
				throw new ArgumentNullException(paramName, string.Format(CultureInfo.InvariantCulture, "{0}: {1} must not be null.", location, paramName));
		}

		public static void ValidateNonEmptyString(string value, string paramName, string location)
		{
			// Null is checked first, so a null string raises ArgumentNullException rather than a
			// NullReferenceException on Length.
			ValidateNonNullReference(value, paramName, location);
			if (value.Length == 0)
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "{0}: {1} must not be empty.", location, paramName), paramName);
		}

		public static void ValidateMinIntegerValue(int value, string paramName, string location, int min)
		{
			// The bound is inclusive: with min 1, a value of 1 passes and 0 throws.
			if (value < min)
				throw new ArgumentOutOfRangeException(paramName, value, string.Format(CultureInfo.InvariantCulture, "{0}: {1} must be at least {2}.", location, paramName, min));
		}
	}
}
