namespace Sage.MINOVIO.DMCommon
{
	/// <summary>The four DM stamps; the spellings of the API generations share one value each (0 Coding/header, 1 Received, 2 Reviewed, 3 Approved).</summary>
	public enum StampTypes
	{
		Coding = 0,
		Received = 1,
		Reviewed = 2,
		Approved = 3,
		stCoding = Coding,
		stReceived = Received,
		stReviewed = Reviewed,
		stApproved = Approved,
		CodingStampId = Coding,
		ReceivedStampId = Received,
		ReviewStampId = Reviewed,
		ApprovalStampId = Approved,
		eStampByPage = 10,
		eStampByBatch = 11
	}

	/// <summary>Whether a stamp on a document is the active (editable) one.</summary>
	public enum StampActiveVals
	{
		FALSE = 0,
		TRUE = 1,
		Active = TRUE
	}

	/// <summary>Stamp transparency on the image.</summary>
	public enum TransparencyVals
	{
		OFF = 0,
		ON = 1
	}

	/// <summary>Kinds of DocuVault objects.</summary>
	public enum CypressDocType
	{
		Document = 0,
		Batch = 1,
		Page = 2,
		DOCUMENT = Document
	}

	/// <summary>DocuVault index kinds: text or numeric (numbers, dates, booleans).</summary>
	public enum DVIndexType
	{
		DVInvalidEntry = 0,
		DVIndex = 1,
		DVNumericIndex = 2
	}
}
