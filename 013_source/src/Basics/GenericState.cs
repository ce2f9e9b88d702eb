/*
 * Base state of the matching machine. Each state links to at most one next state. A state counts
 * as accepting only when it has been marked acceptable and its processed flag is set.
 */
using System.Runtime.InteropServices;

namespace Sage.Data.CRE
{
	/// <summary>
	/// Summary description for GenericState.
	/// </summary>
	internal class GenericState
	{
		protected bool _bAcceptState;
		protected GenericState _nextState;
		protected Machine _machine;
		protected bool _processed;

		public GenericState()
		{
			_processed = false;
			_bAcceptState = false;
		}

		public virtual void MatchChar(sbyte c, MachineThread s)
		{
			_processed = true;
		}

		public void SetNextState(GenericState state)
		{
			_nextState = state;
		}

		/// <summary>
		/// Both flags must hold, so an accepting state whose processed flag was cleared by Reset or
		/// by a failed match reports false.
		/// </summary>
		public bool IsAcceptable()
		{
			return (_processed && _bAcceptState);
		}

		public void SetAcceptable([MarshalAs(UnmanagedType.U1)]bool accept)
		{
			_bAcceptState = accept;
		}

		public virtual void Reset()
		{
			_processed = false;
		}

		public GenericState NextState()
		{
			return _nextState;
		}
	}
}
