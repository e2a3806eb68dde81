/*
 * Resolves integer tokens to strings stored encrypted in an embedded manifest resource, caching
 * each result in a lock-guarded dictionary. The first lookup opens the resource, reads a header
 * that selects either one fixed key or per-entry keys, and takes the assembly's public key token.
 * Each token XORed with a constant gives a stream offset, where the key data, a length word and
 * the ciphertext lie. ByteCipher decrypts the bytes, the token bytes may be XORed in, and the text
 * is decoded. After 377 entries the reader is closed and later lookups read the cache without
 * locking.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static class StringResolver
{
	private static BinaryReader reader;

	private static byte[] fixedKey;

	private static short keyLength;

	private static bool hashMode;

	private static byte[] publicKeyToken;

	private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(377);

	private static bool allLoaded;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string LookupString(int token)
	{
		string value;
		// Once allLoaded is set the dictionary is no longer written, so reads can skip the lock;
		// an unknown token then returns null.
		if (allLoaded)
		{
			cache.TryGetValue(token, out value);
			return value;
		}
		string value2;
		Dictionary<int, string> obj2;
		Monitor.Enter(obj2 = cache);
		try
		{
			if (cache.TryGetValue(token, out value2))
			{
				return value2;
			}
			if (reader == null)
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				hashMode = false;
				reader = new BinaryReader(executingAssembly.GetManifestResourceStream("\u200A\u2005\u2006\u2009\u200A\u2007\u2001\u2007\u2000\u200A"));
				short num = (short)(reader.ReadInt16() ^ 17332);
				// A zero first word means no shared key: the next word gives a common key length,
				// or -1 when each entry stores its own length.
				if (num == 0)
				{
					keyLength = (short)(reader.ReadInt16() ^ -23018);
				}
				else
				{
					fixedKey = reader.ReadBytes((int)num);
				}
				AssemblyName name = executingAssembly.GetName();
				publicKeyToken = name.GetPublicKeyToken();
				// An empty token is treated as none, so an assembly without one skips the extra
				// XOR pass.
				if (publicKeyToken != null && publicKeyToken.Length == 0)
				{
					publicKeyToken = null;
				}
			}
			int num2 = token ^ -698494726;
			reader.BaseStream.Position = num2;
			byte[] array;
			if (fixedKey != null)
			{
				array = fixedKey;
			}
			else
			{
				short num4;
				if (keyLength == -1)
				{
					num4 = (short)(reader.ReadInt16() ^ -28297 ^ num2);
				}
				else
				{
					num4 = keyLength;
				}
				array = ((num4 != 0) ? reader.ReadBytes((int)num4) : null);
			}
			int num5 = reader.ReadInt32() ^ num2 ^ 154110934;
			// The top bit of the length word marks text stored one byte per char; clearing it
			// leaves the byte count.
			bool flag = (num5 & int.MinValue) != 0;
			if (flag)
			{
				num5 &= int.MaxValue;
			}
			byte[] array2 = ByteCipher.Decrypt(array, reader.ReadBytes(num5));
			if ((publicKeyToken != null) != hashMode)
			{
				for (int i = 0; i < num5; i++)
				{
					byte b = publicKeyToken[i & 7];
					// Rotates the token byte left by 3; for example, 0x81 becomes 0x0C.
					b = (byte)((b << 3) | (b >> 5));
					array2[i] = (byte)(array2[i] ^ b);
				}
			}
			if (flag && !hashMode)
			{
				char[] array3 = new char[num5];
				for (int j = 0; j < num5; j++)
				{
					array3[j] = (char)array2[j];
				}
				value2 = new string(array3);
			}
			else
			{
				value2 = Encoding.Unicode.GetString(array2, 0, array2.Length);
			}
			if (hashMode)
			{
				value2 = ((token + num5) ^ 936568).ToString("X");
			}
			value2 = string.Intern(value2);
			cache.Add(token, value2);
			// Once 377 distinct tokens are cached, the reader and key material are released and
			// lookups switch to lock-free reads.
			if (cache.Count == 377)
			{
				reader.Close();
				reader = null;
				publicKeyToken = null;
				fixedKey = null;
				allLoaded = true;
			}
			return value2;
		}
		finally
		{
			Monitor.Exit(obj2);
		}
	}
}
