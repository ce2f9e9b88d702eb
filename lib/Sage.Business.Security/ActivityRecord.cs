namespace Sage.Business.Security
{
	/// <summary>A security activity: what a role may be granted.</summary>
	public class ActivityRecord
	{
		public string ActivityName { get; set; }
		public string Description { get; set; }
	}
}
