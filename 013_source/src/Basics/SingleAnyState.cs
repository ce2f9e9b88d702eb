namespace Sage.Data.CRE
{
	/// <summary>
	/// Summary description for SingleAnyState.
	/// </summary>
	internal class SingleAnyState : GenericState
	{
		private bool _matched;

		public void Initialize(Machine machine)
		{
			_machine = machine;
			_matched = false;
		}

		/// <summary>
		/// Every byte is accepted and the thread always advances and is never terminated here, so
		/// this state consumes exactly one character.
		/// </summary>
		public override void MatchChar(sbyte c, MachineThread currentThread)
		{
			/* Match any character repesents an "all pass" state in this
			 * machine.  We step over this state if it is our first
			 * pass ( sbyte already consumed in prior state )and on 
			 * our second character match we move into=our next state.
			 */
			currentThread.SetNextState(_nextState);
			_processed = true;
		}
	}
}
