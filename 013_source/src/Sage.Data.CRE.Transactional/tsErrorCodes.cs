namespace Sage.Data.CRE.Transactional
{
	/// <summary>
	/// The engine's status codes (the value a TSIO/XIO call returns and tsio_last_error reports).
	/// </summary>
	public enum tsErrorCodes
	{
		None = 0,
		EndOfFile = 1,
		InvalidKey = 2,
		DuplicateKey = 3,
		RecordLocked = 4,
		FileError = 5,
		SystemError = 6,
		IOError = 7
	}
}
