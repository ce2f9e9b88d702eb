namespace Sage.Data.CRE
{
	/// <summary>
	/// Summary description for ManyAnyState.
	/// </summary>
	internal class ManyAnyState : GenericState
	{
		public void Initialize(Machine machine)
		{
			_machine = machine;
			_processed = true;
		}

		/// <summary>
		/// This state stays in place for every byte and forks a thread that feeds the same byte to
		/// the next state. That lets the wildcard match zero or more characters.
		/// </summary>
		public override void MatchChar(sbyte c, MachineThread currentThread)
		{
			// If our next state is non-null we want to advance the state machine.
			if (_nextState != null)
			{
				// Spawn a new thread that can be used to advance the machine forward.
				// Remember that we will remain in our current state in this thread.
				// Send this character to our next state and see what happens.
				MachineThread newThread = new MachineThread();
				newThread.SetNextState(_nextState);
				_nextState.MatchChar(c, newThread);
				// Make sure this gets installed after our pass here has completed.
				_machine.AddThread(newThread);
			}
			// Keep our machine in the current state in this thread.
			// Match will always succeed until we run out of input data.
			_processed = true;
		}

		/// <summary>
		/// Unlike other states, this one stays processed after a reset, so a trailing wildcard
		/// accepts even when no byte reached it.
		/// </summary>
		public override void Reset()
		{
			_processed = true;
		}
	}
}
