using System;
using System.Collections.Generic;
using System.IO;

namespace Sage.Install.SparrowSDK.Libraries
{
	/// <summary>
	/// An Accounting screen file (.scr) in its plain text form: "Country=AU|CA|US" and the
	/// "Activation=..." lines that record which of its screens the client activated.
	/// </summary>
	public class ScreenFile
	{
		private const string COUNTRY = "Country=";
		private const string ACTIVATION = "Activation=";
		private readonly string sFile;

		public bool IsCountryCodeAustralia;
		public bool IsCountryCodeCanada;

		public ScreenFile(string screenFile, string accountingFolder, string screenName)
		{
			sFile = File.Exists(screenFile) ? screenFile : Path.Combine(Path.Combine(accountingFolder, "Screen"), screenName + ".scr");
			foreach (string line in File.ReadAllLines(sFile))
			{
				if (line.StartsWith(COUNTRY))
				{
					IsCountryCodeAustralia = line.Substring(COUNTRY.Length).Trim() == "AU";
					IsCountryCodeCanada = line.Substring(COUNTRY.Length).Trim() == "CA";
				}
			}
		}

		/// <summary>Replaces this file's activation lines with those of the same screen file in backupFolder.</summary>
		public void TransferActivationInformation(string screenName, string backupFolder)
		{
			List<string> lines = new List<string>();
			foreach (string line in File.ReadAllLines(sFile))
			{
				if (!line.StartsWith(ACTIVATION))
					lines.Add(line);
			}
			foreach (string line in File.ReadAllLines(Path.Combine(backupFolder, screenName + ".scr")))
			{
				if (line.StartsWith(ACTIVATION))
					lines.Add(line);
			}
			File.WriteAllLines(sFile, lines.ToArray());
		}
	}
}
