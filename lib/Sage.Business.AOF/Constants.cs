namespace Sage.Business.AOF
{
	/// <summary>Working-set keys of the business layer.</summary>
	public static class Constants
	{
		public const string Session = "Session";
	}
}
