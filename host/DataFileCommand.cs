/*
 * Runs one job of the datafile command against a data file through the TSIO or XIO wrapper and
 * prints the results as tab-separated lines. Run parses the engine, folder, file and job, opens
 * the data file in transaction group 1 and hands it to one job method. The dict job is the
 * exception: it reads the dictionary file without opening the data file. Read, Filter, Transaction
 * and Key move a record from its cleared state with FetchNext, and PrintFields writes either a
 * header row of field names or a row of values. Lock opens a second handle on the same file, and
 * Header's field changes go straight to the native put-field calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Sage.Data.CRE.Transactional;

namespace BackEndHost
{
	/// <summary>
	/// A caller of the data engine wrapper (013_source): datafile &lt;tsio|xio&gt; &lt;dataFolder&gt; &lt;file&gt; &lt;job&gt; ...
	///   dict                                   the file's dictionary, read through its dictionary file
	///   read &lt;record&gt; &lt;key&gt; [op ...]             the records in key order, or the record after each of
	///                                          first next previous last eq ge gt current defaults
	///   filter &lt;record&gt; &lt;key&gt; FIELD op value [and|or FIELD op value ...]
	///                                          the records that pass (op: = &lt;&gt; &gt; &gt;= &lt; &lt;= like notlike; @FIELD is a field)
	///   transaction &lt;tsio|xio|noop|empty&gt; &lt;commit|rollback&gt; &lt;record&gt; &lt;position&gt;
	///                                          deletes the record at that position in key order inside a
	///                                          transaction of the file's group, ends it, lists the records
	///   lock &lt;record&gt; &lt;key&gt; &lt;position&gt;           the record at that position in key order, locked by one handle,
	///                                          refused to a second until the first unlocks
	///   header &lt;n&gt; [FIELD=value|update|release ...]  header n read, then each step and its values after it
	///   items &lt;field&gt;                          a choice field's items, the row-level security and authorization definitions
	///   rls &lt;record&gt; &lt;on|off&gt; &lt;auth&gt; ...          switches authorizations of the file on or off for the record
	///   key &lt;record&gt; &lt;key&gt; &lt;on|off&gt; ...          activates or deactivates a key, and fetches the first record by it
	/// </summary>
	public static class DataFileCommand
	{
		/// <summary>
		/// Transaction group for every file handle opened here and for the transaction Connection
		/// reports, so a transaction started in Transaction covers the file Run opened.
		/// </summary>
		private const int Group = 1;

		/// <summary>
		/// The smallest IDataConnection the transaction classes need: it only reports the shared
		/// group.
		/// </summary>
		private class Connection : IDataConnection
		{
			public int TransactionGroup { get { return Group; } }
		}

		public static int Run(string[] args)
		{
			// Arguments are engine, data folder, file name and job; anything after the fourth goes
			// to the job as its own argument list.
			if (args.Length < 4 || (args[0] != "tsio" && args[0] != "xio"))
				throw new ArgumentException("datafile <tsio|xio> <dataFolder> <file> <dict|read|filter|transaction|lock|header|items|rls|key> [arguments...]");
			bool xio = args[0] == "xio";
			DataFolder folder = new DataFolder(args[1], CursorMode.Shared, "", "");
			string[] rest = args.Skip(4).ToArray();
			// dict only needs the dictionary, so it returns before any data file is opened.
			if (args[3] == "dict")
				return Dictionary(folder, xio, args[2]);
			// Both wrappers open in shared cursor mode in group 1; Open below repeats this step
			// for Lock's second handle.
			IVirtualDataFile file = xio ? (IVirtualDataFile)new XioDataFile(folder) : new TsioDataFile(folder);
			if (xio)
				((XioDataFile)file).Open(args[2], Group, CursorMode.Shared, true);
			else
				((TsioDataFile)file).Open(args[2], Group, CursorMode.Shared, true);
			// The using block disposes the file after any job, including one that throws.
			using (file)
			{
				switch (args[3])
				{
					case "read": return Read(file, rest);
					case "filter": return Filter(file, rest);
					case "transaction": return Transaction(folder, file, rest);
					case "lock": return Lock(folder, xio, file, args[2], rest);
					case "header": return Header(folder, xio, file, rest);
					case "items": return Items(file.Dictionary, rest[0]);
					case "rls": return Rls(file, rest);
					case "key": return Key(file, rest);
					default: throw new ArgumentException("Unknown job " + args[3]);
				}
			}
		}

		private static int Dictionary(DataFolder folder, bool xio, string name)
		{
			// Opens the file's dictionary file rather than the data file, so this job works from
			// the dictionary alone.
			using (IVirtualDictionaryFile file = xio ? (IVirtualDictionaryFile)new XioDictionaryFile(folder) : new TsioDictionaryFile(folder))
			{
				file.Open(name, CursorMode.Shared);
				IVirtualDictionary dict = file.Dictionary;
				FileDef fd = dict.GetFileDef();
				Console.WriteLine("file {0} \"{1}\" app={2} type={3} version={4} headers={5} records={6} keys={7} fields={8}",
					fd.FileName, fd.FileDescription, fd.AppAbbr, fd.FileType, fd.AppVersion, fd.NumHeaders, fd.NumRecords, fd.NumAltKeys, fd.NumFields);
				for (int h = 1; h <= fd.NumHeaders; h++)
				{
					HeadDef hd = dict.GetHeadDef(h);
					// Field ranges are inclusive: a header starting at field 5 with 3 fields
					// prints "fields 5-7".
					Console.WriteLine("header {0} \"{1}\" fields {2}-{3}", h, hd.HeaderDescription, hd.StartField, hd.StartField + hd.NumFields - 1);
				}
				for (int r = 1; r <= fd.NumRecords; r++)
				{
					RecordDef rd = dict.GetRecordDef(r);
					Console.WriteLine("record {0} \"{1}\" fields {2}-{3} key \"{4}\" {5} fields", rd.RecordNum, rd.RecordDescription,
						rd.StartField, rd.StartField + rd.NumFields - 1, rd.KeyDescription, rd.NumKeyFields);
				}
				for (int k = 1; k <= fd.NumAltKeys; k++)
				{
					KeyDef kd = dict.GetKeyDef(k);
					// A key definition has five field-number slots, and only its first NumFields
					// of them are used.
					short[] fields = { kd.FieldNum1, kd.FieldNum2, kd.FieldNum3, kd.FieldNum4, kd.FieldNum5 };
					Console.WriteLine("key {0} \"{1}\" record {2}: {3}", k, kd.KeyDescription, kd.RecordNum,
						string.Join(",", fields.Take(kd.NumFields).Select(f => dict.GetFieldName(f))));
				}
				for (int f = 1; f <= fd.NumFields; f++)
				{
					FieldDef fld = dict.GetFieldDef(f);
					// Prints the field number looked up by name, the dictionary type with decimal
					// places when there are any, and then the .NET type the wrapper maps the field
					// to.
					Console.WriteLine("field {0} {1} \"{2}\" {3}({4}{5}) {6}{7}{8}", dict.GetFieldNum(fld.FieldName), fld.FieldName, fld.FieldDescription,
						fld.FieldType, fld.FieldLength, fld.NumericDecimalPlaces > 0 ? "." + fld.NumericDecimalPlaces : "", dict.GetFieldType(f).Name,
						fld.PrimaryKeyField ? " key" : "", fld.CustomField ? " custom" : "");
				}
				return 0;
			}
		}

		private static int Read(IVirtualDataFile file, string[] args)
		{
			// An argument such as H2 reads header 2 instead of a record: the current header is
			// fetched and printed as a row of names, then a row of values.
			if (args.Length > 0 && args[0].StartsWith("H"))
			{
				int num = int.Parse(args[0].Substring(1), CultureInfo.InvariantCulture);
				IVirtualHeader header = file.Data.GetHeader(num);
				HeadDef hd = file.Dictionary.GetHeadDef(num);
				header.FetchCurrent(false);
				PrintFields(file.Dictionary, hd.StartField, hd.NumFields, null);
				PrintFields(file.Dictionary, hd.StartField, hd.NumFields, header);
				return 0;
			}
			if (args.Length < 2)
				throw new ArgumentException("read <record> <key> [first|next|previous|last|eq|ge|gt|current|defaults ...]");
			IVirtualRecord record = file.Data.GetRecord(int.Parse(args[0], CultureInfo.InvariantCulture));
			int key = int.Parse(args[1], CultureInfo.InvariantCulture);
			RecordDef rd = file.Dictionary.GetRecordDef(record.RecordNum);
			PrintFields(file.Dictionary, rd.StartField, rd.NumFields, null);
			// With only record and key given, every record is listed in key order; otherwise each
			// operation runs in turn on the same record, so "first next next" walks the first
			// three records.
			if (args.Length == 2)
				return List(file, record, key);
			foreach (string op in args.Skip(2))
			{
				bool found = Fetch(record, op, key);
				Console.Write(op + ": ");
				if (found)
					PrintFields(file.Dictionary, rd.StartField, rd.NumFields, record);
				else
					Console.WriteLine("(none)");
			}
			return 0;
		}

		private static bool Fetch(IVirtualRecord record, string op, int key)
		{
			switch (op)
			{
				case "first": return record.FetchFirst(key, false);
				case "next": return record.FetchNext(key, false);
				case "previous": return record.FetchPrevious(key, false);
				case "last": return record.FetchLast(key, false);
				case "eq": return record.FetchEQ(key, false);
				case "ge": return record.FetchGE(key, false);
				case "gt": return record.FetchGT(key, false);
				case "current": return record.FetchCurrent(key, false);
				// FetchDefaults gives no found result, so false is returned and Read prints
				// "(none)" for this step.
				case "defaults": record.FetchDefaults(); return false;
				default: throw new ArgumentException("Unknown fetch " + op);
			}
		}

		/// <summary>Every record of the type in key order: from a cleared record, the next and the next.</summary>
		private static int List(IVirtualDataFile file, IVirtualRecord record, int key)
		{
			RecordDef rd = file.Dictionary.GetRecordDef(record.RecordNum);
			// Clearing the record first makes the first FetchNext return the first record by the
			// key, and the loop ends when FetchNext reports no further record.
			record.Clear();
			while (record.FetchNext(key, false))
				PrintFields(file.Dictionary, rd.StartField, rd.NumFields, record);
			return 0;
		}

		private static void PrintFields(IVirtualDictionary dict, int start, int count, IVirtualBaseRecord values)
		{
			// With values null the row holds field names, which gives each listing its header
			// line; otherwise it holds each field's formatted value.
			Console.WriteLine(string.Join("\t", Enumerable.Range(start, count).Select(f => values == null ? dict.GetFieldName(f) : Output.Format(values.GetValue(f)))));
		}

		private static int Filter(IVirtualDataFile file, string[] args)
		{
			// After record and key come groups of FIELD op value joined by a connector: 5
			// arguments give one condition ((5-2)%4 = 3), 9 give two ((9-2)%4 = 3), and any other
			// count is refused.
			if (args.Length < 5 || (args.Length - 2) % 4 != 3)
				throw new ArgumentException("filter <record> <key> FIELD op value [and|or FIELD op value ...]");
			IVirtualRecord record = file.Data.GetRecord(int.Parse(args[0], CultureInfo.InvariantCulture));
			IVirtualDictionary dict = file.Dictionary;
			// Clears filters already on the record so only this command's conditions apply.
			record.ClearFilter();
			for (int i = 2; i < args.Length; i += 4)
			{
				ValueFilter filter = new ValueFilter();
				filter._fieldNumber = dict.GetFieldNum(args[i]);
				string op = args[i + 1], value = args[i + 2];
				// Removing "not" maps notlike to the like entry; like compares with the equal
				// operator plus the like string comparison, and notlike then switches the operator
				// to not-equal.
				filter._compareOperator = Operators[op.Replace("not", "")];
				if (op.EndsWith("like"))
				{
					filter._stringCompareOperator = FilterStringCompareOperator.filterStringCompareLike;
					if (op.StartsWith("not"))
						filter._compareOperator = FilterCompareOperator.filterCompareNotEqual;
				}
				// A value written as @FIELD compares against that field's number instead of a
				// literal, which is converted to the compared field's type.
				filter._valueIsFieldNumber = value.StartsWith("@");
				filter._value = filter._valueIsFieldNumber ? dict.GetFieldNum(value.Substring(1)) : ToFieldType(dict.GetFieldType(filter._fieldNumber), value);
				// The connector after a condition is stored on that condition; any word other than
				// "or" joins with and.
				if (i + 3 < args.Length)
					filter._connector = args[i + 3] == "or" ? FilterConnector.filterConnectionOr : FilterConnector.filterConnectionAnd;
				record.AddFilter(filter);
			}
			RecordDef rd = dict.GetRecordDef(record.RecordNum);
			PrintFields(dict, rd.StartField, rd.NumFields, null);
			// The filters take effect while List fetches, so only records that pass are printed.
			return List(file, record, int.Parse(args[1], CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Maps the command's operator words to the engine's compare operators; "like" and
		/// "notlike" both rely on the like entry.
		/// </summary>
		private static readonly Dictionary<string, FilterCompareOperator> Operators = new Dictionary<string, FilterCompareOperator>
		{
			{ "=", FilterCompareOperator.filterCompareEqual }, { "<>", FilterCompareOperator.filterCompareNotEqual },
			{ ">", FilterCompareOperator.filterCompareGreaterThan }, { ">=", FilterCompareOperator.filterCompareGreaterThanOrEqual },
			{ "<", FilterCompareOperator.filterCompareLessThan }, { "<=", FilterCompareOperator.filterCompareLessThanOrEqual },
			{ "like", FilterCompareOperator.filterCompareEqual },
		};

		private static object ToFieldType(Type type, string value)
		{
			// Booleans are true only for "Y" or "true", and any other text gives false; dates and
			// numbers are parsed in the invariant culture, and every remaining type is read as a
			// double.
			if (type == typeof(bool))
				return value == "Y" || value == "true";
			if (type == typeof(DateTime))
				return DateTime.Parse(value, CultureInfo.InvariantCulture);
			if (type == typeof(string))
				return value;
			return double.Parse(value, CultureInfo.InvariantCulture);
		}

		private static int Transaction(DataFolder folder, IVirtualDataFile file, string[] args)
		{
			if (args.Length < 4)
				throw new ArgumentException("transaction <tsio|xio|noop|empty> <commit|rollback> <record> <position>");
			IDataConnection connection = new Connection();
			IVirtualRecord record = file.Data.GetRecord(int.Parse(args[2], CultureInfo.InvariantCulture));
			IDataTransaction transaction;
			// The transaction is created before the delete, so the delete falls inside it, and its
			// Mode is printed before and after the end.
			switch (args[0])
			{
				case "tsio": transaction = new TsioTransaction(connection); break;
				case "xio": transaction = new XioTransaction(folder, connection); break;
				case "noop": transaction = new NoOpTransaction(connection); break;
				case "empty": transaction = new EmptyTransaction(connection); break;
				default: throw new ArgumentException("Unknown transaction " + args[0]);
			}
			Console.WriteLine("started: " + transaction.Mode);
			record.Clear();
			int position = int.Parse(args[3], CultureInfo.InvariantCulture);
			// Key 0 is walked from a cleared record: position 3 takes three FetchNext calls and
			// deletes the third record, while a file with fewer records leaves position above 0
			// and only prints the message.
			while (position > 0 && record.FetchNext(0, false))
				position--;
			if (position == 0)
				record.Delete();
			else
				Console.WriteLine("delete: no record at position " + args[3]);
			if (args[1] == "commit")
				transaction.Commit();
			else
				transaction.Rollback();
			Console.WriteLine(args[1] + ": " + transaction.Mode);
			// After commit or rollback the file is listed again by key 0, printing the record's
			// first NumKeyFields fields, so the deleted record's absence or return shows.
			RecordDef rd = file.Dictionary.GetRecordDef(record.RecordNum);
			PrintFields(file.Dictionary, rd.StartField, rd.NumKeyFields, null);
			record.Clear();
			while (record.FetchNext(0, false))
				PrintFields(file.Dictionary, rd.StartField, rd.NumKeyFields, record);
			return 0;
		}

		/// <summary>
		/// Opens the same way Run does; Lock uses this for its second, independent handle on the
		/// file.
		/// </summary>
		private static IVirtualDataFile Open(DataFolder folder, bool xio, string name)
		{
			IVirtualDataFile file = xio ? (IVirtualDataFile)new XioDataFile(folder) : new TsioDataFile(folder);
			if (xio)
				((XioDataFile)file).Open(name, Group, CursorMode.Shared, true);
			else
				((TsioDataFile)file).Open(name, Group, CursorMode.Shared, true);
			return file;
		}

		/// <summary>A second handle on the file: the first fetches the record with a lock, the second fetches it with a lock
		/// and locks it, the first unlocks (and frees the notes and links it read), the second locks it.</summary>
		private static int Lock(DataFolder folder, bool xio, IVirtualDataFile file, string name, string[] args)
		{
			if (args.Length < 3)
				throw new ArgumentException("lock <record> <key> <position>");
			int num = int.Parse(args[0], CultureInfo.InvariantCulture), key = int.Parse(args[1], CultureInfo.InvariantCulture);
			int position = int.Parse(args[2], CultureInfo.InvariantCulture);
			// The second handle is disposed at the end of the block, which also drops any lock it
			// still holds.
			using (IVirtualDataFile other = Open(folder, xio, name))
			{
				IVirtualRecord first = file.Data.GetRecord(num), second = other.Data.GetRecord(num);
				// Each step goes through Try, so a refused fetch or lock prints the exception
				// instead of stopping the sequence.
				Console.WriteLine("1 fetch: " + Try(first, () => Position(first, key, position, true)));
				Console.WriteLine("2 fetch: " + Try(second, () => Position(second, key, position, true)));
				Console.WriteLine("2 lock: " + Try(second, () => Position(second, key, position, false) && second.LockRecord()));
				Console.WriteLine("1 unlock: " + Try(first, () => first.UnlockAllRecords()));
				// Frees the notes and links the first handle read while fetching.
				first.FreeNotes();
				first.FreeLinks();
				Console.WriteLine("2 lock: " + Try(second, () => second.LockRecord()));
			}
			return 0;
		}

		private static bool Position(IVirtualRecord record, int key, int position, bool doLock)
		{
			record.Clear();
			// Moves to the record at a 1-based position in key order; only the last fetch asks for
			// the lock, so the records passed on the way stay unlocked.
			for (int i = 1; i < position; i++)
				record.FetchNext(key, false);
			return record.FetchNext(key, doLock);
		}

		/// <summary>The record's first field after the call, or the error it ended in.</summary>
		private static string Try(IVirtualRecord record, Func<bool> call)
		{
			try
			{
				// Shows the record's first field on success and "(none)" when the call returns
				// false; only TSMarshalDataException is caught, and any other error still ends the
				// command.
				return call() ? Output.Format(record.GetValue(record.Dictionary.GetRecordDef(record.RecordNum).StartField)) : "(none)";
			}
			catch (TSMarshalDataException e)
			{
				return e.GetType().Name + ": " + e.Message;
			}
		}

		private static int Header(DataFolder folder, bool xio, IVirtualDataFile file, string[] args)
		{
			int num = int.Parse(args[0], CultureInfo.InvariantCulture);
			IVirtualHeader header = file.Data.GetHeader(num);
			HeadDef hd = file.Dictionary.GetHeadDef(num);
			PrintFields(file.Dictionary, hd.StartField, hd.NumFields, null);
			header.FetchCurrent(false);
			// A "read" step always runs first to print the values as fetched; each later step is
			// followed by a new values row.
			foreach (string step in new[] { "read" }.Concat(args.Skip(1)))
			{
				if (step == "update")
					header.Update();
				else if (step == "release")
					header.ReleaseCurrent();
				else if (step != "read")
					Put(folder, xio, file, num, step.Split('=')[0], step.Substring(step.IndexOf('=') + 1));
				Console.Write(step + ": ");
				PrintFields(file.Dictionary, hd.StartField, hd.NumFields, header);
			}
			return 0;
		}

		/// <summary>Puts a value in a field of the header or record read last, through the engine (the wrapper has no call for it).</summary>
		private static unsafe void Put(DataFolder folder, bool xio, IVirtualDataFile file, int rec, string field, string text)
		{
			int num = file.Dictionary.GetFieldNum(field);
			Type type = file.Dictionary.GetFieldType(num);
			// The value is built in a native value struct on the stack, and only the bytes at the
			// offset for the field's type are written.
			x_value_def value;
			byte* p = (byte*)&value;
			if (type == typeof(string))
				Marshal.Copy(Encoding.Default.GetBytes(text + "\0"), 0, (IntPtr)p, Math.Min(text.Length + 1, 82));
			else if (type == typeof(bool))
				*(short*)(p + 94) = (short)(text == "Y" || text == "true" ? 1 : 0);
			else if (type == typeof(DateTime))
			{
				DateTime d = DateTime.Parse(text, CultureInfo.InvariantCulture);
				// A date goes in as month, day, year, hour, minute, second and hundredths: 250
				// milliseconds give 25.
				int[] parts = { d.Month, d.Day, d.Year, d.Hour, d.Minute, d.Second, d.Millisecond / 10 };
				for (int i = 0; i < parts.Length; i++)
					*(short*)(p + 96 + 2 * i) = (short)parts[i];
			}
			else
				*(double*)(p + 86) = Math.Round(double.Parse(text, CultureInfo.InvariantCulture) * Math.Pow(10, file.Dictionary.GetFieldDef(num).NumericDecimalPlaces));
			// Writes the field of the given header or record number with the engine matching the
			// wrapper, and CheckStatus turns a failing status into an error naming PutField and
			// the field.
			NativeMethods.CheckStatus(xio ? NativeMethods.exi_put_field(folder.Handle.ToPointer(), (short)file.FileNum, (short)rec, (short)num, &value)
				: NativeMethods.tsio_put_field((short)file.FileNum, (short)rec, (short)num, &value), 0, false, "PutField", field);
		}

		private static int Items(IVirtualDictionary dict, string field)
		{
			int num = dict.GetFieldNum(field);
			// Choice items are numbered from 1 up to the field's NumItems.
			for (int i = 1; i <= dict.GetFieldDef(num).NumItems; i++)
				Console.WriteLine("item {0} {1} \"{2}\"", i, dict.GetItemAlpha(num, i).ItemAbbr, dict.GetItemAlpha(num, i).ItemDesc);
			FileDef fd = dict.GetFileDef();
			for (int i = 1; i <= fd.NumSecureDefs; i++)
			{
				SecureDef sd = dict.GetSecureDef(i);
				// An indirect security definition also prints the file abbreviation and number it
				// refers to; otherwise "none".
				Console.WriteLine("secure {0} \"{1}\" record {2} id {3} description {4} enabled {5}.{6} indirect {7}", i, sd.SecureDescription, sd.RecordNum,
					sd.SecureIDFieldNum, sd.DescFieldNum, sd.EnabledHeaderNum, sd.EnabledFieldNum, sd.Indirect ? sd.IndirectSecureFileAbbr + " " + sd.IndirectSecureNum : "none");
			}
			for (int i = 1; i <= fd.NumAuthDefs; i++)
			{
				AuthDef ad = dict.GetAuthDef(i);
				short[] fields = { ad.FieldNum1, ad.FieldNum2, ad.FieldNum3, ad.FieldNum4, ad.FieldNum5 };
				Console.WriteLine("auth {0} \"{1}\" record {2} type {3} by {4} {5} fields {6} multiple {7} all {8}", i, ad.AuthDescription, ad.RecordNum,
					ad.AuthType, ad.SecFileAbbr, ad.SecNum, string.Join(",", fields.Take(ad.NumFields)), ad.MultipleAuthRows, ad.PassAuthAllRows);
			}
			return 0;
		}

		private static int Rls(IVirtualDataFile file, string[] args)
		{
			IVirtualRecord record = file.Data.GetRecord(int.Parse(args[0], CultureInfo.InvariantCulture));
			// Arguments after the record come in pairs of on|off and an authorization number; a
			// trailing argument without its pair is ignored.
			for (int i = 1; i + 1 < args.Length; i += 2)
			{
				// The list holds the file's number and then the authorization number.
				ArrayList list = new ArrayList { file.FileNum, int.Parse(args[i + 1], CultureInfo.InvariantCulture) };
				if (args[i] == "on")
					record.EnableRLS(list);
				else
					record.DisableRLS(list);
				Console.WriteLine("{0}: authorization {1}", args[i], args[i + 1]);
			}
			return 0;
		}

		private static int Key(IVirtualDataFile file, string[] args)
		{
			IVirtualRecord record = file.Data.GetRecord(int.Parse(args[0], CultureInfo.InvariantCulture));
			int key = int.Parse(args[1], CultureInfo.InvariantCulture);
			foreach (string step in args.Skip(2))
			{
				// Each step turns the key on or off and then fetches the first record by it, so
				// the output shows whether that key still reads records.
				file.ActivateKey(key, step == "on");
				Console.WriteLine(step + ": " + Try(record, () => Position(record, key, 1, false)));
			}
			return 0;
		}
	}
}
