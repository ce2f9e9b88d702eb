/*
 * Reads fields of header m_recNum through the data folder and caches field definitions in
 * m_fields. Both report their native status through HandleError, which adds the header's
 * description and file definition.
 */
using System.Runtime.InteropServices;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// Field values and definitions of the header read last, and its status check.
	/// </summary>
	public sealed partial class XioHeader
	{
		[return: MarshalAs(UnmanagedType.U1)]
		private bool HandleError(int status, string operation)
		{
			// m_fd reaches the check through a local, so any reassignment made through ref changes
			// only the local.
			FileDef fd = m_fd;
			return NativeMethods.CheckFileStatus(status, 0, false, operation, GetHeaderDescription(), ref fd);
		}

		public override unsafe void GetRawField(int fieldNumber, x_value_def* valueDef)
		{
			short type;
			HandleError(NativeMethods.exi_get_field(DataFolder, (short)m_fileNum, (short)m_recNum, (short)fieldNumber, valueDef, &type), "GetRawField");
		}

		protected override unsafe SimpleFieldDefinition GetFieldDefinition(int fieldNum)
		{
			SimpleFieldDefinition def = (SimpleFieldDefinition)m_fields[fieldNum];
			if (def == null)
			{
				xio_fld_def fd;
				// False is passed as the lookup flag here, whatever flag the file's dictionary was
				// built with.
				HandleError(NativeMethods.tsio_em_get_field(DataFolder, (short)m_fileNum, (short)fieldNum, &fd, false), "GetFieldDefinition");
				m_fields[fieldNum] = def = new SimpleFieldDefinition(&fd);
			}
			return def;
		}
	}
}
