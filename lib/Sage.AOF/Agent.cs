namespace Sage.AOF
{
	/// <summary>Base of the agents: Activate keeps the working set for OnActivate, which does the work.</summary>
	public abstract class Agent : IAgent
	{
		protected WorkingSet workingSet;

		public void Activate(WorkingSet workingSet)
		{
			this.workingSet = workingSet;
			OnActivate();
		}

		protected abstract void OnActivate();
	}
}
