using System.Security.Cryptography;
using System.Collections;



namespace LANNOVIA
{
	/// <summary>
	/// Signature for handlers receiving CryptoEventArgs.
	/// </summary>
	public delegate void cryptoEventHandler(object sender, CryptoEventArgs e);

	public enum CryptoEventType
	{
		Message,
		FileProgress
	}

}

class HashtableStore
{
	/// <summary>
	/// Process-wide tables reachable from anywhere in the assembly.
	/// </summary>
	internal static Hashtable FirstTable;
	internal static Hashtable SecondTable;
}
