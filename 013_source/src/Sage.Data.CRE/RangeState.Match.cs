/*
 * Accepts a character found among the first _length characters of the set and moves the thread to
 * the next state; any other character makes the machine end the thread.
 */
namespace Sage.Data.CRE
{
	/// <summary>
	/// Matches one character of the set.
	/// </summary>
	partial class RangeState
	{
		public void Initialize(Charset charset, int length, Machine machine)
		{
			_machine = machine;
			_charset = charset;
			_length = length;
		}

		public override void MatchChar(sbyte c, MachineThread currentThread)
		{
			_processed = _charset.Contains(c, _length);
			if (_processed)
				currentThread.SetNextState(_nextState);
			else
				_machine.TerminateThread(currentThread);
		}
	}
}
