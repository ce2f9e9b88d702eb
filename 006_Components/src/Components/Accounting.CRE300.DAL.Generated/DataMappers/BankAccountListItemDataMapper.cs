namespace Sage.CRE300.Accounting.DAL
{
    using System;
    using System.Collections.Generic;
    using Sage.CRE300.Accounting.Domain;
    using Sage.Data.CRE;

    /// <summary>
    /// Default data mapper for the Bank Account List Item business entity.
    /// </summary>
    public class BankAccountListItemDataMapper : IDataMapper
    {
        #region INotifyLoadData Members

        /// <summary>
        /// Provides notification to the entity that a BeginLoadData action is being initiated.
        /// </summary>
        /// <param name="dataObject">Data object being processed during entity processing.</param>
        public void BeginLoadData(object dataObject)
        {
            // Load notifications are optional. An object that does not implement INotifyLoadData,
            // null included, is skipped without error, so this mapper also works with plain
            // entities.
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
            // This follows the same rule as BeginLoadData: only objects that implement
            // INotifyLoadData are told the load has ended.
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
            // Each call builds a new list, so callers may change it freely. Every name here must
            // match a case label in SetField and GetField exactly, because a string switch
            // compares case-sensitively. A name with no matching case is silently ignored there.
            List<string> list = new List<string>();
            list.Add("BANKACC");
            list.Add("BDESC");
            list.Add("BPRVALD");
            list.Add("BRECVLD");
            list.Add("BAPVALD");
            list.Add("BPMVALD");
            list.Add("BRMVALD");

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
            // Only key 0 exists, and it holds the account column alone. Any other key number
            // throws NotImplementedException.
            switch (keyNum)
            {
                case 0:
                    list.Add("BANKACC");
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
            // An object that is not an IBankAccountListItem, null included, is ignored without
            // error. So is a field name with no case below.
            IBankAccountListItem bankAccListItem = dataObject as IBankAccountListItem;
            if (bankAccListItem != null)
            {
                switch (fieldName)
                {
                    case "BANKACC":
                        bankAccListItem.BankAccount = (string)value;
                        break;
                    case "BDESC":
                        bankAccListItem.Description = (string)value;
                        break;
                    // Unboxing needs a boxed bool exactly. DBNull or a boxed integer throws
                    // InvalidCastException, so these flag columns must never arrive empty.
                    case "BPRVALD":
                        bankAccListItem.ValidPRBankAccount = (bool)value;
                        break;
                    case "BRECVLD":
                        bankAccListItem.ValidRcvblsBankAcct = (bool)value;
                        break;
                    case "BAPVALD":
                        bankAccListItem.ValidAPBankAccount = (bool)value;
                        break;
                    case "BPMVALD":
                        bankAccListItem.ValidPMBankAccount = (bool)value;
                        break;
                    case "BRMVALD":
                        bankAccListItem.ValidRMBankAccount = (bool)value;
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
            // Null comes back both for an object of the wrong type and for an unknown field name,
            // so a null result does not show which one happened. The five flags come back boxed as
            // bool.
            IBankAccountListItem bankAccListItem = dataObject as IBankAccountListItem;
            object returnValue = null;
            if (bankAccListItem != null)
            {
                switch (fieldName)
                {
                    case "BANKACC":
                        returnValue = bankAccListItem.BankAccount;
                        break;
                    case "BDESC":
                        returnValue = bankAccListItem.Description;
                        break;
                    case "BPRVALD":
                        returnValue = bankAccListItem.ValidPRBankAccount;
                        break;
                    case "BRECVLD":
                        returnValue = bankAccListItem.ValidRcvblsBankAcct;
                        break;
                    case "BAPVALD":
                        returnValue = bankAccListItem.ValidAPBankAccount;
                        break;
                    case "BPMVALD":
                        returnValue = bankAccListItem.ValidPMBankAccount;
                        break;
                    case "BRMVALD":
                        returnValue = bankAccListItem.ValidRMBankAccount;
                        break;
                }
            }

            return returnValue;
        }
        #endregion
    }
}
