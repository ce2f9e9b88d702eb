using System.Collections;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Field values and definitions of the record read last, and row-level security.
	/// </summary>
	public sealed partial class XioRecord
	{
		public override unsafe void GetRawField(int fieldNumber, x_value_def* valueDef)
		{
			short type;
			HandleError(NativeMethods.exi_get_field(DataFolder, (short)m_fileNum, (short)m_recNum, (short)fieldNumber, valueDef, &type), true, "GetRawField");
		}

		protected override unsafe SimpleFieldDefinition GetFieldDefinition(int fieldNum)
		{
			SimpleFieldDefinition def = (SimpleFieldDefinition)m_fields[fieldNum];
			if (def == null)
			{
				xio_fld_def fd;
				// Always passes false for the standard lookup, whatever the record's dictionary
				// was opened with.
				HandleError(NativeMethods.tsio_em_get_field(DataFolder, (short)m_fileNum, (short)fieldNum, &fd, false), true, "GetFieldDefinition");
				m_fields[fieldNum] = def = new SimpleFieldDefinition(&fd);
			}
			return def;
		}

		/// <summary>
		/// The list holds pairs: a file number and the number of an authorization definition of that
		/// file; each is switched on (its number) or off (its complement) as an option of its file.
		/// </summary>
		private unsafe void SetRLS(ArrayList listOfFileAndAuthNumbers, int on)
		{
			// Items are taken in pairs, so an odd last item has no partner and is skipped.
			for (int i = 0; i + 1 < listOfFileAndAuthNumbers.Count; i += 2)
			{
				int auth = System.Convert.ToInt32(listOfFileAndAuthNumbers[i + 1]);
				// Off passes the bitwise complement of the number, so 3 becomes -4. The file
				// number must fit in a short, or Convert.ToInt16 throws.
				int status = NativeMethods.exi_set_option(DataFolder, System.Convert.ToInt16(listOfFileAndAuthNumbers[i]), on != 0 ? auth : ~auth);
				HandleError(status, true, on != 0 ? "EnableRLS" : "DisableRLS");
			}
		}
	}
}
