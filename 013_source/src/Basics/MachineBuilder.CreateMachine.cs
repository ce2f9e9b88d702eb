/*
 * Turns a NUL-terminated LIKE pattern into a chain of linked states and returns a Machine that
 * starts at the first of them; a '[' with no closing ']' becomes a literal.
 */
namespace Sage.Data.CRE
{
	/// <summary>
	/// Builds the chain of states for a LIKE pattern: % any run, _ one character, [abc], [a-z] and [^...]
	/// character ranges, anything else a literal. The last state accepts (and the one before a final %).
	/// </summary>
	internal partial class MachineBuilder
	{
		public unsafe Machine CreateMachine(sbyte* pattern)
		{
			Machine machine = new Machine();
			GenericState first = null, last = null, beforeLast = null;
			for (sbyte* p = pattern; *p != 0; p++)
			{
				GenericState state;
				sbyte* close = p[0] == '[' ? RangeEnd(p) : null;
				if (*p == '%')
				{
					// Runs of % collapse into one state, so 'a%%b' builds the same three states as
					// 'a%b'.
					if (last is ManyAnyState)
						continue;
					ManyAnyState many = new ManyAnyState();
					many.Initialize(machine);
					state = many;
				}
				else if (*p == '_')
				{
					SingleAnyState single = new SingleAnyState();
					single.Initialize(machine);
					state = single;
				}
				else if (close != null)
				{
					state = CreateRange(p + 1, close, machine);
					// p jumps to the closing ']' so that the loop's p++ skips the whole set.
					p = close;
				}
				else
				{
					CharState literal = new CharState();
					literal.Initialize(*p, machine);
					state = literal;
				}
				if (last == null)
					first = state;
				else
					last.SetNextState(state);
				beforeLast = last;
				last = state;
			}
			if (last != null)
				last.SetAcceptable(true);
			// A trailing % may match nothing, so for 'ab%' the 'b' state also accepts and 'ab'
			// matches.
			if (last is ManyAnyState && beforeLast != null)
				beforeLast.SetAcceptable(true);
			machine.SetInitialState(first);
			return machine;
		}

		private static unsafe sbyte* RangeEnd(sbyte* open)
		{
			sbyte* p = open + 1;
			if (*p == '^')
				p++;
			// A ']' right after '[' or '[^' is a member, so '[]a]' holds ']' and 'a'.
			if (*p == ']')
				p++;
			while (*p != 0 && *p != ']')
				p++;
			return *p == ']' ? p : null;
		}

		private static unsafe GenericState CreateRange(sbyte* p, sbyte* close, Machine machine)
		{
			bool negated = *p == '^';
			if (negated)
				p++;
			Charset charset = new Charset();
			int length = 0;
			for (; p < close && length < 256; p++)
			{
				// 'a-c' expands to a, b and c; a '-' just before ']' is taken literally, and a
				// reversed span such as 'z-a' adds nothing.
				if (p[1] == '-' && p + 2 < close)
				{
					for (int c = *p; c <= p[2] && length < 256; c++)
						charset.chars[length++] = (sbyte)c;
					p += 2;
				}
				else
					charset.chars[length++] = *p;
			}
			if (negated)
			{
				NotRangeState notRange = new NotRangeState();
				notRange.Initialize(charset, length, machine);
				return notRange;
			}
			RangeState range = new RangeState();
			range.Initialize(charset, length, machine);
			return range;
		}
	}
}
