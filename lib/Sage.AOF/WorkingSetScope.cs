namespace Sage.AOF
{
	/// <summary>Where a working-set value lives: in the one working set (Immediate) or shared by all in the process (Global).</summary>
	public enum WorkingSetScope
	{
		Immediate,
		Global
	}
}
