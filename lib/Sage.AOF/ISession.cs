namespace Sage.AOF
{
	/// <summary>An application session: the objects it holds by name (its "SystemConnection", its "UserName").</summary>
	public interface ISession
	{
		object GetObject(string name);
	}
}
