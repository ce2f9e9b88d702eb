using System;
using System.Globalization;
using System.Threading;
using Sage.Diagnostics;
using System.Runtime.InteropServices;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.DMItemLists;
using Sage.MINOVIO.DMItems;
using Sage.MINOVIO.DMIndex;
using Sage.MINOVIO.DMQuery;

namespace Sage.MINOVIO.DMBusiness
{
    /// <summary>
    /// Provides methods for interfacing with the Cypress VaultDrive API.
    /// </summary>
    public class CypressDvaAdapterDocuments : CypressDvaAdapterBase
    {
        /// <summary>
        /// This is the upper bound for the recursion depth that callers can request when time
        /// splitting a query.
        /// </summary>
        private const int MAX_DIVIDE_DEPTH = 32;
        /// <summary>
        /// This is the COM ErrorCode that GetMetaData treats as "no meta-data".
        /// </summary>
        private const int ERR_NO_META_DATA = -520082393;
        /// <summary>
        /// This is the COM ErrorCode that triggers the retry and the time splitting in the query
        /// methods.
        /// </summary>
        private const int ERR_TOO_MANY_DOCS = -520083185;
        private int _docDivideDepth = 0;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CypressDvaAdapterDocuments()
        {
            
        }

        /// <summary>
        /// Constructor which accepts a reference to a CypressDVA object, the machine name on
        /// which the object is registered, and the DocuVault name.
        /// </summary>
        /// <param name="dva">A live reference to an instance of a Cypress.DVAClass.</param>
        /// <param name="machineName">The name of the machine on which the DocuVault resides.</param>
        /// <param name="dvName">The name of the DocuVault.</param>
        public CypressDvaAdapterDocuments(Cypress.DVA.CypressDVAClass dva, string machineName, string dvName)
        {
            Dva = dva;
            MachineName = machineName;
            DVName = dvName;
        }

        /// <summary>
        /// Returns all document object ids (document and batches) which match the seach criteria passed in.
        /// </summary>
        /// <param name="dmQueryXml">A query expression which is defined in XML (see <see cref="Sage.MINOVIO.DMQuery.Query.PopulateByXmlString"/>) .
        /// It is important to note that a document management query expression must be transformed into a Cypress
        /// expression (which is what the Cypress API requires) before it is executed.</param>
        /// <param name="docTypeToSearch">Defines whether to search documents or batches.</param>
        /// <param name="idxList">A list of defined indexes which must exist in order for a search to
        /// execute properly.  The indexes defined here are used to reference the IDX_* indexes in the query expression.</param>
        /// <param name="depth">A parameter to "keep" searching down the rest of the queried timeframe to avoid the 50,000 hit max.  This parameter makes it easier for
        /// the recursion to keep track of the recursion depth.</param>
        /// <returns>Returns a collection of CyDocument objects whose docIds were part of the search results.</returns> 
        public virtual DMQueryResultsCollection DoQuery(string dmQueryXml, CypressDocType docTypeToSearch,
            IndexList idxList, int depth)
        {
            ArgumentValidator.ValidateNonEmptyString(dmQueryXml, "dmQueryXml", "CypressDvaAdapterDocuments::DoQuery");
            DMQueryResultsCollection resTmp;
            var tmp = new CypressDvaAdapterResources();
                        
            try
            {
                switch (docTypeToSearch)
                {
                    case CypressDocType.Document:
                        resTmp = DoQueryOnDocuments(dmQueryXml, idxList, depth);
                        break;
                    case CypressDocType.Batch:
                        resTmp = DoQueryOnBatches(dmQueryXml, idxList);
                        break;
                    // Any type other than Document or Batch searches both. The batch hits are
                    // merged into the document results. Only the document search uses depth.
                    default:
                        resTmp = DoQueryOnDocuments(dmQueryXml, idxList, depth);
                        var batches = DoQueryOnBatches(dmQueryXml, idxList);
                        resTmp.Merge(batches);
                        break;
                }
            }
            finally { if (tmp != null) tmp.Disconnect(); }
            return resTmp;
        }


        public virtual DMQueryResultsCollection DoQuery(string dmQueryXml, CypressDocType docTypeToSearch,
            IndexList idxList)
        {
            // Depth 0 turns off time splitting for document searches.
            return DoQuery(dmQueryXml, docTypeToSearch, idxList, 0);
        }


        /// <summary>
        /// Performs a search using Cypress Direct expressions.  (See <see cref="DoQuery(string,CypressDocType,IndexList)"/> for more
        /// details.)
        /// </summary>
        /// <param name="cypQueryExpr">A cypress expression given as a string.</param>
        /// <param name="depth">Used to keep track of the recursion depth.  For internal use only.</param>
        /// <returns></returns>
        public virtual DMQueryResultsCollection DoQueryDV(string cypQueryExpr, int depth)
        {
            ArgumentValidator.ValidateNonEmptyString(cypQueryExpr, "cypQueryExpr", "CypressDvaAdapterDocuments::DoQueryDV");
            return DoQueryDirect(cypQueryExpr, depth);
        }


        public virtual DMQueryResultsCollection DoQueryDV(string cypQueryExpr)
        {
            // Depth 0 turns off time splitting. Pass a depth of 1 or more to allow splitting on
            // large result sets.
            return DoQueryDV(cypQueryExpr, 0);
        }



        /// <summary>
        /// Returns a list of all the batches in the DocuVault defined by the dvName class member.
        /// </summary>
        /// <returns>Returns a CypressDocsListCollection whose docsList contains CyDocument objects with only batch
        /// object ids set.</returns>
        public DMQueryResultsCollection GetBatchList()
        {
            object oUnsubObjs = null;
            object oNames = null;
            Dva.GetBatchListEx(DVName, out oNames, out oUnsubObjs);
            return CypressAdapterHelper.GetDMQueryResultsForObjects(oUnsubObjs,
                oNames, CypressDocType.Batch);
        }
        
        /// <summary>
        /// Returns a list of all batches which have a specified query name.
        /// </summary>
        /// <param name="qName">The cypress query name to match.</param>
        /// <returns>Returns a CypressDocsListCollection of batches which match the <i>qName</i> parameter passed in.</returns>
        public DMQueryResultsCollection GetBatchList(string qName)
        {
            object oUnsubObjs = null;
            object oNames = null;
            Dva.GetBatchListEx(DVName, out oNames, out oUnsubObjs);
            DMQueryResultsCollection batchesCyList = CypressAdapterHelper.GetDMQueryResultsForObjects(oUnsubObjs, oNames, CypressDocType.Batch);
            var batchesDmList = new DMQueryResultsCollection();

            foreach (var id in batchesCyList)
            {
                // Names are matched with ==, which is an exact, case-sensitive comparison. A null
                // qName matches only batches whose ParentName is null.
                if (id.ParentName == qName)
                    batchesDmList.Add(id);
            }

            return batchesDmList;

        }

        /// <summary>
        /// Sends a cypress operation to capture a file to the current DocuVault under the
        /// specificed role name and retention time.
        /// </summary>
        /// <param name="fileName">[required] The absolute path of the file on the current machine
        /// (not the machine that's to hold the DocuVault).</param>
        /// <param name="creator">[required] The creator of the file, typically set to the user name
        /// of the security model setup in admin.</param>
        /// <param name="roleName">[required] The name of the role in the DocuVault to associate
        /// the file with.</param>
        /// <param name="retention">[required] Number of seconds until the file is deleted.</param>
        /// <see cref="Cypress.DVA.CypressDVAClass.CaptureFileToDocuVault"/>
        /// <param name="nConvert">[required] Whether or not to convert previous versions.</param>
        /// <returns>The docuvault id of the captured document.</returns>
        public virtual int CaptureFileToDV(string fileName, string creator, string roleName,
            int retention, int nConvert)
        {
            object oDocId;
            Dva.CaptureFileToDocuVault(out oDocId, fileName, creator, roleName, retention, nConvert);
            // Convert.ToInt32 throws when the returned id is not convertible to an int or is out
            // of range.
            return Convert.ToInt32(oDocId);
        }

        /// <summary>
        /// Sets the indexes for a specific object.
        /// </summary>
        /// <param name="cypDocId">The cypress document id of the document for which associated indexes
        /// need to be set.  Attention, this parameter actually refers to any kind of object (document
        /// or batch).</param>
        /// <param name="idxs">A list of indexes to set for the object.  The indexes that already exist
        /// will have their values changed to the values specified.  Those that are new are added.</param>
        public virtual void SetIndexes(CypressDocId cypDocId, DMIndexesCollection idxs)
        {
            //also used to set batch indexes because the cypDocId encapsulates the object type
            ArgumentValidator.ValidateNonNullReference(cypDocId, "cypDocId", "CypressDvaAdapterDocuments.SetIndexes");
            // The DM index collection is converted into the parallel name and value arrays that
            // the COM calls expect.
            var tmp = CypressAdapterHelper.GetIndexObjectsForDMIndexes(idxs);
            // The Type of cypDocId selects the document or batch call. Any other type sets nothing
            // and does not throw.
            switch (cypDocId.Type)
            {
                case CypressDocType.Document:
                    Dva.SetDocumentIndexes(DVName, cypDocId.Id, tmp.IndexNames, tmp.IndexValues);
                    break;
                case CypressDocType.Batch:
                    Dva.SetBatchIndexes(DVName, cypDocId.Id, tmp.IndexNames, tmp.IndexValues);
                    break;
            }          
            
        }

        /// <summary>
        /// Retrieves the indexes for a particular object in the DocuVault.
        /// </summary>
        /// <param name="cypDocId">The docuvault id of the object for which associated indexes should be retrieved.</param>
        /// <returns>Returns a DMIndexesCollection instance.</returns>
        public virtual DMIndexesCollection GetIndexes(CypressDocId cypDocId)
        {
            ArgumentValidator.ValidateNonNullReference(cypDocId, "cypDocId", "CypressDvaAdapterDocuments.GetIndexes");
            DMIndexesCollection indxs = null;
            object oIdxNames = null;
            object oIdxValues = null;

            // For a type other than Document or Batch, both outputs stay null and are passed to
            // the helper as null.
            switch (cypDocId.Type)
            {
                case CypressDocType.Document:
                    Dva.GetDocumentIndexes(DVName, cypDocId.Id, out oIdxNames, out oIdxValues);
                    break;
                case CypressDocType.Batch:
                    Dva.GetBatchIndexes(DVName, cypDocId.Id, 1, out oIdxNames, out oIdxValues);
                    break;
            }

            indxs = CypressAdapterHelper.GetDMIndexesForObjects(oIdxNames, oIdxValues);
            return indxs;
        }

        /// <summary>
        /// Clears a group of indexes (using the collection object provided) for a particular object.
        /// <param name="cypDocId">The Cypress docId for the object whose indexes we'd like to clear.</param>
        /// <param name="idxs">Collection object storing the indexes and associated values we'd like to clear for the object.</param>
        /// </summary>
        public void ClearAllIndexes(CypressDocId cypDocId, DMIndexesCollection idxs)
        {
            // A null collection clears nothing. Each entry must be a DMIndexValuesCollection, or
            // the cast throws InvalidCastException.
            if (idxs != null)
            {
                DMIndexValuesCollection vals;

                foreach (string idxName in idxs.Keys)
                {
                    vals = (DMIndexValuesCollection) idxs[idxName];
                    foreach (object idxVal in vals)
                    {
                        ClearIndex(cypDocId, idxName, idxVal);
                    }
                }
            }
        }

        /// <summary>
        /// Clears all indexes (and their associated values) for the specified object.
        /// </summary>
        /// <param name="cypDocId">The Cypress docId of the object whose indexes should be cleared.</param>
        public void ClearAllIndexes(CypressDocId cypDocId)
        {
            // The current values are read first, and then each value is cleared on its own.
            // ClearIndex needs the exact stored value, and GetIndexes supplies it.
            var indxs = GetIndexes(cypDocId);
            if (indxs != null)
            {
                DMIndexValuesCollection vals;

                foreach (string idxName in indxs.Keys)
                {
                    vals = (DMIndexValuesCollection)indxs[idxName];
                    foreach (object idxVal in vals)
                    {
                        ClearIndex(cypDocId, idxName, idxVal);
                    }
                }
            }
        }


        /// <summary>
        /// Clears (that is, removes) a single index for an object in the Docuvault.
        /// </summary>
        /// <param name="cypDocId">The Docuvault id of the object for which the index should be cleared.</param>
        /// <param name="idxName">The name of the index to clear.</param>
        /// <param name="idxVal">The value of the index to clear.  This <b>must</b> be precisely the same
        /// value as the one in the DocuVault.</param>
        public virtual void ClearIndex(CypressDocId cypDocId, string idxName, object idxVal)
        {
            ArgumentValidator.ValidateNonNullReference(cypDocId, "cypDocId", "CypressDvaAdapterDocuments.ClearIndex");
            // Like SetIndexes, an object type other than Document or Batch clears nothing and does
            // not throw.
            switch (cypDocId.Type)
            {
                case CypressDocType.Document:
                    Dva.ClearDocumentIndex(DVName, cypDocId.Id, idxName, idxVal);
                    break;
                case CypressDocType.Batch:
                    Dva.ClearBatchIndex(DVName, cypDocId.Id, idxName, idxVal);
                    break;
            }
        }

        /// <summary>
        /// Sets the stamp data on a specified object.
        /// </summary>
        /// <param name="docId">The Cypress assigned id of the document for which a stamp should be set.</param>
        /// <param name="stampType"><para>Determines where the stamp should be.</para>
        /// <list type="bullet">
        /// <item>0 Header</item>
        /// <item>1 Footer</item>
        /// <item>2 Overlay</item>
        /// </list>
        /// <para>Description from the SDK.</para></param>
        /// <param name="transparency">Defines the visibility of the stamp.  0 sets the stamp to be visible, 1 sets
        /// it to be invisible (but will show up when printed to paper).  Stamps can be made to fade in and out
        /// with varying values between 0 and 1.</param>
        /// <param name="xpos">The X position for the stamp on the document/batch.  0.0 is the left, 1.0 is the right.</param>
        /// <param name="ypos">The Y position for the stamp on the document/batch.  0.0 is the bottom, 1.0 is the top.</param>
        /// <param name="stampBmp">A byte array (GDI format only) containing the bitmap data for the stamp.</param>
        /// <param name="stampData">A byte array of other properties for the stamp.</param>
        public virtual void SetStamp(int docId, StampTypes stampType, TransparencyVals transparency, float xpos, float ypos,
            byte[] stampBmp, byte[] stampData)
        {
            // The bitmap is converted to GDI format before it is sent. The property bytes are
            // passed through unchanged.
            var gdi = GdiConverter.ConvertBitmapToGdi(stampBmp);
            var dat = stampData;
            Dva.SetStamp(DVName, docId, (int)stampType, (int)transparency, xpos, ypos, gdi, dat);
        }

        /// <summary>
        /// Retrieves the stamp data for a specified object.
        /// </summary>
        /// <param name="docId">The Cypress assigned id of the document for which stamp information is desired.</param>
        /// <param name="stampType"><para>Determines where the stamp should be.</para>
        /// <list type="bullet">
        /// <item>0 Header</item>
        /// <item>1 Footer</item>
        /// <item>2 Overlay</item>
        /// </list>
        /// <para>Description from the SDK.</para></param>
        /// <param name="stampBmp">Output.  Returns the byte array containing the stamp bitmap data.</param>
        /// <param name="stampData">Output.  Returns the byte array containing the other stamp property information, which
        /// is implementation dependent so not defined here.</param>
        public virtual void GetStamp(int docId, StampTypes stampType, out byte[] stampBmp, out byte[] stampData)
        {
            object oBmp = null;
            object oData = null;
            Dva.GetStamp(DVName, docId, (int)stampType, out oBmp, out oData);
            // The COM outputs are cast directly. A null output stays null, and any other
            // non-byte[] value throws InvalidCastException.
            stampBmp = (byte[])oBmp;
            stampData = (byte[])oData;
        }

        /// <summary>
        /// Clears the stamp from the document.
        /// </summary>
        /// <param name="docId">The Cypress assigned id of the document for which the stamp should be cleared.</param>
        /// <param name="stampType"><para>Determines where the stamp should be.</para>
        /// <list type="bullet">
        /// <item>0 Header</item>
        /// <item>1 Footer</item>
        /// <item>2 Overlay</item>
        /// </list>
        /// <para>Description from the SDK.</para></param>
        /// 
        public virtual void ClearStamp(int docId, StampTypes stampType)
        {
            Dva.ClearStamp(DVName, docId, (int)stampType);
        }





        /// <summary>
        /// Sets the meta-data for a specified DocuVault document.
        /// </summary>
        /// <param name="docId">The Cypress assigned id of the document on which to set the meta-data.</param>
        /// <param name="metaData">An XML formatted string.</param>
        public virtual void SetMetaData(int docId, string metaData)
        {
            Dva.SetMetaData(DVName, docId, metaData);
        }

        /// <summary>
        /// Gets the meta-data for a specified DocuVault document.
        /// </summary>
        /// <param name="docId">The Cypress assigned id of the document on which to set the meta-data.</param>
        /// <returns>An XML formatted string of meta-data.</returns>
        public virtual string GetMetaData(int docId)
        {
            object metaData = null;

            //this throws a COM error when none exists
            //just don't throw an error, we can just
            //return that no meta-data exists
            try
            {
                Dva.GetMetaData(DVName, docId, out metaData);
            }
            catch (COMException ce)
            {
                // Only the no-meta-data error becomes an empty string. Every other COM error is
                // rethrown with its original stack.
                if (ce.ErrorCode == ERR_NO_META_DATA)
                    return "";

                throw;
            }

            // A successful call that returns no object gives null, not an empty string. Callers
            // can therefore see two different "nothing" results.
            if (metaData != null)
                return metaData.ToString();

            return null;
        }

        /// <summary>
        /// Clears any attached meta-data for the current document.
        /// </summary>
        /// <param name="docId">The Cypress assigned id of the document on which to clear the meta-data.</param>
        public virtual void ClearMetaData(int docId)
        {
            Dva.ClearMetaData(DVName, docId);
        }


        /// <summary>
        /// Acquires a document lock but will time out in whatever number of milleseconds
        /// the timeout parameter is set to.
        /// </summary>
        /// <param name="docId">The Cypress assigned id of the document on which to aquire a lock.</param>
        /// <param name="timeout">The number of milleseconds before this call is preempted.</param>
        public virtual void AcquireDocLock(int docId, int timeout)
        {
            Dva.AcquireDocLock(DVName, docId, timeout);
        }


        /// <summary>
        /// Acquires a batch lock but will time out in whatever number of milleseconds
        /// the timeout parameter is set to.
        /// </summary>
        /// <param name="batchId">The Cypress assigned id of the batch on which to aquire a lock.</param>
        /// <param name="timeout">The number of milleseconds before this call is preempted.</param>
        public virtual void AcquireBatchLock(int batchId, int timeout)
        {
            Dva.AcquireBatchLock(DVName, batchId, timeout);
        }


        /// <summary>
        /// Releases the lock on a particular document.
        /// </summary>
        /// <param name="docId">The Cypress assigned id of the document to release.</param>
        public virtual void ReleaseDocLock(int docId)
        {
            Dva.ReleaseDocLock(DVName, docId);
        }


        /// <summary>
        /// Releases the lock on a particular batch.
        /// </summary>
        /// <param name="batchId">The Cypress assigned id of the batch to release.</param>
        public virtual void ReleaseBatchLock(int batchId)
        {
            Dva.ReleaseBatchLock(DVName, batchId);
        }

        /// <summary>
        /// Deletes a document from the Docuvault.
        /// </summary>
        /// <param name="docId">The Cypress doc id of the object to delete.</param>
        public virtual void DeleteDocument(int docId)
        {
            // The fresh DM id is written to the TS_DM_DocID index before the delete.
            // WaitForDocToBeDeleted can then find the document by that id. The index must be set
            // first, while the document still exists.
            var cypDocId = new CypressDocId(docId, CypressDocType.Document);
            var dmDocID = DMDocumentHelper.GetNewDMDocId();
            var indexes = new DMIndexesCollection();
            indexes["TS_DM_DocID"] = dmDocID;
            SetIndexes(cypDocId, indexes); //set the id

            Dva.DeleteDocument(DVName, docId);

            // The call returns once a query for the new id finds nothing, or when the wait limit
            // is reached.
            WaitForDocToBeDeleted(dmDocID);
        }

        /// <summary>
        /// Gets or sets whether or not to retrieve metadata for expired documents (but not yet deleted ones).
        /// </summary>
        public virtual bool ShowExpiredDocs
        {
            get
            {
                // Any nonzero COM value reads as true. Writes always store exactly 1 or 0.
                return Dva.ShowExpiredDoc != 0;
            }
            set
            {
                int tmpVal = value ? 1 : 0;
                Dva.ShowExpiredDoc = tmpVal;
            }
        }

        /// <summary>
        /// Gets a very quick count of all the batches in a DocuVault
        /// </summary>
        /// <returns>Returns an integer representing the total of all batches.</returns>
        public int GetBatchCount()
        {
            return Dva.GetBatchCount();
        }

        /// <summary>
        /// Determines the DvIndexType for a given DM Index DisplayType.
        /// </summary>
        /// <param name="displayType">The DM index type.</param>
        /// <returns>Returns a value as defined in the DMCommon::DVIndexType enumeration.</returns>
        public static DVIndexType GetDVIndexTypeForDMDisplayType(Index.IndexDisplayType displayType)
        {
            // The type returned here decides how DoQueryOnBatches compares values. DVNumericIndex
            // compares as doubles, DVIndex compares as case-insensitive text, and DVInvalidEntry
            // never matches.
            switch (displayType)
            {
                case Index.IndexDisplayType.CommaSeparatedString:
                case Index.IndexDisplayType.Decimal:
                case Index.IndexDisplayType.HyperLink:
                case Index.IndexDisplayType.MultiLineString:
                case Index.IndexDisplayType.SingleLineString:
                    return DVIndexType.DVIndex;
                case Index.IndexDisplayType.Currency:
                case Index.IndexDisplayType.Date:
                case Index.IndexDisplayType.Number:
                case Index.IndexDisplayType.YesNo:
                    return DVIndexType.DVNumericIndex;
                default:
                    return DVIndexType.DVInvalidEntry;
            }
        }

        /// <summary>
        /// Modifies a document's deletion time.
        /// </summary>
        /// <param name="cypDocId">The Cypress document id of the document whose deletion time should be set.</param>
        /// <param name="newDocDate">A new deletion date/time for the document.</param>
        public virtual void ModifyDocDeletionTime(int cypDocId, DateTime newDocDate)
        {
            // The DateTime is converted to the Cypress date form before it is passed to the COM
            // call.
            Dva.ModifyDocDeletionTime(DVName, cypDocId, CypressTypeConverter.GetCypressDate(newDocDate));
        }

        /// <summary>
        /// Compares the index value in a Document/Batch attribute with what's in a query condition.  (To see whether or not
        /// the query condition should be considered a success.)  Used to perform local query comparisons on a file system
        /// because the file system doesn't have a queryable data source so we have to do all the query logic ourselves locally.
        /// </summary>
        /// <param name="compOp">The comparison operator to use.</param>
        /// <param name="objIdxInDV">The Cypress value which is in the data source (assuming it's a file system).</param>
        /// <param name="compValue">The query condition value.</param>
        /// <returns>Returns a boolean stating whether or not the query condition succeeds given the comparison 
        /// operator and the two values.</returns>
        static bool CompareValueForTextIdx(ComparisonOperators compOp, object objIdxInDV, string compValue)
        {
            // This compares text case-insensitively with the invariant culture, so "ABC" equals
            // "abc". Only the equal and not-equal operators are handled here. Every other operator
            // returns false.
            string idxInDv = objIdxInDV.ToString();
            switch (compOp)
            {
                case ComparisonOperators.Equal:
                case ComparisonOperators.EqualWithNoAdditionalUnsub:
                    {
                        return (string.Compare(idxInDv, compValue, true, CultureInfo.InvariantCulture) == 0);
                    }
                case ComparisonOperators.NotEqual:
                case ComparisonOperators.NotEqualWithNoAdditionalUnsub:
                    {
                        return (string.Compare(idxInDv, compValue, true, CultureInfo.InvariantCulture) != 0);
                    }
                default:
                    return false;
            }
        }


        /// <summary>
        /// Transforms the value of the idxValue for a particular idxDisplayType to the numeric: string
        /// to date: date to number, and boolean: string to number.
        /// </summary>
        /// <param name="idxValue">The value from a query expression or a Document/Batch attribute that needs to be transformed to a number.</param>
        /// <param name="idxDisplayType">The index display type of the value specified in idxValue.</param>
        /// <returns>Returns a number which retains the sort order of the orignal type they were queried under.</returns>
        static double GetCypressNumericForDmQueryValue(string idxValue, Index.IndexDisplayType idxDisplayType)
        {
            double dblRetVal = 0;

            switch (idxDisplayType)
            {
                case Index.IndexDisplayType.Number:
                case Index.IndexDisplayType.Currency:
                    {
                        // The input is parsed with the invariant culture, so the decimal point
                        // must be '.'. For example, "12.5" gives 12.5. Text that cannot be parsed
                        // throws a FormatException.
                        dblRetVal = double.Parse(idxValue, CultureInfo.InvariantCulture);
                        break;
                    }
                case Index.IndexDisplayType.Date:
                    {
                        // The date goes through the same Cypress date conversion used when values
                        // are stored. That keeps the ordering consistent with stored numeric
                        // dates.
                        DateTime dtTmp = DateTime.Parse(idxValue, CultureInfo.InvariantCulture);
                        object dtCypress = CypressTypeConverter.GetCypressDate(dtTmp);
                        dblRetVal = Convert.ToDouble(dtCypress, CultureInfo.InvariantCulture);
                        break;
                    }
                case Index.IndexDisplayType.YesNo:
                    {
                        dblRetVal = Convert.ToDouble(CypressTypeConverter.GetCypressBoolean(idxValue), CultureInfo.InvariantCulture);
                        break;
                    }
                // Text display types never reach this method from the batch search, because they
                // map to DVIndex. Any other type throws DMBaseException.
                default:
                    string msg = string.Format(CultureInfo.CurrentCulture, Resources.msgUnexpectedDisplayType, idxDisplayType.ToString());
                    throw new DMBaseException(msg);
            }

            return dblRetVal;
        }

        /// <summary>
        /// Returns the result of a DM numeric comparison operator (+, -, *, /, etc.)  Used to perform query
        /// in-memory comparison because a file system doesn't present queryable data structures.
        /// </summary>
        /// <param name="compOp">The comparison operator to use.</param>
        /// <param name="objIdxInDV">The Cypress index value read from the parent folder of a file.</param>
        /// <param name="compValue">The query condition value.</param>
        /// <param name="idxDisplayType">The type of the indexes associated with both these values.</param>
        /// <returns>Returns the result of the specified condition for the two values (as a boolean).</returns>
        static bool CompareValueForNumericIdx(ComparisonOperators compOp, object objIdxInDV, string compValue,
            Index.IndexDisplayType idxDisplayType)
        {
            // The stored value and the query value are both converted to doubles with the
            // invariant culture. Equality is an exact double comparison.
            double dblIdxInDv = Convert.ToDouble(objIdxInDV, CultureInfo.InvariantCulture);
            double dblCompValue = GetCypressNumericForDmQueryValue(compValue, idxDisplayType);
            switch (compOp)
            {
                case ComparisonOperators.Equal:
                case ComparisonOperators.EqualWithNoAdditionalUnsub:
                    {
                        return (dblIdxInDv == dblCompValue);

                    }
                case ComparisonOperators.NotEqual:
                case ComparisonOperators.NotEqualWithNoAdditionalUnsub:
                    {
                        return (dblIdxInDv != dblCompValue);
                    }
                case ComparisonOperators.GreaterThan:
                case ComparisonOperators.GreaterThanWithNoAdditionalUnsub:
                    {
                        return (dblIdxInDv > dblCompValue);
                    }
                case ComparisonOperators.GreaterThanOrEqualTo:
                    {
                        return (dblIdxInDv >= dblCompValue);
                    }
                case ComparisonOperators.LessThan:
                case ComparisonOperators.LessThanWithNoAdditionalUnsub:
                    {
                        return (dblIdxInDv < dblCompValue);
                    }
                // Operators not listed in this switch return false.
                case ComparisonOperators.LessThanOrEqualTo:
                    {
                        return (dblIdxInDv <= dblCompValue);
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Performs a query against documents in the DocuVault.
        /// </summary>
        /// <param name="dmQueryXml">The DM query expression in XML format.  See Also: <see cref="Query.PopulateByXmlString"/>.</param>
        /// <param name="idxList">The list of indexes which are associated with the query.</param>
        /// <param name="depth">Keeps track of the recursion depth because it can happen that a query has more than 1000 hits.</param>
        /// <returns>Returns a collection of <see cref="DMQueryResultsCollection"/> representing the search results.</returns>
        private DMQueryResultsCollection DoQueryOnDocuments(string dmQueryXml, IndexList idxList, int depth)
        {
            string cypQueryExpr = GetCypressQueryExprForDMXmlExpr(dmQueryXml, idxList);
            return DoQueryDirect(cypQueryExpr, depth);

        }

        /// <summary>
        /// Performs a query using a cypress expression in direct form and adjust for the time-clamp date.
        /// </summary>
        /// <param name="cypQueryExpr">A cypress expression given as a string.</param>
        /// <param name="docdepth">Used to keep track of the recursion level used in DoQueryBySplitTimeSection
        /// because there can be more than 1000 hits from Cypress.</param>
        /// <returns>Returns a collection of <see cref="DMQueryResultsCollection"/> containing the search results.</returns>
        private DMQueryResultsCollection DoQueryDirect(string cypQueryExpr, int docdepth)
        {
            // _docDivideDepth is set here at the start of every direct query and then read by the
            // recursive time-section calls. It is capped at MAX_DIVIDE_DEPTH, so a docdepth of 100
            // behaves like 32. A docdepth of 0 or less turns time splitting off, because the check
            // further down needs depth < _docDivideDepth.
            _docDivideDepth = Math.Min(MAX_DIVIDE_DEPTH, docdepth);
            // This local depth always starts at 0, so the first split is made at depth 1. It only
            // happens when the caller passed a docdepth of at least 1. The public overloads
            // without a depth argument pass 0 and therefore never split.
            int depth = 0;

            var tmp = new CypressDvaAdapterResources();
            try
            {
                tmp.Connect(DVName, MachineName);
                // This raises the hit ceiling for the query. The finally block below always sets
                // it back to 1000, not to whatever value it had before this call.
                CypressDvaAdapterResources.ChangeMaxDVHits(500000, tmp);
                return DoQueryCypress(cypQueryExpr);
            }
            catch (COMException cexcp)
            {
                // On the first too-many-documents error, the same expression is run once more
                // before any time splitting is tried. COM errors with any other code are rethrown
                // unchanged.
                if (cexcp.ErrorCode == ERR_TOO_MANY_DOCS)
                {
                    try
                    {
                        return DoQueryCypress(cypQueryExpr);
                    }
                    catch (COMException cexcp2)
                    {
                        if (cexcp2.ErrorCode == ERR_TOO_MANY_DOCS &&
                            depth < _docDivideDepth)
                        {
                            depth++;
                            // The split covers only creation times from 2000-01-01 01:01:01 up to
                            // the current local time. The whole range is halved recursively from
                            // here.
                            DateTime sd = new DateTime(2000, 1, 1, 1, 1, 1);
                            DateTime ed = new DateTime(DateTime.Now.Ticks);
                            return DoQueryBySplitTimeSection(cypQueryExpr, sd, ed, depth);
                        }
                        throw cexcp2;
                    }

                }
                throw cexcp;
            }
            finally { try { CypressDvaAdapterResources.ChangeMaxDVHits(1000, tmp); } finally { tmp.Disconnect(); } }
        }



        /// <summary>
        /// Does a query with Cypress DV
        /// </summary>
        /// <param name="cypQueryExpr"></param>
        /// <returns></returns>
        private DMQueryResultsCollection DoQueryCypress(string cypQueryExpr)
        {
            object idsQueried = null;
            object propValsRetrieved = null;
            Dva.DoQuery(cypQueryExpr, out idsQueried, out propValsRetrieved);

            // Results are built from the retrieved property values and are always tagged as
            // documents.
            return CypressAdapterHelper.GetDMQueryResultsForObjects(propValsRetrieved, null, CypressDocType.Document);
        }

        /// <summary>
        /// Performs a query in a time period (and within the original query).  Used to clamp a
        /// query so that it doesn't bring back more than 1000 hits.
        /// </summary>
        /// <param name="origQry">The original unmodified query expression in direct cypress form.</param>
        /// <param name="start">Start time of the query period.</param>
        /// <param name="end">End time of the query period.</param>
        /// <param name="depth">Queries are split into time ranges if a query runs into the 50,000 hit
        /// ceiling.  This parameter keeps track of recursion depth to avoid an infinite loop in case
        /// one time slice comes back with 50,000 hits but is really bigger.</param>
        /// <returns>Returns a collection of <see cref="DMQueryResultsCollection"/> containing the search results.</returns>
        private DMQueryResultsCollection DoQueryByTimeSection(string origQry, DateTime start, DateTime end, int depth)
        {
            DMQueryResultsCollection dmres;
            try
            {
                // tstamp receives only whole seconds, so any fraction of a second in start or end
                // is dropped from the bounds.
                var qualStart = string.Format(CultureInfo.InvariantCulture, "[Document Creation Time] >= tstamp({0}, {1}, {2}, {3}, {4}, {5})",
                    start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second);
                var qualEnd = string.Format(CultureInfo.InvariantCulture, "[Document Creation Time] <= tstamp({0}, {1}, {2}, {3}, {4}, {5})",
                    end.Year, end.Month, end.Day, end.Hour, end.Minute, end.Second);

                // The original expression is ANDed with both time bounds. The original expression
                // is not wrapped in parentheses here.
                var newQryExpr = string.Format(CultureInfo.InvariantCulture, "{0} AND ({1}) AND ({2})",
                    origQry, qualStart, qualEnd);
                dmres = DoQueryCypress(newQryExpr);
            }
            catch (COMException cexcp)
            {
                // Splitting continues while depth <= _docDivideDepth. With a divide depth of D,
                // that allows at most D+1 halvings in total, counting the first one in
                // DoQueryDirect. So there are at most 2^(D+1) time sections. For D = 2 that is 8
                // sections.
                if (cexcp.ErrorCode == ERR_TOO_MANY_DOCS && depth <= _docDivideDepth)
                {
                    depth++;
                    dmres = DoQueryBySplitTimeSection(origQry, start, end, depth);
                }
                else
                    throw cexcp;
            }
            return dmres;
        }

        /// <summary>
        /// Splits a time section in half and does the query on both halves.  Used to avoid
        /// hitting the 50,000 max doc limit in Cypress.  Also calls <see cref="DoQueryByTimeSection"/> to
        /// apply the modified local query to the new time frames.
        /// </summary>
        /// <param name="origQry">The original unmodified query expression in direct cypress form.</param>
        /// <param name="start">Start time of the query period.</param>
        /// <param name="end">End time of the query period.</param>
        /// <param name="depth">Queries are split into time ranges if a query runs into the 50,000 hit
        /// ceiling.  This parameter keeps track of recursion depth to avoid an infinite loop in case
        /// one time slice comes back with 50,000 hits but is really bigger.</param>
        /// <returns>Returns a collection of <see cref="DMQueryResultsCollection"/> containing the search results.</returns>
        private DMQueryResultsCollection DoQueryBySplitTimeSection(string origQry, DateTime start, DateTime end, int depth)
        {
            // The halves are [start, middle] and [middle + 1 tick, end]. For example, start
            // 01:01:01 and end 01:01:05 give a middle of 01:01:03. The second half then starts at
            // 01:01:03 plus one tick.
            var middleTicks = (start.Ticks + end.Ticks) / 2;
            var rs = DoQueryByTimeSection(origQry, start, new DateTime(middleTicks), depth);
            var rs2 = DoQueryByTimeSection(origQry, new DateTime(middleTicks + 1), end, depth);
            // The second half's results are merged into the first half's collection, and that
            // collection is returned.
            rs.Merge(rs2);
            return rs;
        }


        /// <summary>
        /// Performs a query on the batch objects present in the DocuVault.  NOTE: This query
        /// doesn't delve into batch contents (since batch contents are just documents which
        /// are already indexed for pre-process meta filtering.)
        /// </summary>
        /// <param name="dmQueryXml">The DM query expression in XML format.  See Also: <see cref="Query.PopulateByXmlString"/>.</param>
        /// <param name="idxList">The list of indexes which are associated with the query.</param>
        /// <returns>Returns a collection of <see cref="DMQueryResultsCollection"/> containing the search results.</returns>
        private DMQueryResultsCollection DoQueryOnBatches(string dmQueryXml, IndexList idxList)
        {
            //check to see if this is an *all docs search
            //if so, then return all batches
            if (DMXmlQueryExprHelper.IsQryExprAllDocs(dmQueryXml))
            {
                return GetBatchList();
            }

            //otherwise, we need to work the hard and locally search
            //batches and evaluate query expressions
            var batchIds = new DMQueryResultsCollection();

            var qry = GetDMQueryObjectForDmQueryExpr(dmQueryXml, idxList);

            if (qry == null)
            {
                string msg = string.Format(Thread.CurrentThread.CurrentCulture, Resources.msgCouldNotCreateQueryObjectForXml,
                    dmQueryXml);
                throw new DMBaseException(msg);
            }

            //get all batches (and the associated indexes)
            //evaluate each one to see if it satisfies the conditions
            var allBatches = GetBatchList();
            // Batches are filtered here in memory, condition by condition, against their own index
            // values.
            foreach (CypressDocId batchDocId in allBatches)
            {
                DMIndexesCollection idxsCol = null;
                try
                {
                    idxsCol = GetIndexes(batchDocId);
                }
                catch (Exception) {continue; }

                if (idxsCol == null)
                    continue;

                var qryResults = new QueryExpressionResultsCollection();

                foreach (QueryCondition qC in qry.Conditions)
                {
                    bool conditionSatisfied = false;
                    // Values are looked up by the index Id of the condition. A missing value
                    // leaves the condition unsatisfied.
                    var rawIdxValue = idxsCol.GetSingleValue(qC.ComparisonIndex.Id);
                    if (rawIdxValue != null)
                    {
                        DVIndexType dvType = GetDVIndexTypeForDMDisplayType(qC.ComparisonIndex.DisplayType);
                        // A display type that maps to DVInvalidEntry matches neither case, so its
                        // condition counts as not satisfied.
                        switch (dvType)
                        {
                            case DVIndexType.DVNumericIndex:
                                conditionSatisfied = CompareValueForNumericIdx(qC.ComparisonOperator, rawIdxValue,
                                    qC.ComparisonValue, qC.ComparisonIndex.DisplayType);
                                break;
                            case DVIndexType.DVIndex:
                                conditionSatisfied = CompareValueForTextIdx(qC.ComparisonOperator, rawIdxValue,
                                    qC.ComparisonValue);
                                break;
                        }

                    }
                    // Every condition is recorded with its join operator, even an unsatisfied one.
                    // This lets AllConditionsSucceed apply the AND/OR joins across the full list.
                    qryResults.Add(new SingleExpressionResult(conditionSatisfied, qC.JoinOperator));
                }
                if (qryResults.AllConditionsSucceed())
                {
                    // The id is rebuilt with the Batch type, so later index and lock calls go to
                    // the batch methods.
                    batchIds.Add(new CypressDocId(batchDocId.Id,CypressDocType.Batch));
                }

            }

            return batchIds;
        }

        /// <summary>
        /// Transforms a DM XML query expression into a <see cref="Query"/> instance.
        /// </summary>
        /// <param name="dmQueryXml">A query expression in XML form.</param>
        /// <param name="idxList">A collection of indexes which indicates which indexes are to be in effect when querying (and the in scope indexes
        /// referred to by IDX_* in the query string.</param>
        /// <returns>Returns an instance of a <see cref="Query"/> object.</returns>
        static Query GetDMQueryObjectForDmQueryExpr(string dmQueryXml, IndexList idxList)
        {
            // The Query is bound to idxList before parsing, so that the IDX_* references in the
            // XML resolve against this list.
            var qry = new Query();
            qry.IndexListReference = idxList;
            qry.Type = Query.QueryType.Cypress;
            qry.PopulateByXmlString(dmQueryXml);
            return qry;

        }

        /// <summary>
        /// Converts a query expression in XML form to a direct cypress expression.
        /// </summary>
        /// <param name="dmQueryXml">A query expression in XML form.</param>
        /// <param name="idxList">A collection of indexes which indicates which indexes are to be in effect when querying (and the in scope indexes
        /// referred to by IDX_* in the query string.</param>
        /// <returns>Returns a string representation of a Cypress query expression.</returns>
        static string GetCypressQueryExprForDMXmlExpr(string dmQueryXml, IndexList idxList)
        {
            var tmpQry = GetDMQueryObjectForDmQueryExpr(dmQueryXml, idxList);
            // The same Query parsing is used here as for the batch search, and the result is then
            // rendered as a Cypress expression.
            return tmpQry.ToCypressExpression(false);
        }

        /// <summary>
        /// Waits until the document matching the DM index associated with dmDocId in the DocuVault has actually
        /// been deleted (might be a short wait since we wait for a maximum of about 22 seconds.)  This is necessary
        /// because the deletion likes to be asynchronous.
        /// </summary>
        /// <param name="dmDocId">The document management index value for the doc id assigned to the document we
        /// are going to delete.</param>
        private void WaitForDocToBeDeleted(string dmDocId)
        {
            // The first query runs at once. After that there are at most 11 further queries, each
            // after a 2-second sleep, so about 22 seconds in total. The method returns without
            // error even if the document is still found.
            int intTimesWaited = 0;
            var expr = CypressQueryExprHelper.DocId(dmDocId);
            // DoQueryDV without a depth argument passes 0, so this check never uses time
            // splitting.
            var res = DoQueryDV(expr);
            while (res != null && res.Count > 0 && intTimesWaited <= 10)
            {
                System.Threading.Thread.Sleep(2000); //two seconds
                intTimesWaited++;
                res = DoQueryDV(expr);
            }
            
        }



    }
}
