/*
 * Checks a three-part license against values read from this machine. Instances of a management
 * class whose flag property is true supply identifier strings, which are read once into a static
 * cache. The license passes only when three things hold: its decrypted first part equals one of
 * those identifiers, its decrypted second part parses to a date at least a whole day ahead, and
 * its third part equals a fixed string encrypted with the first part's key. GetConcatenatedValues
 * returns just the first such identifier.
 */
using System;
using System.Management;

public sealed class LicenseValidator
{
	/// <summary>
	/// Filled on the first IsLicenseValid call and reused by every later call.
	/// </summary>
	private static string[] cachedValues;

	public LicenseValidator()
	{
	}

	public string[] GetAvailableValues()
	{
		ManagementClass managementClass = new ManagementClass(StringResolver.LookupString(-698484492));
		ManagementObjectCollection instances = managementClass.GetInstances();
		// Room for five values; slots not filled stay null, and IsLicenseValid skips null slots.
		string[] array = new string[5];
		int num = 0;
		using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = instances.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ManagementObject val = (ManagementObject)enumerator.Current;
				if ((bool)val[StringResolver.LookupString(-698484532)])
				{
					array[num] = val[StringResolver.LookupString(-698484548)].ToString();
					num++;
				}
			}
			return array;
		}
	}

	public bool IsLicenseValid(string[] values)
	{
		bool flag = false;
		bool flag2 = false;
		bool flag3 = false;
		bool flag4 = false;
		if (cachedValues == null)
		{
			cachedValues = GetAvailableValues();
		}
		// Any other array shape, or an empty first part, leaves every flag false, so the result is
		// false.
		if (values != null && values.Length == 3)
		{
			string text = values[0];
			if (text == null)
			{
				return false;
			}
			if (!text.Equals(string.Empty))
			{
				text = TripleDesCipher.Decrypt(text, StringResolver.LookupString(-698484563));
				for (int i = 0; i < cachedValues.Length; i++)
				{
					if (cachedValues[i] == null)
					{
						continue;
					}
					if (!cachedValues[i].Equals(string.Empty) && cachedValues[i].Equals(text))
					{
						flag2 = true;
						break;
					}
				}
				string text2 = values[1];
				text2 = TripleDesCipher.Decrypt(text2, StringResolver.LookupString(-698484581));
				DateTime now = DateTime.Now;
				DateTime expiry;
				// If parsing fails, expiry stays DateTime.MinValue, so the span is negative and
				// flag3 stays false.
				DateTime.TryParse(text2, out expiry);
				TimeSpan timeSpan = new TimeSpan(expiry.Ticks - now.Ticks);
				// Days truncates toward zero, so an expiry 23 hours away gives 0 and fails.
				if (timeSpan.Days > 0)
				{
					flag3 = true;
				}
				string text3 = values[2];
				// The third part is never decrypted: a fixed string is encrypted with the first
				// part's key and compared as text.
				string text4 = TripleDesCipher.Encrypt(StringResolver.LookupString(-698484586), StringResolver.LookupString(-698484563));
				if (text4 == text3)
				{
					flag4 = true;
				}
			}
		}
		flag = flag2 && flag3 && flag4;
		return flag;
	}

	public string GetConcatenatedValues()
	{
		ManagementClass managementClass = new ManagementClass(StringResolver.LookupString(-698484492));
		ManagementObjectCollection instances = managementClass.GetInstances();
		string text = string.Empty;
		using (ManagementObjectCollection.ManagementObjectEnumerator enumerator = instances.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ManagementObject val = (ManagementObject)enumerator.Current;
				if ((bool)val[StringResolver.LookupString(-698484532)])
				{
					text += val[StringResolver.LookupString(-698484548)].ToString();
					// Stops at the first flagged instance, so the result holds one value or is
					// empty.
					break;
				}
			}
			return text;
		}
	}
}
