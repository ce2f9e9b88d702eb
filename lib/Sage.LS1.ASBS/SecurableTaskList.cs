using System.Collections.ObjectModel;

namespace Sage.LS1.ASBS
{
	/// <summary>The upgrade tasks an application hands the activity-security upgrade engine, in order.</summary>
	public class SecurableTaskList : Collection<SecurableTask>
	{
		public void AddTask(SecurableTask task)
		{
			Add(task);
		}
	}
}
