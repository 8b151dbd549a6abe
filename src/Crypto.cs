using System;
using System.IO;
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

	/// <summary>
	/// Event data for cryptoEventHandler. Nothing reads a member of it.
	/// </summary>
	public class CryptoEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Decrypts a whole data file (Dic3.enc, Dic4.enc) to text. The file is Rijndael cipher of the
	/// text in Encoding.Default, under the key and IV that Rawy's Encrypt/Decrypt derive from a
	/// password.
	/// </summary>
	public class CryptoManager
	{
		private byte[] Key;
		private byte[] IV;

		public CryptoManager()
		{}

		public void getKeysFromPassword(string Password)
		{
			PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
				new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
			0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00});
			Key = pdb.GetBytes(32);
			IV = pdb.GetBytes(16);
		}

		/// <summary>
		/// Decrypts the file at Path and sets reader to a reader over its text.
		/// </summary>
		public void DecryptData_to_TEXT(string Path, ref StreamReader reader)
		{
			Rijndael alg = Rijndael.Create();
			alg.Key = Key;
			alg.IV = IV;
			MemoryStream ms = new MemoryStream();
			CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
			byte[] cipherData = File.ReadAllBytes(Path);
			cs.Write(cipherData, 0, cipherData.Length);
			cs.Close();
			reader = new StreamReader(new MemoryStream(ms.ToArray()), System.Text.Encoding.Default);
		}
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
