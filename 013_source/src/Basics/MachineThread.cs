/*
 * Tracks one path through the machine: the state it sits in, and whether it has moved past the
 * last state, which a null next state signals.
 */
namespace Sage.Data.CRE
{
	/// <summary>
	/// Summary description for MachineThread.
	/// </summary>
	internal class MachineThread
	{
		private GenericState _currentState;
		private bool _done;
		
		public MachineThread()
		{
			_done = false;
		}

		public void SetNextState(GenericState state)
		{
			// On null the current state is kept, so the last state reached can still be checked
			// for acceptance.
			if (state == null)
				_done = true;
			else
				_currentState = state;
		}

		public bool IsDone()
		{
			return _done;
		}

		public GenericState CurrentState()
		{
			return _currentState;
		}
	}
}
