/// <summary>
/// Decrypts data in place by XORing each byte with key byte 1, the previous input byte plus 3, and
/// a keystream; the keystream generator is seeded from key bytes 0 and 2 and the length, and yields
/// two bytes per step.
/// </summary>
internal static class ByteCipher
{
	public static byte[] Decrypt(byte[] key, byte[] data)
	{
		byte b = key[1];
		int num = data.Length;
		byte b2 = (byte)((num + 11) ^ (b + 7));
		uint num2 = (uint)(key[0] | (key[2] << 8)) + ((uint)b2 << 3);
		ushort num3 = 0;
		for (int i = 0; i < num; i++)
		{
			if ((i & 1) == 0)
			{
				num2 = num2 * 214013 + 2531011;
				num3 = (ushort)(num2 >> 16);
			}
			byte b3 = (byte)num3;
			num3 = (ushort)(num3 >> 8);
			byte b4 = data[i];
			data[i] = (byte)(b4 ^ b ^ (b2 + 3) ^ b3);
			b2 = b4;
		}
		return data;
	}
}
