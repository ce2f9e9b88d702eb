/*
 * Holds a commitment, an item number and a job as plain settable properties behind
 * ICommitmentItemJobSearch; nothing is validated or derived.
 */
using System;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL.HelperEntitites
{
    class CommitmentItemJobSearch : ICommitmentItemJobSearch
    {
        #region Fields

        private string _Commitment;
        /// <summary>
        /// UInt16, so item numbers range from 0 to 65535; a wider integer must be converted before
        /// it is assigned.
        /// </summary>
        private UInt16 _ItemNumber;
        private string _Job;
        
        #endregion

        #region Properties
        public string Commitment
        {
            get { return _Commitment; }
            set { _Commitment = value; }
        }

        public UInt16 ItemNumber
        {
            get { return _ItemNumber; }
            set { _ItemNumber = value; }
        }

        public string Job
        {
            get { return _Job; }
            set { _Job = value; }
        }

        #endregion
    }
}
