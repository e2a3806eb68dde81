/*
 * Encrypts and decrypts strings with Triple DES. The UTF-8 text is transformed in one call and
 * carried as Base64. Both directions build the cipher from the key string through CreateProvider,
 * so only the same key string reverses a value.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public static class TripleDesCipher
{
	public static string Encrypt(string text, string key)
	{
		using (TripleDESCryptoServiceProvider provider = CreateProvider(key))
		{
			byte[] data = Encoding.UTF8.GetBytes(text);
			// PKCS7 pads the data to whole 8-byte blocks: a 5-byte text becomes 8 bytes, shown as
			// 12 Base64 characters, and an empty text still yields one full block.
			return Convert.ToBase64String(provider.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
		}
	}

	public static string Decrypt(string text, string key)
	{
		using (TripleDESCryptoServiceProvider provider = CreateProvider(key))
		{
			// Text that is not Base64 throws FormatException here; a different key makes
			// TransformFinalBlock throw or return garbled text.
			byte[] data = Convert.FromBase64String(text);
			return Encoding.UTF8.GetString(provider.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
		}
	}

	private static TripleDESCryptoServiceProvider CreateProvider(string key)
	{
		TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
		using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
		{
			// MD5 always yields 16 bytes, a key length Triple DES accepts, so a key string of any
			// length maps to a usable key.
			provider.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
		}
		// ECB uses no IV, so the provider's random IV has no effect, and two providers built from
		// the same key decrypt each other's output.
		provider.Mode = CipherMode.ECB;
		provider.Padding = PaddingMode.PKCS7;
		return provider;
	}
}
