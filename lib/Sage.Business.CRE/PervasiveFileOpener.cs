using System;
using System.IO;
using Sage.Data.CRE.Connect;
using Stubs.Timberline;

namespace Sage.Business.CRE
{
	public enum PervasiveFileOpenerStatus { Succeed, FileNotFound, Failed }

	/// <summary>Opens data files of the open company in the Pervasive engine and keeps the status, error and file number of the last one.</summary>
	public class PervasiveFileOpener
	{
		private readonly bool currentCompany;

		/// <param name="currentCompany">Whether file names are taken in the current session's company data folder.</param>
		public PervasiveFileOpener(bool currentCompany)
		{
			this.currentCompany = currentCompany;
		}

		public PervasiveFileOpenerStatus GetStatus { get; private set; }
		public string GetError { get; private set; }
		public short GetFileNumber { get; private set; }

		public void OpenDataFile(string fileName, bool readOnly)
		{
			Open(fileName, false);
		}

		/// <summary>Opens the data file, creating it (an empty file of its dictionary) when it is missing.</summary>
		public void OpenOrCreateDataFile(string fileName, bool readOnly, int dictionaryOptions)
		{
			Open(fileName, true);
		}

		private void Open(string fileName, bool create)
		{
			string path = currentCompany ? Path.Combine(CRESessionFactory.GetCRESession().CompanyDataFolder, fileName) : fileName;
			GetFileNumber = 0;
			GetError = "";
			try
			{
				if (create && !PervasiveEngine.Exists(path))
					PervasiveEngine.Create(path);
				GetFileNumber = PervasiveEngine.Open(path);
				GetStatus = PervasiveFileOpenerStatus.Succeed;
			}
			catch (FileNotFoundException e)
			{
				GetStatus = PervasiveFileOpenerStatus.FileNotFound;
				GetError = e.Message;
			}
			catch (Exception e)
			{
				GetStatus = PervasiveFileOpenerStatus.Failed;
				GetError = e.Message;
			}
		}
	}
}
