/*
 * Answers dictionary questions for one file number and caches the answers. Subclasses supply the
 * raw lookups through the abstract On... and GetXio... members. IsValidFieldName and GetFieldNum
 * call their hook only the first time a name is seen, then answer from a name-keyed map. The
 * constructor creates every cache before any lookup can run. Field name and type come from the
 * FieldDef returned by GetFieldDef.
 */
namespace Sage.Data.CRE.Transactional
{
    using Sage.Data.CRE;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    public abstract partial class CachedDictionary : IVirtualDictionary
    {
        /// <summary>
        /// Each map starts empty in InitializeCaches. The int-keyed maps hold definitions by number
        /// and the string-keyed ones hold results by name.
        /// </summary>
        private Dictionary<int, HeadDef> m_pHeadDefs;
        private Dictionary<int, RecordDef> m_pRecordDefs;
        private Dictionary<int, KeyDef> m_pKeyDefs;
        private Dictionary<int, FieldDef> m_pFieldDefs;
        private Dictionary<string, ItemAlpha> m_pItemAlphas;
        private Dictionary<int, SecureDef> m_pSecureDefs;
        private Dictionary<int, AuthDef> m_pAuthDefs;
        private Dictionary<string, bool> m_pValidFieldCache;
        private Dictionary<string, int> m_pFieldNums;

        /// <summary>
        /// Derived classes pass this file number to their native calls, as TsioDictionary does
        /// after a cast to short.
        /// </summary>
        protected int m_fileNum;

        public CachedDictionary(int fileNum)
        {
            m_fileNum = fileNum;
            InitializeCaches();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsValidFieldName(string name)
        {
            // Negative results are cached too, so a false answer is never asked again. Keys use
            // the default case-sensitive comparer, so "Name" and "NAME" each call the hook once. A
            // null name makes Dictionary throw ArgumentNullException.
            if (!m_pValidFieldCache.ContainsKey(name))
            {
                m_pValidFieldCache[name] = OnIsValidFieldName(name);
            }
            return m_pValidFieldCache[name];
        }

        /// <summary>
        /// Each hook is handed a caller-owned buffer and returns a pointer to the filled
        /// definition. The TsioDictionary overrides return that same buffer.
        /// </summary>
        protected abstract unsafe xio_file_def* GetXioFileDef(xio_file_def* p0);
        protected abstract unsafe xio_head_def* GetXioHeadDef(xio_head_def* p0, int num);
        protected abstract unsafe xio_rec_def* GetXioRecordDef(xio_rec_def* p0, int num);
        protected abstract unsafe xio_key_def* GetXioKeyDef(xio_key_def* p0, int num);
        protected abstract unsafe xio_fld_def* GetXioFieldDef(xio_fld_def* p0, int num);
        protected abstract ItemAlpha OnGetItemAlpha(int fieldNum, int num);
        protected abstract unsafe xio_rls_secure_def* GetXioSecureDef(xio_rls_secure_def* p0, int num);
        protected abstract unsafe xio_rls_auth_def* GetXioAuthDef(xio_rls_auth_def* p0, int num);

        [return: MarshalAs(UnmanagedType.U1)]
        protected abstract bool OnIsValidFieldName(string name);

        public virtual int GetFieldNum(string name)
        {
            // This is the same memoising pattern as IsValidFieldName: the hook result for a name
            // is stored once, whatever number it is.
            if (!m_pFieldNums.ContainsKey(name))
            {
                m_pFieldNums[name] = OnGetFieldNum(name);
            }
            return m_pFieldNums[name];
        }

        protected abstract int OnGetFieldNum(string name);

        public virtual string GetFieldName(int num)
        {
            // Both the name and the type are read from the FieldDef for this number, so they
            // always describe the same definition.
            FieldDef fieldDef = GetFieldDef(num);
            return fieldDef.FieldName;
        }

        public virtual Type GetFieldType(int num)
        {
            FieldDef fieldDef = GetFieldDef(num);
            return fieldDef.DataType;
        }

        /// <summary>
        /// The constructor runs this right after storing the file number, so the maps exist before
        /// any public lookup.
        /// </summary>
        private void InitializeCaches()
        {
            m_pHeadDefs = new Dictionary<int, HeadDef>();
            m_pRecordDefs = new Dictionary<int, RecordDef>();
            m_pKeyDefs = new Dictionary<int, KeyDef>();
            m_pFieldDefs = new Dictionary<int, FieldDef>();
            m_pItemAlphas = new Dictionary<string, ItemAlpha>();
            m_pSecureDefs = new Dictionary<int, SecureDef>();
            m_pAuthDefs = new Dictionary<int, AuthDef>();
            m_pValidFieldCache = new Dictionary<string, bool>();
            m_pFieldNums = new Dictionary<string, int>();
        }
    }
}
