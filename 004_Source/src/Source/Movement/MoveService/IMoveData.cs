using System.Xml;
using System.Data;
using Sage.Data.AOF;

namespace Sage.Business.CRE
{
	/// <summary>
	/// An enumeration of all the possible actions that can be done during a move
	/// </summary>
	public enum MoveAction { Reading, Moving, Cleanup }

	/// <summary>
	/// This delegate is used to pass information to complicated agents, so that progress bars and such can be displayed.
	/// </summary>
	public delegate void ProgressUpdateEventHandler(object sender, ProgressUpdateEventArgs e);

	/// <summary>
	/// Every member is get-only, so code holding an IMoveData can read a move's setup but cannot
	/// change it through this interface.
	/// </summary>
	public interface IMoveData
	{
		IConnectionInfo Source{ get; }
		IConnectionInfo Destination{ get; }
		string SourceCommandType{ get; }
		string DestinationCommandType{ get; }
		string Command{ get; }
		DataTable PrimaryTable{ get; }
		string TableID{ get;}
		XmlDocument DatabaseInformation{ get;}
		bool RejectDuplicateAndContinue{ get;}
	}

}
