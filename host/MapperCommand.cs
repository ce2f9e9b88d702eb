/*
 * Run brackets the field writes between the mapper's BeginLoadData and EndLoadData and checks each
 * name against GetFields. SetField then tries the typed readings that Candidates yields for the
 * text until the mapper accepts one. The entity stub only holds its fields and counts load calls.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using Sage.CRE300.Accounting.DAL;
using Sage.CRE300.Accounting.Domain;
using Sage.Data.CRE;

namespace BackEndHost
{
	/// <summary>
	/// The record DAO's part: mapper FIELD=value ... fills a vendor miscellaneous-compliance entity through
	/// VendorMiscFlatDataMapper and prints every field back. A value is boxed as the first of null (DBNull),
	/// bool, date, number, text that the field takes, as the DAO boxes it by the dictionary's field type.
	/// </summary>
	public static class MapperCommand
	{
		public static int Run(string[] args)
		{
			VendorMiscFlatDataMapper mapper = new VendorMiscFlatDataMapper();
			VendorMiscFlat entity = new VendorMiscFlat();
			mapper.BeginLoadData(entity);
			foreach (string pair in args)
			{
				int equals = pair.IndexOf('=');
				// equals is -1 when there is no = and 0 when the name is empty; both are rejected,
				// as is any name GetFields does not list.
				if (equals <= 0 || !mapper.GetFields().Contains(pair.Substring(0, equals)))
					throw new ArgumentException("Not a FIELD=value pair of " + string.Join(",", mapper.GetFields()) + ": " + pair);
				// Only the first = splits the pair, so VMDescription=a=b stores the text a=b.
				SetField(mapper, entity, pair.Substring(0, equals), pair.Substring(equals + 1));
			}
			mapper.EndLoadData(entity);
			foreach (string field in mapper.GetFields())
				Console.WriteLine(field + "=" + Output.Format(mapper.GetField(entity, field)));
			Console.WriteLine("key fields=" + string.Join(",", mapper.GetKeyFields(54)));
			Console.WriteLine("loads=" + entity.Loads);
			return 0;
		}

		private static void SetField(IDataMapper mapper, object entity, string field, string text)
		{
			// Candidates is lazy, so parsing stops at the first value the mapper accepts. Only
			// InvalidCastException moves on to the next reading; any other exception escapes.
			foreach (object value in Candidates(text))
			{
				try
				{
					mapper.SetField(entity, field, value);
					return;
				}
				catch (InvalidCastException)
				{
				}
			}
			throw new ArgumentException(field + " takes no value " + text);
		}

		private static IEnumerable Candidates(string text)
		{
			// No test has an else, so null yields DBNull and then still the text null, and true
			// yields the bool and then the text true.
			if (text == "null")
				yield return DBNull.Value;
			bool flag;
			if (bool.TryParse(text, out flag))
				yield return flag;
			DateTime date;
			if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				yield return date;
			double number;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				yield return number;
			yield return text;
		}

		/// <summary>The domain entity the DAO hands the mapper.</summary>
		private class VendorMiscFlat : IVendorMiscFlat, INotifyLoadData
		{
			/// <summary>
			/// Counts calls of this entity's BeginLoadData; the count is printed as loads= at the
			/// end of Run.
			/// </summary>
			public int Loads;
			public double VMId { get; set; }
			public string VMVendor { get; set; }
			public bool VMRequired { get; set; }
			public bool VMReceived { get; set; }
			public string VMReceivedBy { get; set; }
			public bool VMOverride { get; set; }
			public bool VMRequiredOnJob { get; set; }
			public bool VMRequiredForFinalCompliance { get; set; }
			public string VMCertificateNumber { get; set; }
			public string VMDescription { get; set; }
			public string VMComplianceType { get; set; }
			public string VMJurisdiction { get; set; }
			public DateTime? VMEffectiveDate { get; set; }
			public DateTime? VMDateReceived { get; set; }
			public DateTime? VMDateExpired { get; set; }
			public string OperatorStamp { get; set; }
			public DateTime DateTimeStamp { get; set; }
			public ArrayList Links { get; set; }
			public string Notes { get; set; }
			public void BeginLoadData() { Loads++; }
			public void EndLoadData() { }
		}
	}
}
