/*
 * Each getter looks in its cache first. On a miss it has the engine fill a native definition in a
 * stack buffer, converts that into a managed struct and stores it, so each definition is read from
 * the engine once per dictionary. Later engine changes to a cached definition are not seen.
 */
using System.Collections.Generic;

namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The definitions, each fetched once from the engine and kept.
	/// </summary>
	public abstract partial class CachedDictionary
	{
		private FileDef m_fileDef;
		/// <summary>
		/// FileDef is a struct and cannot be null, so this flag marks whether m_fileDef has been
		/// filled.
		/// </summary>
		private bool m_haveFileDef;

		public unsafe FileDef GetFileDef()
		{
			if (!m_haveFileDef)
			{
				xio_file_def def;
				// The conversion must finish inside this block, since def lives on the stack only
				// until the method returns.
				NativeMethods.ConvertFileDef(GetXioFileDef(&def), ref m_fileDef);
				m_haveFileDef = true;
			}
			return m_fileDef;
		}

		public unsafe HeadDef GetHeadDef(int num)
		{
			HeadDef hd;
			if (!m_pHeadDefs.TryGetValue(num, out hd))
			{
				xio_head_def def;
				NativeMethods.ConvertHeadDef(GetXioHeadDef(&def, num), ref hd);
				m_pHeadDefs[num] = hd;
			}
			return hd;
		}

		public unsafe RecordDef GetRecordDef(int num)
		{
			RecordDef rd;
			if (!m_pRecordDefs.TryGetValue(num, out rd))
			{
				xio_rec_def def;
				NativeMethods.ConvertRecordDef(GetXioRecordDef(&def, num), ref rd);
				m_pRecordDefs[num] = rd;
			}
			return rd;
		}

		public unsafe KeyDef GetKeyDef(int num)
		{
			KeyDef kd;
			if (!m_pKeyDefs.TryGetValue(num, out kd))
			{
				xio_key_def def;
				NativeMethods.ConvertKeyDef(GetXioKeyDef(&def, num), ref kd);
				m_pKeyDefs[num] = kd;
			}
			return kd;
		}

		public unsafe FieldDef GetFieldDef(int num)
		{
			FieldDef fd;
			if (!m_pFieldDefs.TryGetValue(num, out fd))
			{
				xio_fld_def def;
				NativeMethods.ConvertFieldDef(GetXioFieldDef(&def, num), ref fd);
				m_pFieldDefs[num] = fd;
			}
			return fd;
		}

		public ItemAlpha GetItemAlpha(int fieldNum, int num)
		{
			ItemAlpha item;
			// Item alphas come from OnGetItemAlpha rather than a native buffer and are keyed by
			// both numbers joined with a dot: field 12, item 3 gives "12.3".
			string key = fieldNum + "." + num;
			if (!m_pItemAlphas.TryGetValue(key, out item))
			{
				item = OnGetItemAlpha(fieldNum, num);
				m_pItemAlphas[key] = item;
			}
			return item;
		}

		public unsafe SecureDef GetSecureDef(int num)
		{
			SecureDef sd;
			if (!m_pSecureDefs.TryGetValue(num, out sd))
			{
				xio_rls_secure_def def;
				NativeMethods.ConvertSecureDef(GetXioSecureDef(&def, num), ref sd);
				m_pSecureDefs[num] = sd;
			}
			return sd;
		}

		public unsafe AuthDef GetAuthDef(int num)
		{
			AuthDef ad;
			if (!m_pAuthDefs.TryGetValue(num, out ad))
			{
				xio_rls_auth_def def;
				NativeMethods.ConvertAuthDef(GetXioAuthDef(&def, num), ref ad);
				m_pAuthDefs[num] = ad;
			}
			return ad;
		}
	}
}
