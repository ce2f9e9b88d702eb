/*
 * Builds a state machine from a zero-terminated byte pattern, forwards text matching to it, and
 * decides once at construction whether the pattern has the simple shape.
 */
namespace Sage.Data.CRE
{
	/// <summary>
	/// Summary description for SQLRegex.
	/// </summary>
	public class SQLRegex
	{
		private Machine _machine;
		private bool _simplePattern;

		public unsafe SQLRegex(sbyte *pattern)
		{
			_simplePattern = false;
			MachineBuilder builder = new MachineBuilder();
			_machine = builder.CreateMachine(pattern);
			_simplePattern = DetermineSimplePattern();
		}

		public unsafe bool Match(sbyte *text)
		{
			if (_machine != null)
				return _machine.Match(text);
			return false;
		}

		public bool SimplePattern()
		{
			return _simplePattern;
		}

		/// <summary>
		/// Simple means the start state is a ManyAnyState, every middle state is a CharState, and
		/// the last state is a ManyAnyState. For example, ManyAny, Char, Char, ManyAny gives true.
		/// Any other state type in the middle, or a CharState at the end, gives false.
		/// </summary>
		private bool DetermineSimplePattern()
		{
			bool isSimple = typeof(ManyAnyState) == _machine.StartState().GetType();
			GenericState state;

			state = _machine.StartState().NextState();
			if (state != null)
			{
				do
				{
					if ((typeof(CharState) == state.GetType()) || (state.NextState() == null))
					{
						if ((state.NextState() == null) &&
							(typeof(ManyAnyState) != state.GetType()))
						{
							isSimple = false;
						}
						state = state.NextState();
					}
					else
					{
						isSimple = false;
						break;
					}
				} while(state != null);
			}

			return isSimple;
		}
	}
}
