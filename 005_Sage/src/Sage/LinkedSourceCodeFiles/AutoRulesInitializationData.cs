/*
 * Lists symmetric cipher choices, with None pinned at zero and each value given explicitly.
 */
namespace Sage.LinkedSourceCodeFiles
{
	internal enum CryptoAlgorithm : int {
		None = 0,
		DES = 1,
		RC2 = 2,
		Rijndael = 3,
		TripleDES = 4,
	}
}
