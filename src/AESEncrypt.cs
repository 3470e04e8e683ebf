using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the protected cells of the save tables: AES (CBC, PKCS7) with a fixed key and IV over
/// UTF-8 text, written as Base64. The same text always gives the same cipher text, so callers may
/// compare cipher texts (Buy_Item does).
/// </summary>
[Serializable]
public class AESEncrypt
{
	private static readonly byte[] key = Encoding.UTF8.GetBytes("SaveTable-Key-7Qm2Xv9Lr4Tz8Kp3Wn");
	private static readonly byte[] iv = Encoding.UTF8.GetBytes("SaveTable-IV-5Hd");

	public static string EncryptString(string tx)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = key;
			return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(tx), iv));
		}
	}

	/// <summary>
	/// Text that is not a cipher text of this key throws (FormatException or
	/// CryptographicException), as the callers expect only cells written by EncryptString.
	/// </summary>
	public static string DecryptString(string code)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = key;
			return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(code), iv));
		}
	}
}
