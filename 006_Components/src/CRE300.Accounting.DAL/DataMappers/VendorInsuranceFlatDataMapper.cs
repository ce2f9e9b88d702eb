/*
 * Maps between named flat fields and an IVendorInsuranceFlat object, one field at a time, so
 * generic record code can load and save a vendor's insurance data. GetFields lists 60 field names
 * and GetKeyFields gives the key for key number 0. SetField and GetField switch on those same
 * names to move boxed values into or out of the matching properties. BeginLoadData and EndLoadData
 * forward to the object when it implements INotifyLoadData, and notes and links pass straight
 * through. An object of any other type makes each method a no-op or return null or empty.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Sage.CRE300.Accounting.Domain;

namespace Sage.CRE300.Accounting.DAL
{
	/// <summary>
	/// Holds no state, so one instance can serve any number of vendor insurance objects; all data
	/// lives on the object passed to each call.
	/// </summary>
	public class VendorInsuranceFlatDataMapper : Sage.Data.CRE.IDataMapper, Sage.Data.CRE.IDataMapperNotesAndAttachments
	{
		/// <summary>
		/// Forwards only when the object implements INotifyLoadData; any other object, null
		/// included, makes the as cast yield null and the call a no-op.
		/// </summary>
		public void BeginLoadData(object dataObject)
		{
      Sage.Data.CRE.INotifyLoadData notifyLoadDataObject = dataObject as Sage.Data.CRE.INotifyLoadData;
			if (notifyLoadDataObject != null)
        notifyLoadDataObject.BeginLoadData();
		}

		/// <summary>
		/// Uses the same type test as BeginLoadData and does not check that a matching begin call
		/// came first.
		/// </summary>
		public void EndLoadData(object dataObject)
		{
      Sage.Data.CRE.INotifyLoadData notifyLoadDataObject = dataObject as Sage.Data.CRE.INotifyLoadData;
			if (notifyLoadDataObject != null)
        notifyLoadDataObject.EndLoadData();
		}

		/// <summary>
		/// Builds a new list on every call, so a caller may change the result without affecting
		/// later calls. Each name here has a case in both SetField and GetField; a name added here
		/// without those cases would be silently skipped on set and read back as null.
		/// </summary>
		public IEnumerable<string> GetFields()
		{
      return new List<string>(new string[] {"VENDOR",
         "VTYPE",
         "VUSELW",
         "VGLIPR",
         "VGLRPC",
         "VGLICMP",
         "VGLIPOL",
         "VGLIRD",
         "VGLOVRD",
         "VGLIEFF",
         "VGLIEXP",
         "VGLILIM",
         "VAIPR",
         "VAIRPC",
         "VAICMP",
         "VAIPOL",
         "VAIRD",
         "VAIOVRD",
         "VAIEFF",
         "VAIEXP",
         "VAILIM",
         "VWCIPR",
         "VWCRPC",
         "VWCICMP",
         "VWCIPOL",
         "VWCRD",
         "VWCOVRD",
         "VWCIEFF",
         "VWCIEXP",
         "VWCILIM",
         "VUIPR",
         "VUIRPC",
         "VUICMP",
         "VUIPOL",
         "VUIRD",
         "VUOVRD",
         "VUIEFF",
         "VUIEXP",
         "VUILIM",
         "VCOMPID",
         "VDSTMP",
         "VTSTMP",
         "VM1IPR",
         "VM1RPC",
         "VM1ICMP",
         "VM1IPOL",
         "VM1RD",
         "VM1OVRD",
         "VM1IEFF",
         "VM1IEXP",
         "VM1ILIM",
         "VM2IPR",
         "VM2IRPC",
         "VM2ICMP",
         "VM2IPOL",
         "VM2IRD",
         "VM2OVRD",
         "VM2IEFF",
         "VM2IEXP",
         "VM2ILIM"});
		}

		/// <summary>
		/// Only key number 0 is supported, and it consists of VENDOR alone; every other number
		/// throws NotImplementedException rather than returning an empty list.
		/// </summary>
		public IEnumerable<string> GetKeyFields(int keyNum)
		{
			List<string> recordkeys = new List<string>();
			switch (keyNum)
			{
        case 0: //Master Vendor Record
          recordkeys.Add("VENDOR");
          break;
				default:
					throw new NotImplementedException();
			}

			return recordkeys;
		}

		/// <summary>
		/// Assigns one field by name. The value arrives boxed and each case unboxes it with an
		/// exact cast, so its runtime type must match the property: DBNull for a string, bool or
		/// double field throws InvalidCastException. Names outside the list, and objects that are
		/// not IVendorInsuranceFlat, are ignored without error.
		/// </summary>
		public void SetField(object dataObject, string fieldName, object value)
		{
      // The as cast yields null for a wrong type or a null object, which turns the whole call into
      // a no-op instead of throwing.
      IVendorInsuranceFlat iVendorInsFlat = dataObject as IVendorInsuranceFlat;
			if (iVendorInsFlat != null)
			{
        // String switch labels are compared exactly and case-sensitively, so field names must
        // match them character for character, including irregular ones such as VGLRPC beside
        // VAIRPC, or VM1RPC beside VM2IRPC.
        switch (fieldName) 
        {
          case "VENDOR":
            iVendorInsFlat.Vendor = (string)value;
            break;
          // Unboxes to Int16 only; a value boxed as Int32 fails the cast even when the number fits
          // in 16 bits.
          case "VTYPE":
            iVendorInsFlat.Type = (Int16)value;
            break;
          // Flags unbox as bool, so a numeric 0 or 1 fails the cast.
          case "VUSELW":
            iVendorInsFlat.ReceivesLienWaiver = (bool)value;
            break;
          case "VGLIPR":
            iVendorInsFlat.GenLiabInsProofReq = (bool)value;
            break;
          case "VGLRPC":
            iVendorInsFlat.GenLiabInsReqPerCommitment = (bool)value;
            break;
          case "VGLICMP":
            iVendorInsFlat.GLInsCompany = (string)value;
            break;
          case "VGLIPOL":
            iVendorInsFlat.GLInsPolicyNumber = (string)value;
            break;
          case "VGLIRD":
            // Date fields are the only ones that accept DBNull, which becomes a null date; any
            // other value must be a boxed DateTime, which unboxes into DateTime?. A null value, as
            // opposed to DBNull, throws NullReferenceException at GetType.
            if (value.GetType() == typeof(DBNull)) 
            { 
              iVendorInsFlat.GenLiabInsReceivedDt = null;
            }
            else
            {
              iVendorInsFlat.GenLiabInsReceivedDt = (DateTime?)value;
            }
            break;
          case "VGLOVRD":
            iVendorInsFlat.GenLiabInsOverride = (bool)value;
            break;
          case "VGLIEFF":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.GLInsEffectiveDt = null;
            }
            else
            {
              iVendorInsFlat.GLInsEffectiveDt = (DateTime?)value;
            }
            break;            
          case "VGLIEXP":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.GLInsExpirationDt = null;
            }
            else
            {
              iVendorInsFlat.GLInsExpirationDt = (DateTime?)value;
            }
            break;
          // Limits unbox as double, so a decimal or integer value fails the cast; DBNull is not
          // handled here, unlike the three date fields above.
          case "VGLILIM":
            iVendorInsFlat.GLInsLimit = (double)value;
            break;
          // The VAI group repeats the VGL layout of nine fields: flags, company, policy, received
          // date, override, effective and expiration dates, then limit, with only the dates
          // mapping DBNull to null.
          case "VAIPR":
            iVendorInsFlat.AutoInsProofReq = (bool)value;
            break;
          case "VAIRPC":
            iVendorInsFlat.AutoInsRequirePerCommitment = (bool)value;
            break;
          case "VAICMP":
            iVendorInsFlat.AutoInsCompany = (string)value;
            break;
          case "VAIPOL":
            iVendorInsFlat.AutoInsPolicyNum = (string)value;
            break;
          case "VAIRD":
            if (value.GetType() == typeof(DBNull))
            { 
              iVendorInsFlat.AutoInsReceivedDt = null;
            }
            else
            {
              iVendorInsFlat.AutoInsReceivedDt = (DateTime?)value;
            }
            break;
          case "VAIOVRD":
            iVendorInsFlat.AutoInsOverride = (bool)value;
            break;
          case "VAIEFF":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.AutoInsEffectDt = null;
            }
            else
            {
              iVendorInsFlat.AutoInsEffectDt = (DateTime?)value;
            }
            break;            
          case "VAIEXP":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.AutoInsExpirDt = null;
            }
            else
            {
              iVendorInsFlat.AutoInsExpirDt = (DateTime?)value;
            }
            break;
          case "VAILIM":
            iVendorInsFlat.AutoInsLimit = (double)value;
            break;
          case "VWCIPR":
            iVendorInsFlat.WorkCompInsProofReq = (bool)value;
            break;
          case "VWCRPC":
            iVendorInsFlat.WorkCompRequirePerCommitment = (bool)value;
            break;
          case "VWCICMP":
            iVendorInsFlat.WorkCompInsCmpany = (string)value;
            break;
          case "VWCIPOL":
            iVendorInsFlat.WorkCompPolicyNum = (string)value;
            break;
          case "VWCRD":
            if (value.GetType() == typeof(DBNull))
            { 
              iVendorInsFlat.WorkCompInsReceivedDt = null;
            }
            else
            {
              iVendorInsFlat.WorkCompInsReceivedDt = (DateTime?)value;
            }
            break;
          case "VWCOVRD":
            iVendorInsFlat.WorkCompInsOverride = (bool)value;
            break;
          case "VWCIEFF":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.WorkCompEffectDt = null;
            }
            else
            {
              iVendorInsFlat.WorkCompEffectDt = (DateTime?)value;
            }
            break;            
          case "VWCIEXP":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.WorkCompExpirDt = null;
            }
            else
            {
              iVendorInsFlat.WorkCompExpirDt = (DateTime?)value;
            }
            break;
          case "VWCILIM":
            iVendorInsFlat.WorkCompInsLimit = (double)value;
            break;
          // The VU group again has nine fields, but its override label is VUOVRD, not VUIOVRD.
          case "VUIPR":
            iVendorInsFlat.UmbrellaInsProofReq = (bool)value;
            break;
          case "VUIRPC":
            iVendorInsFlat.UmbRequirePerCommitment = (bool)value;
            break;
          case "VUICMP":
            iVendorInsFlat.UmbrellaInsCompany = (string)value;
            break;
          case "VUIPOL":
            iVendorInsFlat.UmbInsPolicyNum = (string)value;
            break;
          case "VUIRD":
            if (value.GetType() == typeof(DBNull))
            { 
              iVendorInsFlat.UmbInsReceivedDt = null;
            }
            else
            {
              iVendorInsFlat.UmbInsReceivedDt = (DateTime?)value;
            }
            break;
          case "VUOVRD":
            iVendorInsFlat.UmbrellaInsOverride = (bool)value;
            break;
          case "VUIEFF":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.UmbInsEffectiveDt = null;
            }
            else
            {
              iVendorInsFlat.UmbInsEffectiveDt = (DateTime?)value;
            }
            break;            
          case "VUIEXP":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.UmbInsExpirDt = null;
            }
            else
            {
              iVendorInsFlat.UmbInsExpirDt = (DateTime?)value;
            }
            break;
          case "VUILIM":
            iVendorInsFlat.UmbrellaInsLimit = (double)value;
            break;
          // Copied as a string; like the other string fields it accepts null but throws on DBNull.
          case "VCOMPID":
            iVendorInsFlat.ABCompanyID = (string)value;
            break;
          // VDSTMP and VTSTMP both write the single DateTimeStamp property. This case keeps the
          // stamp's current hour, minute and second and takes only year, month and day from value.
          // Example: a stamp holding day A at 08:15:00, given a value on day B at any time,
          // becomes day B at 08:15:00.
          case "VDSTMP":
            DateTime tDateDStp = (DateTime)value;
            iVendorInsFlat.DateTimeStamp = new DateTime(tDateDStp.Year, tDateDStp.Month, tDateDStp.Day, iVendorInsFlat.DateTimeStamp.Hour, iVendorInsFlat.DateTimeStamp.Minute, iVendorInsFlat.DateTimeStamp.Second);            
            break;
          // Mirror of VDSTMP: keeps the stamp's date and takes only hour, minute and second from
          // value, so the two fields may be set in either order. Example: day B at 08:15:00 given
          // 14:30:05 becomes day B at 14:30:05. Milliseconds are dropped in both cases, and DBNull
          // throws.
          case "VTSTMP":
            DateTime tTimeDStp = (DateTime)value;
            iVendorInsFlat.DateTimeStamp = new DateTime(iVendorInsFlat.DateTimeStamp.Year, iVendorInsFlat.DateTimeStamp.Month, iVendorInsFlat.DateTimeStamp.Day, tTimeDStp.Hour, tTimeDStp.Minute, tTimeDStp.Second);            
            break;
          // The VM1 properties have irregular spellings (Miscellanes1, Misclln1, Miscellns1,
          // Miscellans1) that must be kept exactly as the interface declares them; the labels here
          // are VM1RPC and VM1RD.
          case "VM1IPR":
            iVendorInsFlat.Miscellanes1InsPrfReq = (bool)value;
            break;
          case "VM1RPC":
            iVendorInsFlat.Misclln1InsReqperCmp = (bool)value;
            break;
          case "VM1ICMP":
            iVendorInsFlat.Miscellaneous1InsCmpny = (string)value;
            break;
          case "VM1IPOL":
            iVendorInsFlat.Miscellns1InsPolcyNum = (string)value;
            break;
          case "VM1RD":
            if (value.GetType() == typeof(DBNull))
            { 
              iVendorInsFlat.Miscellans1InsRecvdDt = null;
            }
            else
            {
              iVendorInsFlat.Miscellans1InsRecvdDt = (DateTime?)value;
            }
            break;
          case "VM1OVRD":
            iVendorInsFlat.Miscellaneous1InsOvrrd = (bool)value;
            break;
          case "VM1IEFF":
              if (value.GetType() == typeof(DBNull))
              {
                  iVendorInsFlat.Miscellns1InsEffctvDt = null;
              }
              else
              {
                  iVendorInsFlat.Miscellns1InsEffctvDt = (DateTime?)value;
              }
              break;
          case "VM1IEXP":
            if (value.GetType() == typeof(DBNull))
            {
                iVendorInsFlat.Miscellanes1InsExprDt = null;
            }
            else
            {
                iVendorInsFlat.Miscellanes1InsExprDt = (DateTime?)value;
            }
            break;
          case "VM1ILIM":
            iVendorInsFlat.Miscellaneous1InsLimit = (double)value;
            break;
          // The VM2 group uses VM2IRPC and VM2IRD where VM1 uses VM1RPC and VM1RD, so labels
          // cannot be derived from one group's pattern.
          case "VM2IPR":
            iVendorInsFlat.Miscellanes2InsPrfReq = (bool)value;
            break;
          case "VM2IRPC":
            iVendorInsFlat.Misclln2InsReqperCmp = (bool)value;
            break;
          case "VM2ICMP":
            iVendorInsFlat.Miscellaneous2InsCmpny = (string)value;
            break;
          case "VM2IPOL":
            iVendorInsFlat.Miscellns2InsPolcyNum = (string)value;
            break;
          case "VM2IRD":
            if (value.GetType() == typeof(DBNull))
            { 
              iVendorInsFlat.Miscellans2InsRecvdDt = null;
            }
            else
            {
              iVendorInsFlat.Miscellans2InsRecvdDt = (DateTime?)value;
            }
            break;
          case "VM2OVRD":
            iVendorInsFlat.Miscellaneous2InsOvrrd = (bool)value;
            break;
          case "VM2IEFF":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.Miscellns2InsEffctvDt = null;
            }
            else
            {
              iVendorInsFlat.Miscellns2InsEffctvDt = (DateTime?)value;
            }
            break;            
          case "VM2IEXP":
            if (value.GetType() == typeof(DBNull))
            {
              iVendorInsFlat.Miscellanes2InsExprDt = null;
            }
            else
            {
              iVendorInsFlat.Miscellanes2InsExprDt = (DateTime?)value;
            }
            break;
          // Last case; a name matching no label falls out of the switch and leaves the object
          // unchanged.
          case "VM2ILIM":
            iVendorInsFlat.Miscellaneous2InsLimit = (double)value;
            break;
		    }
			}
		}

		/// <summary>
		/// Reads one field by name and returns it boxed. Unknown names and objects that are not
		/// IVendorInsuranceFlat both return null, so a null result alone does not show that the
		/// field exists and is empty.
		/// </summary>
		public object GetField(object dataObject, string fieldName)
		{  
			object fieldValue = null;
      IVendorInsuranceFlat iVendorInsFlat = dataObject as IVendorInsuranceFlat;
			if (iVendorInsFlat != null)
			{
				switch (fieldName)
				{
					case "VENDOR":
            fieldValue = iVendorInsFlat.Vendor;
						break;
          case "VTYPE":
            fieldValue = iVendorInsFlat.Type;
            break;
          case "VUSELW":
            fieldValue = iVendorInsFlat.ReceivesLienWaiver;
            break;
          case "VGLIPR":
            fieldValue = iVendorInsFlat.GenLiabInsProofReq;
            break;
          case "VGLRPC":
            fieldValue = iVendorInsFlat.GenLiabInsReqPerCommitment;
            break;
          case "VGLICMP":
            fieldValue = iVendorInsFlat.GLInsCompany;
            break;
          case "VGLIPOL":
            fieldValue = iVendorInsFlat.GLInsPolicyNumber;
            break;
          // A DateTime? without a value boxes to null, not DBNull, so empty dates come back as
          // null even though SetField expects DBNull for them.
          case "VGLIRD":
            fieldValue = iVendorInsFlat.GenLiabInsReceivedDt;
            break;
          case "VGLOVRD":
            fieldValue = iVendorInsFlat.GenLiabInsOverride;
            break;
          case "VGLIEFF":
            fieldValue = iVendorInsFlat.GLInsEffectiveDt;
            break;
          case "VGLIEXP":
            fieldValue = iVendorInsFlat.GLInsExpirationDt;
            break;
          // Bool and double properties box to their exact types, which matches the casts SetField
          // applies when the value is written back.
          case "VGLILIM":
            fieldValue = iVendorInsFlat.GLInsLimit;
            break;
          case "VAIPR":
            fieldValue = iVendorInsFlat.AutoInsProofReq;
            break;
          case "VAIRPC":
            fieldValue = iVendorInsFlat.AutoInsRequirePerCommitment;
            break;
          case "VAICMP":
            fieldValue = iVendorInsFlat.AutoInsCompany;
            break;
          case "VAIPOL":
            fieldValue = iVendorInsFlat.AutoInsPolicyNum;
            break;
          case "VAIRD":
            fieldValue = iVendorInsFlat.AutoInsReceivedDt;
            break;
          case "VAIOVRD":
            fieldValue = iVendorInsFlat.AutoInsOverride;
            break;
          case "VAIEFF":
            fieldValue = iVendorInsFlat.AutoInsEffectDt;
            break;
          case "VAIEXP":
            fieldValue = iVendorInsFlat.AutoInsExpirDt;
            break;
          case "VAILIM":
            fieldValue = iVendorInsFlat.AutoInsLimit;
            break;
          case "VWCIPR":
            fieldValue = iVendorInsFlat.WorkCompInsProofReq;
            break;
          case "VWCRPC":
            fieldValue = iVendorInsFlat.WorkCompRequirePerCommitment;
            break;
          case "VWCICMP":
            fieldValue = iVendorInsFlat.WorkCompInsCmpany;
            break;
          case "VWCIPOL":
            fieldValue = iVendorInsFlat.WorkCompPolicyNum;
            break;
          case "VWCRD":
            fieldValue = iVendorInsFlat.WorkCompInsReceivedDt;
            break;
          case "VWCOVRD":
            fieldValue = iVendorInsFlat.WorkCompInsOverride;
            break;
          case "VWCIEFF":
            fieldValue = iVendorInsFlat.WorkCompEffectDt;
            break;
          case "VWCIEXP":
            fieldValue = iVendorInsFlat.WorkCompExpirDt;
            break;
          case "VWCILIM":
            fieldValue = iVendorInsFlat.WorkCompInsLimit;
            break;
          case "VUIPR":
            fieldValue = iVendorInsFlat.UmbrellaInsProofReq;
            break;
          case "VUIRPC":
            fieldValue = iVendorInsFlat.UmbRequirePerCommitment;
            break;
          case "VUICMP":
            fieldValue = iVendorInsFlat.UmbrellaInsCompany;
            break;
          case "VUIPOL":
            fieldValue = iVendorInsFlat.UmbInsPolicyNum;
            break;
          case "VUIRD":
            fieldValue = iVendorInsFlat.UmbInsReceivedDt;
            break;
          case "VUOVRD":
            fieldValue = iVendorInsFlat.UmbrellaInsOverride;
            break;
          case "VUIEFF":
            fieldValue = iVendorInsFlat.UmbInsEffectiveDt;
            break;
          case "VUIEXP":
            fieldValue = iVendorInsFlat.UmbInsExpirDt;
            break;
          case "VUILIM":   
            fieldValue = iVendorInsFlat.UmbrellaInsLimit;
            break;
          case "VCOMPID":
            fieldValue = iVendorInsFlat.ABCompanyID;
            break;
          // VDSTMP and VTSTMP both return the whole DateTimeStamp, date and time together; the
          // split into halves happens only in SetField.
          case "VDSTMP":
            fieldValue = iVendorInsFlat.DateTimeStamp;
            break;
          case "VTSTMP":
            fieldValue = iVendorInsFlat.DateTimeStamp;
            break;
          case "VM1IPR":
            fieldValue = iVendorInsFlat.Miscellanes1InsPrfReq;
            break;
          case "VM1RPC":
            fieldValue = iVendorInsFlat.Misclln1InsReqperCmp;
            break;
          case "VM1ICMP":
            fieldValue = iVendorInsFlat.Miscellaneous1InsCmpny;
            break;
          case "VM1IPOL":
            fieldValue = iVendorInsFlat.Miscellns1InsPolcyNum;
            break;
          case "VM1RD":
            fieldValue = iVendorInsFlat.Miscellans1InsRecvdDt;
            break;
          case "VM1OVRD":
            fieldValue = iVendorInsFlat.Miscellaneous1InsOvrrd;
            break;
          case "VM1IEFF":
            fieldValue = iVendorInsFlat.Miscellns1InsEffctvDt;
            break;
          case "VM1IEXP":
            fieldValue = iVendorInsFlat.Miscellanes1InsExprDt;
            break;
          case "VM1ILIM":
            fieldValue = iVendorInsFlat.Miscellaneous1InsLimit;
            break;
          case "VM2IPR":
            fieldValue = iVendorInsFlat.Miscellanes2InsPrfReq;
            break;
          case "VM2IRPC":
            fieldValue = iVendorInsFlat.Misclln2InsReqperCmp;
            break;
          case "VM2ICMP":
            fieldValue = iVendorInsFlat.Miscellaneous2InsCmpny;
            break;
          case "VM2IPOL":
            fieldValue = iVendorInsFlat.Miscellns2InsPolcyNum;
            break;
          case "VM2IRD":
            fieldValue = iVendorInsFlat.Miscellans2InsRecvdDt;
            break;
          case "VM2OVRD":
            fieldValue = iVendorInsFlat.Miscellaneous2InsOvrrd;
            break;
          case "VM2IEFF":
            fieldValue = iVendorInsFlat.Miscellns2InsEffctvDt;
            break;
          case "VM2IEXP":
            fieldValue = iVendorInsFlat.Miscellanes2InsExprDt;
            break;
          case "VM2ILIM":
            fieldValue = iVendorInsFlat.Miscellaneous2InsLimit;
            break;
        }
			}

			// Still null when no case matched or the object had the wrong type.
			return fieldValue;
		}

		/// <summary>
		/// Returns the object's Links property as is, or null for any other object.
		/// </summary>
		public ArrayList GetLinks(object dataObject)
		{
      IVendorInsuranceFlat iVendorInsFlat = dataObject as IVendorInsuranceFlat;
			ArrayList links = null;

			if (iVendorInsFlat != null)
				links = iVendorInsFlat.Links;

			return links;
		}

		/// <summary>
		/// Returns string.Empty, not null, when the object is not an IVendorInsuranceFlat;
		/// otherwise whatever Notes holds.
		/// </summary>
		public string GetNotes(object dataObject)
		{
      IVendorInsuranceFlat iVendorInsFlat = dataObject as IVendorInsuranceFlat;
			string notes = string.Empty;

			if (iVendorInsFlat != null)
				notes = iVendorInsFlat.Notes;

			return notes;
		}

		/// <summary>
		/// Assigns value as given, null included; objects of another type are left untouched.
		/// </summary>
		public void SetLinks(object dataObject, ArrayList value)
		{
      IVendorInsuranceFlat iVendorInsFlat = dataObject as IVendorInsuranceFlat;

			if (iVendorInsFlat != null)
				iVendorInsFlat.Links = value;
		}

		/// <summary>
		/// Same type test as SetLinks; null or empty notes are stored without checks.
		/// </summary>
		public void SetNotes(object dataObject, string value)
		{
      IVendorInsuranceFlat iVendorInsFlat = dataObject as IVendorInsuranceFlat;

			if (iVendorInsFlat != null)
				iVendorInsFlat.Notes = value;
		}		
	}
}
