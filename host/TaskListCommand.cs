using System;
using Sage.LS1.ASBS;
using Sage.MINOVIO.Security.Upgrade;

namespace BackEndHost
{
	/// <summary>
	/// The activity-security upgrade engine's part: tasklist creates the upgrade's securable task list and prints
	/// each task (upgrade task id, application, task id, activity, display name, category, parent category).
	/// </summary>
	public static class TaskListCommand
	{
		public static int Run(string[] args)
		{
			SecurableTaskList tasks = new SecurableTaskListCreator().CreateSecurableTaskList();
			foreach (SecurableTask task in tasks)
				Console.WriteLine(string.Join("\t", task.UpgradeTaskId, task.ApplicationAbbreviation, task.NewTaskID, task.NewActivityName,
					task.NewActivityDisplayName, task.NewActivityCategoryName, task.ParentActivityCategoryName));
			Console.WriteLine("count=" + tasks.Count);
			return 0;
		}
	}
}
