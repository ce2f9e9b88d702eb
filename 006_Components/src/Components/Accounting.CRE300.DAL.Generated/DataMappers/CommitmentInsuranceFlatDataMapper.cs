/*
 * Maps a commitment insurance record, held as one flat row of named columns, to and from an
 * ICommitmentInsuranceFlat entity, and carries its notes and links across. A loader calls
 * BeginLoadData, then SetField once per column that GetFields lists, then EndLoadData; a writer
 * reads the same columns back through GetField, and GetKeyFields tells either side which columns
 * identify a row. Most columns map one-to-one onto a property, with DBNull turned into null for
 * the nullable date columns. The two stamp columns are the exception: both feed the single
 * DateTimeStamp property, each replacing only its own half. Every method first casts its object
 * argument and does nothing, or returns null or an empty value, when the object is not the
 * expected type.
 */
namespace Sage.CRE300.Accounting.DAL
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE;

    /// <summary>
    /// Default data mapper for the Commitment Insurance Flat business entity.
    /// </summary>
    public class CommitmentInsuranceFlatDataMapper : IDataMapper, IDataMapperNotesAndAttachments
    {
        #region INotifyLoadData Members

        /// <summary>
        /// Provides notification to the entity that a BeginLoadData action is being initiated.
        /// </summary>
        /// <param name="dataObject">Data object being processed during entity processing.</param>
        public void BeginLoadData(object dataObject)
        {
            // The as-cast yields null rather than throwing when the object does not implement
            // INotifyLoadData, so any object, including null, may be passed and the call then does
            // nothing.
            INotifyLoadData dataObjectINotifyLoadData = dataObject as INotifyLoadData;
            if (dataObjectINotifyLoadData != null)
            {
                // This is only a forwarding call; what beginning a load means is left entirely to
                // the entity, and it is expected to be paired with EndLoadData once the SetField
                // calls for the row are done.
                dataObjectINotifyLoadData.BeginLoadData();
            }
        }

        /// <summary>
        /// Provides notification to the entity that a EndLoadData action is being initiated.
        /// </summary>
        /// <param name="dataObject">Data object being processed during entity processing.</param>
        public void EndLoadData(object dataObject)
        {
            // Same tolerant cast as BeginLoadData, so an object that opted out of load
            // notifications passes through here without error.
            INotifyLoadData dataObjectINotifyLoadData = dataObject as INotifyLoadData;
            if (dataObjectINotifyLoadData != null)
            {
                // Closes the bracket opened by BeginLoadData; the mapper keeps no state of its own
                // between the two calls, so pairing them correctly is up to the caller.
                dataObjectINotifyLoadData.EndLoadData();
            }
        }

        #endregion

        #region IDataMapperEntity Members

        /// <summary>
        /// Retrieves the data fields associated with the entity.
        /// </summary>
        /// <returns>A collection of database fields.</returns>
        public IEnumerable<string> GetFields()
        {
            // Builds a fresh list on every call, 66 names in all: four identifying columns, six
            // coverage blocks of ten columns each, and two stamp columns. Every name listed here
            // has a matching case in both SetField and GetField, so adding a column means adding
            // it in all three places.
            List<string> list = new List<string>();
            // SUB is also the only key column returned for key number 0 by GetKeyFields.
            list.Add("SUB");
            list.Add("SDESC");
            list.Add("SVENDOR");
            list.Add("SJOB");
            // Each coverage block uses one prefix and the same ten suffixes, which SetField maps
            // as: CO company, PR required flag, PCY policy, EFFD effective date, EXPD expiration
            // date, LIM limit, RCVD received flag, RECD received date, RECB received by, OVRD
            // override flag. This first block feeds the WorkersComp properties.
            list.Add("SWCCO");
            list.Add("SWCPR");
            list.Add("SWCPCY");
            list.Add("SWCEFFD");
            list.Add("SWCEXPD");
            list.Add("SWCLIM");
            list.Add("SWCRCVD");
            list.Add("SWCRECD");
            list.Add("SWCRECB");
            list.Add("SWCOVRD");
            // The SAT block feeds the Automobile properties, with the same ten suffixes and types
            // as the block above.
            list.Add("SATCO");
            list.Add("SATPR");
            list.Add("SATPCY");
            list.Add("SATEFFD");
            list.Add("SATEXPD");
            list.Add("SATLIM");
            list.Add("SATRCVD");
            list.Add("SATRECD");
            list.Add("SATRECB");
            list.Add("SATOVRD");
            // The SGL block feeds the general liability properties; some of them use the shorter
            // GenLiability and GenLiab names.
            list.Add("SGLCO");
            list.Add("SGLPR");
            list.Add("SGLPCY");
            list.Add("SGLEFFD");
            list.Add("SGLEXPD");
            list.Add("SGLLIM");
            list.Add("SGLRCVD");
            list.Add("SGLRECD");
            list.Add("SGLRECB");
            list.Add("SGLOVRD");
            // The SUM block feeds the Umbrella properties.
            list.Add("SUMCO");
            list.Add("SUMPR");
            list.Add("SUMPCY");
            list.Add("SUMEFFD");
            list.Add("SUMEXPD");
            list.Add("SUMLIM");
            list.Add("SUMRCVD");
            list.Add("SUMRECD");
            list.Add("SUMRECB");
            list.Add("SUMOVRD");
            // The SM1 and SM2 blocks feed the Miscellaneous1 and Miscellaneous2 properties, some
            // of which carry abbreviated names that must be used exactly as written.
            list.Add("SM1CO");
            list.Add("SM1PR");
            list.Add("SM1PCY");
            list.Add("SM1EFFD");
            list.Add("SM1EXPD");
            list.Add("SM1LIM");
            list.Add("SM1RCVD");
            list.Add("SM1RECD");
            list.Add("SM1RECB");
            list.Add("SM1OVRD");
            list.Add("SM2CO");
            list.Add("SM2PR");
            list.Add("SM2PCY");
            list.Add("SM2EFFD");
            list.Add("SM2EXPD");
            list.Add("SM2LIM");
            list.Add("SM2RCVD");
            list.Add("SM2RECD");
            list.Add("SM2RECB");
            list.Add("SM2OVRD");
            // SDSTAMP and STSTAMP are separate columns, but both read from and write to the one
            // DateTimeStamp property; SDSTAMP supplies the date part and STSTAMP supplies the time
            // part.
            list.Add("SDSTAMP");
            list.Add("STSTAMP");

            return list;
        }

        /// <summary>
        /// Retrieves the key data fields corresponding to a key number.
        /// </summary>
        /// <param name="keyNum">Key number identifying a list of key data fields.</param>
        /// <returns>Collection of data fields corresponding to the key number.</returns>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            // A new list per call, so callers may change the result without affecting later calls.
            List<string> list = new List<string>();
            switch (keyNum)
            {
                // Key 0 is a single-column key on SUB, so one commitment value identifies one row.
                case 0:
                    list.Add("SUB");
                    break;

                // Every key number other than 0 throws, so callers must only ask for key 0 on this
                // mapper.
                default:
                    throw new NotImplementedException();
            }

            return list;
        }

        /// <summary>
        /// Sets the value of a property for a business entity.
        /// </summary>
        /// <param name="dataObject">Business entity being updated.</param>
        /// <param name="fieldName">Name of the property being updated.</param>
        /// <param name="value">Value being set.</param>
        public void SetField(object dataObject, string fieldName, object value)
        {
            // When the object is not an ICommitmentInsuranceFlat the cast gives null and the whole
            // method silently does nothing, which leaves a mismatched entity type unreported.
            ICommitmentInsuranceFlat commitmentInsurance = dataObject as ICommitmentInsuranceFlat;
            if (commitmentInsurance != null)
            {
                // The match is an exact, case-sensitive string comparison; a name not covered by
                // any case, such as a lowercase "sub", falls through and the value is dropped
                // without error.
                switch (fieldName)
                {
                    case "SUB":
                        // A cast to string accepts a null value and stores null, but a DBNull
                        // value here throws InvalidCastException, because only the date columns
                        // translate DBNull.
                        commitmentInsurance.Commitment = (string)value;
                        break;
                    case "SDESC":
                        commitmentInsurance.Description = (string)value;
                        break;
                    case "SVENDOR":
                        commitmentInsurance.Vendor = (string)value;
                        break;
                    case "SJOB":
                        commitmentInsurance.Job = (string)value;
                        break;
                    case "SWCCO":
                        commitmentInsurance.WorkersCompCompany = (string)value;
                        break;
                    case "SWCPCY":
                        commitmentInsurance.WorkersCompPolicy = (string)value;
                        break;
                    case "SWCEFFD":
                        // Date columns may arrive as DBNull, which becomes null on the nullable
                        // property; any other value must be a boxed DateTime. A plain null value
                        // throws NullReferenceException from GetType, so callers must send DBNull,
                        // not null, for an empty date. The same pattern repeats for every EFFD,
                        // EXPD and RECD column below.
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.WorkersCompEffDate = null;
                        }
                        else
                        { commitmentInsurance.WorkersCompEffDate = (DateTime?)value; }

                        break;
                    case "SWCEXPD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.WorkersCompExpDate = null;
                        }
                        else
                        { commitmentInsurance.WorkersCompExpDate = (DateTime?)value; }

                        break;
                    case "SWCLIM":
                        // Unboxing needs an exact boxed double: a boxed decimal, float or int
                        // throws InvalidCastException, as does DBNull or null, so the caller must
                        // convert limit values to double first. This rule holds for every LIM
                        // column.
                        commitmentInsurance.WorkersCompLimit = (double)value;
                        break;
                    case "SWCPR":
                        // Unboxing to bool likewise needs a boxed bool; null throws
                        // NullReferenceException and DBNull throws InvalidCastException. Every PR,
                        // RCVD and OVRD column follows this rule.
                        commitmentInsurance.WorkersCompRequired = (bool)value;
                        break;
                    case "SWCRCVD":
                        commitmentInsurance.WorkersCompReceived = (bool)value;
                        break;
                    case "SWCRECD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.WorkCompReceivedDate = null;
                        }
                        else
                        { commitmentInsurance.WorkCompReceivedDate = (DateTime?)value; }

                        break;
                    case "SWCRECB":
                        // The RECB columns are plain strings, handled like company and policy,
                        // with null accepted and DBNull rejected.
                        commitmentInsurance.WorkersCompReceivedBy = (string)value;
                        break;
                    case "SWCOVRD":
                        // OVRD is stored as its own flag; nothing in this mapper ties it to the
                        // required or received flags.
                        commitmentInsurance.WorkersCompOverride = (bool)value;
                        break;
                    case "SATCO":
                        commitmentInsurance.AutomobileCompany = (string)value;
                        break;
                    case "SATPCY":
                        commitmentInsurance.AutomobilePolicy = (string)value;
                        break;
                    case "SATEFFD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.AutomobileEffectiveDate = null;
                        }
                        else
                        { commitmentInsurance.AutomobileEffectiveDate = (DateTime?)value; }

                        break;
                    case "SATEXPD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.AutomobileExpDate = null;
                        }
                        else
                        { commitmentInsurance.AutomobileExpDate = (DateTime?)value; }

                        break;
                    case "SATLIM":
                        commitmentInsurance.AutomobileLimit = (double)value;
                        break;
                    case "SATPR":
                        commitmentInsurance.AutomobileRequired = (bool)value;
                        break;
                    case "SATRCVD":
                        commitmentInsurance.AutomobileReceived = (bool)value;
                        break;
                    case "SATRECD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.AutomobileReceivedDate = null;
                        }
                        else
                        { commitmentInsurance.AutomobileReceivedDate = (DateTime?)value; }

                        break;
                    case "SATRECB":
                        commitmentInsurance.AutomobileReceivedBy = (string)value;
                        break;
                    case "SATOVRD":
                        commitmentInsurance.AutomobileOverride = (bool)value;
                        break;
                    case "SGLCO":
                        commitmentInsurance.GeneralLiabilityCompany = (string)value;
                        break;
                    case "SGLPCY":
                        commitmentInsurance.GeneralLiabilityPolicy = (string)value;
                        break;
                    case "SGLEFFD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.GenLiabilityEffDate = null;
                        }
                        else
                        { commitmentInsurance.GenLiabilityEffDate = (DateTime?)value; }

                        break;
                    case "SGLEXPD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.GenLiabilityExpDate = null;
                        }
                        else
                        { commitmentInsurance.GenLiabilityExpDate = (DateTime?)value; }

                        break;
                    case "SGLLIM":
                        commitmentInsurance.GeneralLiabilityLimit = (double)value;
                        break;
                    case "SGLPR":
                        commitmentInsurance.GenLiabilityRequired = (bool)value;
                        break;
                    case "SGLRCVD":
                        commitmentInsurance.GenLiabilityReceived = (bool)value;
                        break;
                    case "SGLRECD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.GenLiabReceivedDate = null;
                        }
                        else
                        { commitmentInsurance.GenLiabReceivedDate = (DateTime?)value; }

                        break;
                    case "SGLRECB":
                        commitmentInsurance.GenLiabReceivedBy = (string)value;
                        break;
                    case "SGLOVRD":
                        commitmentInsurance.GenLiabilityOverride = (bool)value;
                        break;
                    case "SUMCO":
                        commitmentInsurance.UmbrellaCompany = (string)value;
                        break;
                    case "SUMPCY":
                        commitmentInsurance.UmbrellaPolicy = (string)value;
                        break;
                    case "SUMEFFD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.UmbrellaEffectiveDate = null;
                        }
                        else
                        { commitmentInsurance.UmbrellaEffectiveDate = (DateTime?)value; }

                        break;
                    case "SUMEXPD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.UmbrellaExpirationDate = null;
                        }
                        else
                        { commitmentInsurance.UmbrellaExpirationDate = (DateTime?)value; }

                        break;
                    case "SUMLIM":
                        commitmentInsurance.UmbrellaLimit = (double)value;
                        break;
                    case "SUMPR":
                        commitmentInsurance.UmbrellaRequired = (bool)value;
                        break;
                    case "SUMRCVD":
                        commitmentInsurance.UmbrellaReceived = (bool)value;
                        break;
                    case "SUMRECD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.UmbrellaReceivedDate = null;
                        }
                        else
                        { commitmentInsurance.UmbrellaReceivedDate = (DateTime?)value; }

                        break;
                    case "SUMRECB":
                        commitmentInsurance.UmbrellaReceivedBy = (string)value;
                        break;
                    case "SUMOVRD":
                        commitmentInsurance.UmbrellaOverride = (bool)value;
                        break;
                    case "SM1CO":
                        commitmentInsurance.Miscellaneous1Company = (string)value;
                        break;
                    case "SM1PCY":
                        commitmentInsurance.Miscellaneous1Policy = (string)value;
                        break;
                    case "SM1EFFD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.Miscellanes1EffectvDat = null;
                        }
                        else
                        { commitmentInsurance.Miscellanes1EffectvDat = (DateTime?)value; }

                        break;
                    case "SM1EXPD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.Miscellanes1ExpirtnDat = null;
                        }
                        else
                        { commitmentInsurance.Miscellanes1ExpirtnDat = (DateTime?)value; }

                        break;
                    case "SM1LIM":
                        commitmentInsurance.Miscellaneous1Limit = (double)value;
                        break;
                    case "SM1PR":
                        commitmentInsurance.Miscellaneous1Required = (bool)value;
                        break;
                    case "SM1RCVD":
                        commitmentInsurance.Miscellaneous1Received = (bool)value;
                        break;
                    case "SM1RECD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.Miscellaneous1RecvdDat = null;
                        }
                        else
                        { commitmentInsurance.Miscellaneous1RecvdDat = (DateTime?)value; }

                        break;
                    case "SM1RECB":
                        commitmentInsurance.Miscellaneous1RecvedBy = (string)value;
                        break;
                    case "SM1OVRD":
                        commitmentInsurance.Miscellaneous1Override = (bool)value;
                        break;
                    case "SM2CO":
                        commitmentInsurance.Miscellaneous2Company = (string)value;
                        break;
                    case "SM2PCY":
                        commitmentInsurance.Miscellaneous2Policy = (string)value;
                        break;
                    case "SM2EFFD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.Miscellanes2EffectvDat = null;
                        }
                        else
                        { commitmentInsurance.Miscellanes2EffectvDat = (DateTime?)value; }

                        break;
                    case "SM2EXPD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.Miscellanes2ExpirtnDat = null;
                        }
                        else
                        { commitmentInsurance.Miscellanes2ExpirtnDat = (DateTime?)value; }

                        break;
                    case "SM2LIM":
                        commitmentInsurance.Miscellaneous2Limit = (double)value;
                        break;
                    case "SM2PR":
                        commitmentInsurance.Miscellaneous2Required = (bool)value;
                        break;
                    case "SM2RCVD":
                        commitmentInsurance.Miscellaneous2Received = (bool)value;
                        break;
                    case "SM2RECD":
                        if (value.GetType().Equals(typeof(System.DBNull)))
                        {
                            commitmentInsurance.Miscellaneous2RecvdDat = null;
                        }
                        else
                        { commitmentInsurance.Miscellaneous2RecvdDat = (DateTime?)value; }

                        break;
                    case "SM2RECB":
                        commitmentInsurance.Miscellaneous2RecvedBy = (string)value;
                        break;
                    case "SM2OVRD":
                        commitmentInsurance.Miscellaneous2Override = (bool)value;
                        break;
                    case "SDSTAMP":
                        // The incoming value contributes only its year, month and day, and the
                        // existing stamp supplies the time. For example, if the stamp holds some
                        // day at 14:30:05 and SDSTAMP brings another day at midnight, the result
                        // is that other day at 14:30:05.
                        DateTime tempDateStamp = (DateTime)value;
                        DateTime existingDateTimeStamp1 = commitmentInsurance.DateTimeStamp;
                        // The result is built from whole seconds, so milliseconds and ticks are
                        // dropped, and since no DateTimeKind is passed the result has Kind
                        // Unspecified. Because each stamp case keeps the other half, SDSTAMP and
                        // STSTAMP may arrive in either order and still combine into one full
                        // stamp.
                        commitmentInsurance.DateTimeStamp = new DateTime(tempDateStamp.Year, tempDateStamp.Month, tempDateStamp.Day, existingDateTimeStamp1.Hour, existingDateTimeStamp1.Minute, existingDateTimeStamp1.Second);
                        break;
                    case "STSTAMP":
                        // The mirror of the SDSTAMP case: only hour, minute and second come from
                        // the value. For example, a stamp of some day at 14:30:05 given an STSTAMP
                        // of 09:15:00 on any date becomes the original day at 09:15:00.
                        DateTime tempTimeStamp = (DateTime)value;
                        DateTime existingDateTimeStamp2 = commitmentInsurance.DateTimeStamp;
                        // The date half is read back from the current property, so this must run
                        // on the same entity instance that received SDSTAMP; on a different
                        // instance the date would come from whatever that instance held.
                        commitmentInsurance.DateTimeStamp = new DateTime(existingDateTimeStamp2.Year, existingDateTimeStamp2.Month, existingDateTimeStamp2.Day, tempTimeStamp.Hour, tempTimeStamp.Minute, tempTimeStamp.Second);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the value of a property from a business entity.
        /// </summary>
        /// <param name="dataObject">Business entity being updated.</param>
        /// <param name="fieldName">Name of the property being retrieved.</param>
        /// <returns>Property of the data field being retrieved.</returns>
        public object GetField(object dataObject, string fieldName)
        {
            // The same tolerant cast as in SetField; a mismatched or null object yields null for
            // every field name.
            ICommitmentInsuranceFlat commitmentInsurance = dataObject as ICommitmentInsuranceFlat;
            // null is also the result for a name that no case matches, so a null return cannot
            // tell an unknown column from a string property that is null.
            object returnValue = null;
            if (commitmentInsurance != null)
            {
                // The names and spellings here mirror SetField case for case, so a field written
                // under one name is read back under the same name.
                switch (fieldName)
                {
                    case "SUB":
                        returnValue = commitmentInsurance.Commitment;
                        break;
                    case "SDESC":
                        returnValue = commitmentInsurance.Description;
                        break;
                    case "SVENDOR":
                        returnValue = commitmentInsurance.Vendor;
                        break;
                    case "SJOB":
                        returnValue = commitmentInsurance.Job;
                        break;
                    case "SWCCO":
                        returnValue = commitmentInsurance.WorkersCompCompany;
                        break;
                    case "SWCPCY":
                        returnValue = commitmentInsurance.WorkersCompPolicy;
                        break;
                    case "SWCEFFD":
                        // A nullable DateTime holding no value boxes to a null reference, so an
                        // empty date comes back as null, not DBNull; a writer that needs DBNull
                        // must translate it. This holds for every date column below.
                        returnValue = commitmentInsurance.WorkersCompEffDate;
                        break;
                    case "SWCEXPD":
                        returnValue = commitmentInsurance.WorkersCompExpDate;
                        break;
                    case "SWCLIM":
                        // Limits come back as boxed doubles, the same type SetField requires, so a
                        // value read here can be passed straight back to SetField.
                        returnValue = commitmentInsurance.WorkersCompLimit;
                        break;
                    case "SWCPR":
                        returnValue = commitmentInsurance.WorkersCompRequired;
                        break;
                    case "SWCRCVD":
                        returnValue = commitmentInsurance.WorkersCompReceived;
                        break;
                    case "SWCRECD":
                        returnValue = commitmentInsurance.WorkCompReceivedDate;
                        break;
                    case "SWCRECB":
                        returnValue = commitmentInsurance.WorkersCompReceivedBy;
                        break;
                    case "SWCOVRD":
                        returnValue = commitmentInsurance.WorkersCompOverride;
                        break;
                    case "SATCO":
                        returnValue = commitmentInsurance.AutomobileCompany;
                        break;
                    case "SATPCY":
                        returnValue = commitmentInsurance.AutomobilePolicy;
                        break;
                    case "SATEFFD":
                        returnValue = commitmentInsurance.AutomobileEffectiveDate;
                        break;
                    case "SATEXPD":
                        returnValue = commitmentInsurance.AutomobileExpDate;
                        break;
                    case "SATLIM":
                        returnValue = commitmentInsurance.AutomobileLimit;
                        break;
                    case "SATPR":
                        returnValue = commitmentInsurance.AutomobileRequired;
                        break;
                    case "SATRCVD":
                        returnValue = commitmentInsurance.AutomobileReceived;
                        break;
                    case "SATRECD":
                        returnValue = commitmentInsurance.AutomobileReceivedDate;
                        break;
                    case "SATRECB":
                        returnValue = commitmentInsurance.AutomobileReceivedBy;
                        break;
                    case "SATOVRD":
                        returnValue = commitmentInsurance.AutomobileOverride;
                        break;
                    case "SGLCO":
                        returnValue = commitmentInsurance.GeneralLiabilityCompany;
                        break;
                    case "SGLPCY":
                        returnValue = commitmentInsurance.GeneralLiabilityPolicy;
                        break;
                    case "SGLEFFD":
                        returnValue = commitmentInsurance.GenLiabilityEffDate;
                        break;
                    case "SGLEXPD":
                        returnValue = commitmentInsurance.GenLiabilityExpDate;
                        break;
                    case "SGLLIM":
                        returnValue = commitmentInsurance.GeneralLiabilityLimit;
                        break;
                    case "SGLPR":
                        returnValue = commitmentInsurance.GenLiabilityRequired;
                        break;
                    case "SGLRCVD":
                        returnValue = commitmentInsurance.GenLiabilityReceived;
                        break;
                    case "SGLRECD":
                        returnValue = commitmentInsurance.GenLiabReceivedDate;
                        break;
                    case "SGLRECB":
                        returnValue = commitmentInsurance.GenLiabReceivedBy;
                        break;
                    case "SGLOVRD":
                        returnValue = commitmentInsurance.GenLiabilityOverride;
                        break;
                    case "SUMCO":
                        returnValue = commitmentInsurance.UmbrellaCompany;
                        break;
                    case "SUMPCY":
                        returnValue = commitmentInsurance.UmbrellaPolicy;
                        break;
                    case "SUMEFFD":
                        returnValue = commitmentInsurance.UmbrellaEffectiveDate;
                        break;
                    case "SUMEXPD":
                        returnValue = commitmentInsurance.UmbrellaExpirationDate;
                        break;
                    case "SUMLIM":
                        returnValue = commitmentInsurance.UmbrellaLimit;
                        break;
                    case "SUMPR":
                        returnValue = commitmentInsurance.UmbrellaRequired;
                        break;
                    case "SUMRCVD":
                        returnValue = commitmentInsurance.UmbrellaReceived;
                        break;
                    case "SUMRECD":
                        returnValue = commitmentInsurance.UmbrellaReceivedDate;
                        break;
                    case "SUMRECB":
                        returnValue = commitmentInsurance.UmbrellaReceivedBy;
                        break;
                    case "SUMOVRD":
                        returnValue = commitmentInsurance.UmbrellaOverride;
                        break;
                    case "SM1CO":
                        returnValue = commitmentInsurance.Miscellaneous1Company;
                        break;
                    case "SM1PCY":
                        returnValue = commitmentInsurance.Miscellaneous1Policy;
                        break;
                    case "SM1EFFD":
                        returnValue = commitmentInsurance.Miscellanes1EffectvDat;
                        break;
                    case "SM1EXPD":
                        returnValue = commitmentInsurance.Miscellanes1ExpirtnDat;
                        break;
                    case "SM1LIM":
                        returnValue = commitmentInsurance.Miscellaneous1Limit;
                        break;
                    case "SM1PR":
                        returnValue = commitmentInsurance.Miscellaneous1Required;
                        break;
                    case "SM1RCVD":
                        returnValue = commitmentInsurance.Miscellaneous1Received;
                        break;
                    case "SM1RECD":
                        returnValue = commitmentInsurance.Miscellaneous1RecvdDat;
                        break;
                    case "SM1RECB":
                        returnValue = commitmentInsurance.Miscellaneous1RecvedBy;
                        break;
                    case "SM1OVRD":
                        returnValue = commitmentInsurance.Miscellaneous1Override;
                        break;
                    case "SM2CO":
                        returnValue = commitmentInsurance.Miscellaneous2Company;
                        break;
                    case "SM2PCY":
                        returnValue = commitmentInsurance.Miscellaneous2Policy;
                        break;
                    case "SM2EFFD":
                        returnValue = commitmentInsurance.Miscellanes2EffectvDat;
                        break;
                    case "SM2EXPD":
                        returnValue = commitmentInsurance.Miscellanes2ExpirtnDat;
                        break;
                    case "SM2LIM":
                        returnValue = commitmentInsurance.Miscellaneous2Limit;
                        break;
                    case "SM2PR":
                        returnValue = commitmentInsurance.Miscellaneous2Required;
                        break;
                    case "SM2RCVD":
                        returnValue = commitmentInsurance.Miscellaneous2Received;
                        break;
                    case "SM2RECD":
                        returnValue = commitmentInsurance.Miscellaneous2RecvdDat;
                        break;
                    case "SM2RECB":
                        returnValue = commitmentInsurance.Miscellaneous2RecvedBy;
                        break;
                    case "SM2OVRD":
                        returnValue = commitmentInsurance.Miscellaneous2Override;
                        break;
                    case "SDSTAMP":
                        // Both stamp columns return the whole DateTimeStamp, date and time
                        // together; a caller that stores the date and time columns separately has
                        // to take the part it needs.
                        returnValue = commitmentInsurance.DateTimeStamp;
                        break;
                    case "STSTAMP":
                        returnValue = commitmentInsurance.DateTimeStamp;
                        break;
                }
            }

            // The boxed property value, or null when the object or name did not match.
            return returnValue;
        }
        #endregion

        #region IDataMapperNotesAndAttachments Members

        /// <summary>
        /// Returns an array of link columns.
        /// </summary>
        /// <param name="dataObject">Data object from which to retrieve link columns.</param>
        /// <returns>Link columns for a business entity.</returns>
        public ArrayList GetLinks(object dataObject)
        {
            // Notes and links go through separate calls from the column fields, and each method
            // repeats the type check on its own, so a mismatched object makes GetLinks return
            // null.
            ICommitmentInsuranceFlat commitmentInsurance = dataObject as ICommitmentInsuranceFlat;
            ArrayList returnValue = null;
            if (commitmentInsurance != null)
            {
                // Returns whatever the entity's Links property holds, which may itself be null.
                returnValue = commitmentInsurance.Links;
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the User Notes assoicated with a business entity.
        /// </summary>
        /// <param name="dataObject">Data object from which to retrieve text for a user note.</param>
        /// <returns>Notes assoicated with a business entity.</returns>
        public string GetNotes(object dataObject)
        {
            ICommitmentInsuranceFlat commitmentInsurance = dataObject as ICommitmentInsuranceFlat;
            // Unlike GetLinks, a mismatched object yields string.Empty here rather than null, so
            // callers treat the two defaults differently.
            string returnValue = string.Empty;
            if (commitmentInsurance != null)
            {
                // The entity's own Notes value replaces the empty default, so null is still
                // possible if the property holds null.
                returnValue = commitmentInsurance.Notes;
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the links array for the data object.
        /// </summary>
        /// <param name="dataObject">Data object for which to retrieve links.</param>
        /// <param name="value">Collection of link columns.</param>
        public void SetLinks(object dataObject, ArrayList value)
        {
            ICommitmentInsuranceFlat commitmentInsurance = dataObject as ICommitmentInsuranceFlat;
            if (commitmentInsurance != null)
            {
                // The list passed in is assigned directly to the property; a mismatched object
                // ignores the value without error, as SetField does.
                commitmentInsurance.Links = value;
            }
        }

        /// <summary>
        /// Sets the notes for the data object.
        /// </summary>
        /// <param name="dataObject">Data object for which to retrieve notes.</param>
        /// <param name="value">Text of user notes for the data object.</param>
        public void SetNotes(object dataObject, string value)
        {
            ICommitmentInsuranceFlat commitmentInsurance = dataObject as ICommitmentInsuranceFlat;
            if (commitmentInsurance != null)
            {
                // Any string, including null or empty, is passed straight to the entity; nothing
                // is checked or trimmed here, and a mismatched object again makes the call a
                // no-op.
                commitmentInsurance.Notes = value;
            }
        }

        #endregion
    }
}
