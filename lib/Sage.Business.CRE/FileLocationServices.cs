using System;
using Sage.AOF;

namespace Sage.Business.CRE
{
	/// <summary>Where the data files of the current company live: the session's data folder (global "DataFolderPath").</summary>
	public class FileLocationServices
	{
		public string GetDataFileLocation(string fileExtension)
		{
			WorkingSet session = new WorkingSet();
			if (!session.Contains("DataFolderPath", WorkingSetScope.Global))
				throw new InvalidOperationException("No company data folder is open");
			return (string)session.GetValue("DataFolderPath", WorkingSetScope.Global);
		}
	}
}
