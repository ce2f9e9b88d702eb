/*
 * Accepts a character only when it is absent from the first _length characters of the set; for
 * example, with set "abc", 'd' moves the thread on and 'b' ends it.
 */
namespace Sage.Data.CRE
{
	/// <summary>
	/// Matches one character outside the set.
	/// </summary>
	internal partial class NotRangeState
	{
		public void Initialize(Charset charset, int length, Machine machine)
		{
			_machine = machine;
			_charset = charset;
			_length = length;
		}

		public override void MatchChar(sbyte c, MachineThread currentThread)
		{
			_processed = !_charset.Contains(c, _length);
			if (_processed)
				currentThread.SetNextState(_nextState);
			else
				_machine.TerminateThread(currentThread);
		}
	}
}
