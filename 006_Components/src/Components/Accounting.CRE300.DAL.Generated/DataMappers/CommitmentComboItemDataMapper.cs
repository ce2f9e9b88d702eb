namespace Sage.CRE300.Accounting.DAL
{
    using System;
    using System.Collections.Generic;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE;

    /// <summary>
    /// Default data mapper for the Commitment Combo Item business entity.
    /// </summary>
    public class CommitmentComboItemDataMapper : IDataMapper
    {
        #region INotifyLoadData Members

        /// <summary>
        /// Provides notification to the entity that a BeginLoadData action is being initiated.
        /// </summary>
        /// <param name="dataObject">Data object being processed during entity processing.</param>
        public void BeginLoadData(object dataObject)
        {
            // An entity that lacks INotifyLoadData gets no notification and raises no error.
            INotifyLoadData dataObjectINotifyLoadData = dataObject as INotifyLoadData;
            if (dataObjectINotifyLoadData != null)
            {
                dataObjectINotifyLoadData.BeginLoadData();
            }
        }

        /// <summary>
        /// Provides notification to the entity that a EndLoadData action is being initiated.
        /// </summary>
        /// <param name="dataObject">Data object being processed during entity processing.</param>
        public void EndLoadData(object dataObject)
        {
            INotifyLoadData dataObjectINotifyLoadData = dataObject as INotifyLoadData;
            if (dataObjectINotifyLoadData != null)
            {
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
            // Each call returns a new list. These four names must appear with the same spelling as
            // case labels in SetField and GetField, or they are silently ignored there.
            List<string> list = new List<string>();
            list.Add("SUB");
            list.Add("SDESC");
            list.Add("SVENDOR");
            list.Add("SCLOSED");

            return list;
        }
    
        /// <summary>
        /// Retrieves the key data fields corresponding to a key number.
        /// </summary>
        /// <param name="keyNum">Key number identifying a list of key data fields.</param>
        /// <returns>Collection of data fields corresponding to the key number.</returns>
        public IEnumerable<string> GetKeyFields(int keyNum)
        {
            List<string> list = new List<string>();
            // The key numbers are not contiguous. Key 0 is the commitment alone, and key 2 is
            // vendor then commitment, the reverse of their order in GetFields. Key 1 and every
            // other number throw NotImplementedException, so a loop that stops at the first throw
            // never reaches key 2.
            switch (keyNum)
            {
                case 0:
                    list.Add("SUB");
                    break;

                case 2:
                    list.Add("SVENDOR");
                    list.Add("SUB");
                    break;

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
            // An object that is not an ICommitmentComboItem, null included, is ignored without
            // error, as is an unknown field name.
            ICommitmentComboItem commitmentComboItem = dataObject as ICommitmentComboItem;
            if (commitmentComboItem != null)
            {
                switch (fieldName)
                {
                    case "SUB":
                        commitmentComboItem.Commitment = (string)value;
                        break;
                    case "SDESC":
                        commitmentComboItem.Description = (string)value;
                        break;
                    case "SVENDOR":
                        commitmentComboItem.Vendor = (string)value;
                        break;
                    // Closed must arrive as a boxed bool. DBNull or a boxed integer throws
                    // InvalidCastException.
                    case "SCLOSED":
                        commitmentComboItem.Closed = (bool)value;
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
            // Null is returned for a wrong object type or an unknown field name. Closed comes back
            // boxed as bool.
            ICommitmentComboItem commitmentComboItem = dataObject as ICommitmentComboItem;
            object returnValue = null;
            if (commitmentComboItem != null)
            {
                switch (fieldName)
                {
                    case "SUB":
                        returnValue = commitmentComboItem.Commitment;
                        break;
                    case "SDESC":
                        returnValue = commitmentComboItem.Description;
                        break;
                    case "SVENDOR":
                        returnValue = commitmentComboItem.Vendor;
                        break;
                    case "SCLOSED":
                        returnValue = commitmentComboItem.Closed;
                        break;
                }
            }

            return returnValue;
        }
        #endregion
    }
}
