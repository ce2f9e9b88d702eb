/*
 * Holds one upgrade task's values as plain auto-properties with no checks or logic, so whoever
 * fills it decides what each value means.
 */
namespace Sage.LS1.ASBS
{
	/// <summary>One activity-security upgrade task: what UpgradeTaskId does to which activity and category.</summary>
	public class SecurableTask
	{
		/// <summary>
		/// Unset properties keep their defaults: 0 for the ints, false for the flag and null for
		/// each string.
		/// </summary>
		public int UpgradeTaskId { get; set; }
		public string ApplicationAbbreviation { get; set; }
		public string NewTaskID { get; set; }
		public string NewActivityName { get; set; }
		public string NewActivityDisplayName { get; set; }
		public string NewActivityDescription { get; set; }
		public string ApplicationActivityCategoryName { get; set; }
		public string NewActivityCategoryName { get; set; }
		public string NewActivityCategoryDisplayName { get; set; }
		public string NewActivityCategoryDescription { get; set; }
		public int NewActivityCategoryRelativeOrdering { get; set; }
		public string ParentActivityCategoryName { get; set; }
		public bool DefaultCheckStateToParentalValue { get; set; }
	}
}
