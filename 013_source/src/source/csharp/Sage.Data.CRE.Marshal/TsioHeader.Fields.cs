/*
 * Reads a field of header m_recNum using the file's global number, and caches each field's
 * definition in m_fields by field number, so only the first request for a field makes the native
 * call.
 */
namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Field values and definitions of the header read last.
	/// </summary>
	public sealed partial class TsioHeader
	{
		public override unsafe void GetRawField(int fieldNumber, x_value_def* valueDef)
		{
			short type;
			HandleError(NativeMethods.tsio_get_field((short)m_fileNum, (short)m_recNum, (short)fieldNumber, valueDef, &type), "GetRawField");
		}

		protected override unsafe SimpleFieldDefinition GetFieldDefinition(int fieldNum)
		{
			SimpleFieldDefinition def = (SimpleFieldDefinition)m_fields[fieldNum];
			if (def == null)
			{
				xio_fld_def fd;
				HandleError(NativeMethods.tsio_get_fld_def((short)m_fileNum, (short)fieldNum, &fd, (short)sizeof(xio_fld_def)), "GetFieldDefinition");
				m_fields[fieldNum] = def = new SimpleFieldDefinition(&fd);
			}
			return def;
		}
	}
}
