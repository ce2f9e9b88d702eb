// Stands in for the Pervasive (Btrieve) data engine under Timberline: it opens company data files by path and
// hands out file numbers. A data file here is part of a company data folder of XML table files (see
// stubs/DataServer/DataFolderBridge.cs): NEW.PRT is the file DataFolderBridge.CreateFile wrote, or the tables
// of its records, PRT_NEW_<RECORD>.xml.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Stubs.DataServer;

namespace Stubs.Timberline
{
	public static class PervasiveEngine
	{
		private static readonly List<string> openFiles = new List<string>();

		public static bool Exists(string path)
		{
			string folder = Path.GetDirectoryName(path);
			return File.Exists(path) || (Directory.Exists(folder) && Directory.GetFiles(folder, TablePrefix(path) + "*.xml").Length > 0);
		}

		public static void Create(string path)
		{
			new DataFolderBridge(Path.GetDirectoryName(path)).CreateFile(Path.GetFileName(path), Path.GetExtension(path).TrimStart('.').ToUpperInvariant(), 0);
		}

		/// <summary>Opens a data file and returns its file number.</summary>
		public static short Open(string path)
		{
			if (!Exists(path))
				throw new FileNotFoundException("Data file " + Path.GetFileName(path) + " not found in " + Path.GetDirectoryName(path), path);
			lock (openFiles)
			{
				openFiles.Add(Path.GetFullPath(path));
				return (short)openFiles.Count;
			}
		}

		public static string PathOf(short fileNumber)
		{
			lock (openFiles)
			{
				if (fileNumber < 1 || fileNumber > openFiles.Count)
					throw new ArgumentException("Data file number " + fileNumber + " is not open");
				return openFiles[fileNumber - 1];
			}
		}

		/// <summary>The start of the table names of a data file's records: NEW.PRT gives PRT_NEW_.</summary>
		public static string TablePrefix(string path)
		{
			return (Path.GetExtension(path).TrimStart('.') + "_" + Path.GetFileNameWithoutExtension(path) + "_").ToUpperInvariant();
		}

		/// <summary>A table of the company folder, or an empty one of the given columns when the folder has none yet.</summary>
		public static DataTable LoadTable(string folder, string table, params DataColumn[] columns)
		{
			if (File.Exists(Path.Combine(folder, table + ".xml")))
				return new DataFolderBridge(folder).LoadTable(table);
			DataTable data = new DataTable(table);
			data.Columns.AddRange(columns);
			return data;
		}

		public static void SaveTable(string folder, DataTable data)
		{
			new DataFolderBridge(folder).SaveTable(data.TableName, data);
		}

		/// <summary>Rows whose columns hold the given values (column, value, column, value...).</summary>
		public static DataRow[] Find(DataTable data, params object[] columnValues)
		{
			return data.Rows.Cast<DataRow>().Where(row => Enumerable.Range(0, columnValues.Length / 2)
				.All(i => object.Equals(Convert.ToString(row[(string)columnValues[2 * i]]), Convert.ToString(columnValues[2 * i + 1])))).ToArray();
		}
	}
}
