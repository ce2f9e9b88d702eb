/*
 * Maps between named flat fields and an IVendorMiscFlat object so generic record code can read and
 * write one VendorMisc record field by field. GetFields lists 18 names, GetKeyFields gives the key
 * columns for key numbers 0 and 54, and SetField and GetField switch on the same names to move
 * boxed values in and out of the object's properties. BeginLoadData and EndLoadData forward to the
 * object when it implements INotifyLoadData, and notes and links pass through unchanged. Objects
 * of any other type make each call a no-op or return null or empty.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	/// <summary>
	/// Stateless; every call works only on the object it is given.
	/// </summary>
	public class VendorMiscFlatDataMapper : Sage.Data.CRE.IDataMapper, Sage.Data.CRE.IDataMapperNotesAndAttachments
	{
		public void BeginLoadData(object dataObject)
		{
      Sage.Data.CRE.INotifyLoadData notifyLoadDataObject = dataObject as Sage.Data.CRE.INotifyLoadData;
			if (notifyLoadDataObject != null)
        notifyLoadDataObject.BeginLoadData();
		}

		public void EndLoadData(object dataObject)
		{
      Sage.Data.CRE.INotifyLoadData notifyLoadDataObject = dataObject as Sage.Data.CRE.INotifyLoadData;
			if (notifyLoadDataObject != null)
        notifyLoadDataObject.EndLoadData();
		}

		/// <summary>
		/// Builds a fresh list on each call; every name has matching cases in SetField and
		/// GetField, and must match them exactly because the switch compares case-sensitively.
		/// </summary>
		public IEnumerable<string> GetFields()
		{
      return new List<string>(new string[] {"VMID",
        "VMVEND",	
        "VMREQD",	
        "VMRECD",	
        "VMRECBY",	
        "VMOVRRD",	
        "VMREQNJ",	
        "VMREQFC",	
        "VMCERTN",	
        "VMDESC",	
        "VMTYPE",	
        "VMJUR",	
        "VMEFFD",	
        "VMRECDT",	
        "VMEXPD",	
        "VMOSTMP",	
        "VMDSTMP",	
        "VMTSTMP" });
		}

		/// <summary>
		/// Key 0 is VMID alone; key 54 is VMVEND followed by VMID, and that order is the key's
		/// column order. Any other number throws NotImplementedException.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> recordkeys = new List<string>();
			switch (keyNum)
			{
        case 0: // Vendor Misc Record
          recordkeys.Add("VMID");
          break;
        case 54: 
				  recordkeys.Add("VMVEND");
				  recordkeys.Add("VMID");
				  break;
				default:
					throw new NotImplementedException();
			}

			return recordkeys;
		}

		/// <summary>
		/// Values must be boxed with the exact property type: VMID as double, flags as bool, text
		/// as string. Only the three date fields accept DBNull, mapping it to null; a null value
		/// for a date field throws at GetType.
		/// </summary>
		public void SetField(object dataObject, string fieldName, object value)
		{
      IVendorMiscFlat iVendorMiscFlat = dataObject as IVendorMiscFlat;
			if (iVendorMiscFlat != null)
			{
        switch (fieldName)
        {
          // VMId is a double, so an id arriving as a boxed integer fails the unboxing cast.
          case "VMID":
            iVendorMiscFlat.VMId = (double)value;
            break;
          case "VMVEND":
            iVendorMiscFlat.VMVendor = (string)value;
            break;
          case "VMREQD":
            iVendorMiscFlat.VMRequired = (bool)value;
            break;
          case "VMRECD":
            iVendorMiscFlat.VMReceived = (bool)value;
            break;
          case "VMRECBY":
            iVendorMiscFlat.VMReceivedBy = (string)value;
            break;
          case "VMOVRRD":
            iVendorMiscFlat.VMOverride = (bool)value;
            break;
          case "VMREQNJ":
            iVendorMiscFlat.VMRequiredOnJob = (bool)value;
            break;
          case "VMREQFC":
            iVendorMiscFlat.VMRequiredForFinalCompliance = (bool)value;
            break;
          case "VMCERTN":
            iVendorMiscFlat.VMCertificateNumber = (string)value;
            break;
          case "VMDESC":
            iVendorMiscFlat.VMDescription = (string)value;
            break;
          case "VMTYPE":
            iVendorMiscFlat.VMComplianceType = (string)value;
            break;
          case "VMJUR":
            iVendorMiscFlat.VMJurisdiction = (string)value;
            break;
          case "VMEFFD":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorMiscFlat.VMEffectiveDate = null;
            }
            else
            {
              iVendorMiscFlat.VMEffectiveDate = (DateTime?)value;
            }
            break;
          case "VMRECDT":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorMiscFlat.VMDateReceived = null;
            }
            else
            {
              iVendorMiscFlat.VMDateReceived = (DateTime?)value;
            }
            break;
          case "VMEXPD":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorMiscFlat.VMDateExpired = null;
            }
            else
            {
              iVendorMiscFlat.VMDateExpired = (DateTime?)value;
            }
            break;
          // OperatorStamp is plain text and, unlike the two stamp fields after it, is stored apart
          // from DateTimeStamp.
          case "VMOSTMP":
            iVendorMiscFlat.OperatorStamp = (string)value;
            break;
          // VMDSTMP keeps the stamp's time and replaces its date, while VMTSTMP keeps the date and
          // replaces hour, minute and second; milliseconds are lost. Example: a stamp at day A
          // 09:00:00 given VMTSTMP 17:45:10 becomes day A 17:45:10.
          case "VMDSTMP":
            DateTime tDateDStp = (DateTime)value;
            iVendorMiscFlat.DateTimeStamp = new DateTime(tDateDStp.Year, tDateDStp.Month, tDateDStp.Day, iVendorMiscFlat.DateTimeStamp.Hour, iVendorMiscFlat.DateTimeStamp.Minute, iVendorMiscFlat.DateTimeStamp.Second);            
            break;
          case "VMTSTMP":
            DateTime tTimeDStp = (DateTime)value;
            iVendorMiscFlat.DateTimeStamp = new DateTime(iVendorMiscFlat.DateTimeStamp.Year, iVendorMiscFlat.DateTimeStamp.Month, iVendorMiscFlat.DateTimeStamp.Day, tTimeDStp.Hour, tTimeDStp.Minute, tTimeDStp.Second);            
            break;
        }
			}
		}

		/// <summary>
		/// Unknown names and wrong object types return null; empty dates also return null because a
		/// DateTime? without a value boxes to null, not DBNull.
		/// </summary>
		public object GetField(object dataObject, string fieldName)
		{  
			object fieldValue = null;
        IVendorMiscFlat iVendorMiscFlat = dataObject as IVendorMiscFlat;
			if (iVendorMiscFlat != null)
			{
				switch (fieldName)
				{
          case "VMID":
            fieldValue = iVendorMiscFlat.VMId;
            break;
          case "VMVEND":
            fieldValue = iVendorMiscFlat.VMVendor;
            break;
          case "VMREQD":
            fieldValue = iVendorMiscFlat.VMRequired;
            break;
          case "VMRECD":
            fieldValue = iVendorMiscFlat.VMReceived;
            break;
          case "VMRECBY":
            fieldValue = iVendorMiscFlat.VMReceivedBy;
            break;
          case "VMOVRRD":
            fieldValue = iVendorMiscFlat.VMOverride;
            break;
          case "VMREQNJ":
            fieldValue = iVendorMiscFlat.VMRequiredOnJob;
            break;
          case "VMREQFC":
            fieldValue = iVendorMiscFlat.VMRequiredForFinalCompliance;
            break;
          case "VMCERTN":
            fieldValue = iVendorMiscFlat.VMCertificateNumber;
            break;
          case "VMDESC":
            fieldValue = iVendorMiscFlat.VMDescription;
            break;
          case "VMTYPE":
            fieldValue = iVendorMiscFlat.VMComplianceType;
            break;
          case "VMJUR":
            fieldValue = iVendorMiscFlat.VMJurisdiction;
            break;
          case "VMEFFD":
            fieldValue = iVendorMiscFlat.VMEffectiveDate;
            break;
          case "VMRECDT":
            fieldValue = iVendorMiscFlat.VMDateReceived;
            break;
          case "VMEXPD":
            fieldValue = iVendorMiscFlat.VMDateExpired;
            break;
          case "VMOSTMP":
            fieldValue = iVendorMiscFlat.OperatorStamp;
            break;
          // Both stamp names return the whole DateTimeStamp, not only its date or time half.
          case "VMDSTMP":
            fieldValue = iVendorMiscFlat.DateTimeStamp;
            break;
          case "VMTSTMP":
            fieldValue = iVendorMiscFlat.DateTimeStamp;
            break;
        }
			}

			return fieldValue;
		}

		/// <summary>
		/// Returns Links as the object holds it, or null for another type, whereas GetNotes returns
		/// string.Empty in that case.
		/// </summary>
		public ArrayList GetLinks(object dataObject)
		{
      IVendorMiscFlat iVendorMiscFlat = dataObject as IVendorMiscFlat;
			ArrayList links = null;

			if (iVendorMiscFlat != null)
				links = iVendorMiscFlat.Links;

			return links;
		}

		public string GetNotes(object dataObject)
		{
      IVendorMiscFlat iVendorMiscFlat = dataObject as IVendorMiscFlat;
			string notes = string.Empty;

			if (iVendorMiscFlat != null)
				notes = iVendorMiscFlat.Notes;

			return notes;
		}

		/// <summary>
		/// SetLinks and SetNotes store value unchecked, null included, and skip objects that are
		/// not IVendorMiscFlat.
		/// </summary>
		public void SetLinks(object dataObject, ArrayList value)
		{
      IVendorMiscFlat iVendorMiscFlat = dataObject as IVendorMiscFlat;

			if (iVendorMiscFlat != null)
				iVendorMiscFlat.Links = value;
		}

		public void SetNotes(object dataObject, string value)
		{
      IVendorMiscFlat iVendorMiscFlat = dataObject as IVendorMiscFlat;

			if (iVendorMiscFlat != null)
				iVendorMiscFlat.Notes = value;
		}		
	}
}
