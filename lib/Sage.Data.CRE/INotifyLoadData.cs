namespace Sage.Data.CRE
{
	/// <summary>An entity told when a mapper starts and ends filling it.</summary>
	public interface INotifyLoadData
	{
		void BeginLoadData();
		void EndLoadData();
	}
}
