/*
 * Reads and writes the '$'-separated settings files kept next to the executable, and IsMySql
 * decides the database kind from Login.config.
 */
using System;
using System.IO;

public static class SystemInfo
{
	/// <summary>
	/// Any write failure comes back as false instead of an exception, and an existing file is
	/// overwritten.
	/// </summary>
	public static bool SaveSettings(string note, string fileName)
	{
		try
		{
			File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), note);
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public static string[] LoadSettings()
	{
		return LoadStoreSettings("Login.config");
	}

	public static string[] LoadRemoteSettings()
	{
		return LoadStoreSettings("Login2.config");
	}

	public static string[] LoadAccountSettings()
	{
		return LoadStoreSettings("Login3.config");
	}

	public static string[] LoadStoreSettings(string fileName)
	{
		string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
		if (!File.Exists(path))
		{
			return null;
		}
		// Split keeps empty fields, so "a$$b" gives three values, and a '$' inside a value shifts
		// every later field.
		return File.ReadAllText(path).Split('$');
	}

	public static bool IsMySql()
	{
		string[] values = LoadSettings();
		// MySQL is chosen only when there are exactly five fields and the last one is "1":
		// "h$u$p$d$1" selects MySQL, while four fields or a flag of "0" do not.
		return values != null && values.Length == 5 && values[4] == "1";
	}
}
