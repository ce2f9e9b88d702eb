using System;
using System.Collections;
using System.IO;
using Sage.Messaging;
using Sage.MINOVIO.CypressDVAAdapters;
using Sage.MINOVIO.CypressUIAdapters;
using Sage.MINOVIO.DMBusiness;
using Sage.MINOVIO.DMCommon;
using Sage.MINOVIO.DMData;
using Sage.Xml;
using Xunit;

namespace BackEnd.Tests
{
	/// <summary>The pieces the document-management (005) jobs rest on: index bags, enum spellings, DocuVault values, queues, messages, settings.</summary>
	[Collection("Document management")]
	public class DocumentManagementTests
	{
		private static DMIndexesCollection Indexes(params object[] nameValues)
		{
			DMIndexesCollection idxs = new DMIndexesCollection();
			for (int i = 0; i < nameValues.Length; i += 2)
				idxs.Add((string)nameValues[i], nameValues[i + 1]);
			return idxs;
		}

		private static string Folder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "backend-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		[Fact]
		public void DefaultSettingsLoadThroughTheConfigurationMediator()
		{
			XmlFilePersistBase.SettingsFolder = Folder();
			ConfigurationMediator.ClearStaticInstance();
			ConfigurationMediator cm = ConfigurationMediator.Instance();
			Assert.Equal("TS_APInvoice", DVAUpdateDoc.GetAPDocType(cm).DocumentTypeId);
			Assert.Equal("TS_Unlinked", cm.DocumentTypeList.FindFromDescription("unlinked").DocumentTypeId);
			Assert.False(cm.IsDirty());
		}

		[Fact]
		public void MergeKeepsTheReceiversValuesAndAddsTheOthers()
		{
			DMIndexesCollection dv = Indexes("TS_Vendor", "V1", "TS_Title", "from DV");
			DMIndexesCollection merged = dv.Merge(Indexes("TS_VENDOR", "V2", "TS_Job", "J1", "TS_Job", "J2"));
			Assert.Equal("V1", merged.GetSingleValue("TS_Vendor"));
			Assert.Equal(1, ((DMIndexValuesCollection)merged["TS_Vendor"]).Count);
			Assert.Equal(2, ((DMIndexValuesCollection)merged["TS_Job"]).Count);
			Assert.Equal(3, merged.Count);
			Assert.Equal(2, dv.Count);
		}

		[Fact]
		public void IndexEqualityCloneAndMultipleValues()
		{
			DMIndexesCollection a = Indexes("TS_Staff", "Ann", "TS_Staff", "Bob", "TS_Amount", 5.0);
			Assert.True(a.IndexesAreEqual(Indexes("ts_amount", "5", "TS_Staff", "Bob", "TS_Staff", "Ann")));
			Assert.False(a.IndexesAreEqual(Indexes("TS_Staff", "Ann", "TS_Amount", 5.0)));
			Assert.False(a.IndexesAreEqual(Indexes("TS_Staff", "Ann", "TS_Staff", "Bob", "TS_Amount", 6.0)));

			DMIndexesCollection copy = (DMIndexesCollection)a.Clone();
			copy.Add("TS_Staff", "Cy");
			copy["TS_Amount"] = 7.0;
			Assert.Equal(2, ((DMIndexValuesCollection)a["TS_Staff"]).Count);
			Assert.Equal(5.0, a.GetSingleValue("TS_Amount"));
			Assert.Equal(3, ((DMIndexValuesCollection)copy["TS_Staff"]).Count);

			copy["TS_Staff"] = a["TS_Staff"];
			Assert.True(((DMIndexValuesCollection)copy["TS_Staff"]).ObjectsAreEqual((DMIndexValuesCollection)a["TS_Staff"]));
			copy.Remove("ts_staff");
			Assert.Null(copy["TS_Staff"]);
			Assert.Null(copy.GetSingleValue("TS_Staff"));
		}

		[Fact]
		public void SpellingsOfOneValueAreOneValue()
		{
			Assert.Equal(StampTypes.Received, StampTypes.stReceived);
			Assert.Equal(StampTypes.Received, StampTypes.ReceivedStampId);
			Assert.Equal(StampTypes.Reviewed, StampTypes.ReviewStampId);
			Assert.Equal(StampTypes.Approved, StampTypes.ApprovalStampId);
			Assert.Equal(StampActiveVals.TRUE, StampActiveVals.Active);
			Assert.Equal(CypressDocType.Document, CypressDocType.DOCUMENT);
			Assert.Equal(CypressAdapter.CypressReturnCodes.NoError, CypressAdapter.CypressReturnCodes.eSUCCESS);
			Assert.Equal(CypressPermissions.CPT_NoPermissions, CypressPermissions.None);
			Assert.Equal(CypressPermissions.CPT_AllowRead | CypressPermissions.CPT_AllowPropertiesRead, CypressPermissions.View | CypressPermissions.Read);
		}

		[Fact]
		public void CypressValueConversions()
		{
			Assert.Equal(1.0, Convert.ToDouble(CypressTypeConverter.GetCypressBoolean("True")));
			Assert.Equal(0.0, Convert.ToDouble(CypressTypeConverter.GetCypressBoolean("false")));
			Assert.True(CypressTypeConverter.GetBooleanFromCypressBoolean(1.0));
			Assert.True(CypressTypeConverter.GetBooleanFromCypressBoolean("Y"));
			Assert.False(CypressTypeConverter.GetBooleanFromCypressBoolean(0.0));
			Assert.False(CypressTypeConverter.GetBooleanFromCypressBoolean(null));

			DateTime due = new DateTime(2024, 3, 4);
			double cypressDate = (double)CypressTypeConverter.GetCypressDate(due);
			Assert.Equal(due.ToOADate(), cypressDate);
			Assert.Equal(cypressDate, (double)CypressTypeConverter.GetCypressDate(CypressTypeConverter.GetFormattedDateFromCypressDate(cypressDate)));
			double withTime = new DateTime(2024, 3, 4, 13, 45, 10).ToOADate();
			Assert.Equal(withTime, (double)CypressTypeConverter.GetCypressDate(CypressTypeConverter.GetFormattedDateFromCypressDate(withTime)), 6);
		}

		[Fact]
		public void TheQueueHandedOutIsLiveAndOutlivesTheManager()
		{
			TSMessageQueueManager.StoreFolder = Folder();
			TSMessageQueueManager writer = new TSMessageQueueManager();
			writer.AddMessage(DMMessageHelper.GetQueuedMtdWithQReason(new MessageTypeDescriptor("SynchWithSageSecurity").Xml, "ServicesNA", "SageSecurity"), "SageSecurity");
			writer.AddMessage(DMMessageHelper.GetQueuedMtdWithQReason("Retry", new MessageTypeDescriptor("PayableInvoiceChanged").Xml, "ServicesNA", "APInvoice"), "APInvoice");
			writer.AddMessage(new MessageTypeDescriptor("SynchWithSageSecurity").Xml, "SageSecurity");

			TSMessageQueueManager mgr = new TSMessageQueueManager();
			SortedList queue = mgr.GetQueue("SageSecurity");
			Assert.Equal(2, queue.Count);
			object first = queue.GetKey(0), second = queue.GetKey(1);
			Assert.Equal("SageSecurity", mgr.GetMessage(first, "SageSecurity").MessageSource);
			Assert.Equal("ServicesNA", mgr.GetMessage(first, "SageSecurity").QueueReason);
			Assert.Null(mgr.GetMessage(second, "SageSecurity").QueueReason);

			foreach (DictionaryEntry entry in queue)
				mgr.SetMessageXml(entry.Key, "SageSecurity", DMMessageHelper.GetQueuedMtdWithQReason(new MessageTypeDescriptor("Changed").Xml, "ServicesNA", "SageSecurity"));
			Assert.Equal("ServicesNA", mgr.GetMessage(second, "SageSecurity").QueueReason);
			mgr.RemoveMessage(first, "SageSecurity");
			Assert.Single(queue);

			SortedList reread = new TSMessageQueueManager().GetQueue("SageSecurity");
			Assert.Single(reread);
			Assert.Equal("Changed", new MessageTypeDescriptorReader(((MessageQueueItem)reread.GetByIndex(0)).MsgXml).MessageId);
			Assert.Equal("Retry", new MessageTypeDescriptorReader(((MessageQueueItem)new TSMessageQueueManager().GetQueue("APInvoice").GetByIndex(0)).MsgXml)[DMMessageHelper.InnerQueueReasonParam]);
		}

		[Fact]
		public void EscapedXmlRidesInAMessageAndComesBack()
		{
			string inner = "<CypressDocId Id=\"7\" Type=\"Document\" ParentName=\"A&amp;B 'q'\" />";
			MessageTypeDescriptor mtd = new MessageTypeDescriptor("DVAUpdate");
			mtd["CypressDocId"] = XmlStringEscape.Escape(inner);
			MessageTypeDescriptorReader reader = new MessageTypeDescriptorReader(mtd.Xml);
			Assert.Equal("DVAUpdate", reader.MessageId);
			Assert.Equal(inner, XmlStringEscape.UnEscape(reader["CypressDocId"]));
			Assert.Equal("A&B 'q'", CypressDocId.FromXml(XmlStringEscape.UnEscape(reader["CypressDocId"])).ParentName);
			Assert.Null(reader["MutexID"]);
		}

		[Fact]
		public void ResponsesCarryReturnValuesAndErrors()
		{
			MessageResponseCollection ok = new MessageResponseCollection(new SuccessResponse("CypressSecurity", "<x/>").Xml);
			Assert.Equal(0, ok.ErrorCount);
			Assert.Equal("<x/>", ok.Successes.Find("CypressSecurity").ReturnParams.Item(0).Value);
			Assert.Null(ok.Successes.Find("Other"));

			MessageResponseCollection failed = new MessageResponseCollection(new ErrorResponse("DVAUpdate", new DMBaseException("no such document")).Xml);
			Assert.Equal(1, failed.ErrorCount);
			Assert.Contains("no such document", Assert.Throws<MessageResponseErrorException>(() => failed.ThrowExceptionIfErrorExists()).Message);
		}
	}
}
