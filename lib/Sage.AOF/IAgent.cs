namespace Sage.AOF
{
	/// <summary>A unit of work that takes its inputs from a working set and leaves its results there.</summary>
	public interface IAgent
	{
		void Activate(WorkingSet workingSet);
	}
}
