/*
 * Steps a list of MachineThread objects through a byte string together, one byte per step, and
 * reports whether any remaining thread's state is acceptable. States change the lists only through
 * TerminateThread and AddThread, and those changes are applied after each step, so the list being
 * walked does not change during it. Match ends by calling Reset, which clears the lists, puts a
 * single thread on the start state, and resets every linked state.
 */
using System;
using System.Collections;

namespace Sage.Data.CRE
{
	/// <summary>
	/// Summary description for machine.
	/// </summary>
	internal class Machine
	{
		protected ArrayList _currentThreads;
		protected ArrayList _newThreads;
		protected ArrayList _terminatedThreads;
		protected GenericState _startState;

		public Machine()
		{
			_currentThreads = new ArrayList();
			_newThreads = new ArrayList();
			_terminatedThreads = new ArrayList();
		}

		public void Reset()
		{
			MachineThread thread;

			_currentThreads.Clear();
			_newThreads.Clear();
			_terminatedThreads.Clear();
			GenericState state = _startState;
			thread = new MachineThread();
			thread.SetNextState(state);
			_currentThreads.Add(thread);
			state = (GenericState)_startState;
			if (state != null)
			{
				do
				{
					state.Reset();
					state = state.NextState();
				}while( state != null );
			}
		}

		public void SetInitialState(GenericState initialState)
		{
			_startState = initialState;
			MachineThread thread = new MachineThread();
			thread.SetNextState(initialState);
			_currentThreads.Add(thread);
		}

		public GenericState StartState()
		{
			return _startState;
		}

		/// <summary>
		/// The length is found by scanning to the zero byte, and this is repeated on every pass.
		/// For three bytes, tlen is 3 and steps run for len 0, 1 and 2. An empty string runs no
		/// steps.
		/// </summary>
		public unsafe bool Match(sbyte *test)
		{
			MachineThread thread;
			int i, j, k;
			int cIdx;
			uint len = 0;
			sbyte* tt = test;
			int tlen;
			bool found;

			while(true)
			{
				tt = test;
				if (*test != 0)
				{
					while (*(++tt) != 0)
						;
				}
				tlen = (int)(tt - test);
				if (len >= tlen) 
					break;

				i = 0;
				if (i < _currentThreads.Count)
				{
					do
					{
						thread = (MachineThread)_currentThreads[i];
						if (thread != null)
						{
							// Threads that are already done are queued for removal instead of
							// being given a byte.
							if (!thread.IsDone())
							{
								thread.CurrentState().MatchChar(*(sbyte*)((byte*)test + len), thread);
							}
							else if (thread.IsDone())
								_terminatedThreads.Add(thread);
						}
						i++;
					}while (i < _currentThreads.Count);
				}

				cIdx = 0;
				if (cIdx < _terminatedThreads.Count)
				{
					do
					{
						// Removal waits until the walk ends so that the indices used in the walk
						// stay valid.
						_currentThreads.Remove(_terminatedThreads[cIdx]);
						cIdx++;
					}while (cIdx < _terminatedThreads.Count);
				}

				j = 0;
				if (j < _newThreads.Count)
				{
					do
					{
						// Threads spawned during this step already consumed this byte when they
						// were created, so they join only now and receive the next byte.
						_currentThreads.Add(_newThreads[j]);
						j++;
					}while (j < _newThreads.Count);
				}

				_newThreads.Clear();

				_terminatedThreads.Clear();
				len++;
			}

			// Determine acceptability of test string.
			found = false;

			k = 0;
			if (k < _currentThreads.Count)
			{
				do
				{
					// A thread that reached the end still holds its last state, so finishing on an
					// accepting final state counts as a match.
					if (((MachineThread)_currentThreads[k]).CurrentState().IsAcceptable())
					{
						found = true;
						break;
					}
					k++;
				}while (k < _currentThreads.Count);
			}

			// Reset for the next use of the matrix machine.
			Reset();
			return found;
		}

		public void TerminateThread(MachineThread thread)
		{
			_terminatedThreads.Add(thread);
		}

		public void AddThread(MachineThread thread)
		{
			_newThreads.Add(thread);
		}
	}
}
