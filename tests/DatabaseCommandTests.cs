/*
 * Drives the settings window against a live MySQL-compatible server. The tests check the messages
 * that the connection-test and save buttons show and, for the list save, the table rows and the
 * mek121 file left behind.
 */
using System;
using Xunit;

// Runs against the MariaDB server that tests/run starts; DB_HOST, DB_USER, DB_PASSWORD and DB_NAME point elsewhere.
public class DatabaseCommandTests
{
	/// <summary>
	/// Each setting takes its environment variable when that is set, and the default here
	/// otherwise.
	/// </summary>
	private static readonly string Host = Setting("DB_HOST", "127.0.0.1");
	private static readonly string User = Setting("DB_USER", "settings");
	private static readonly string Password = Setting("DB_PASSWORD", "settings-pass");
	private static readonly string Database = Setting("DB_NAME", "settings");

	private static string Setting(string name, string fallback)
	{
		return Environment.GetEnvironmentVariable(name) ?? fallback;
	}

	private static FormDriver OpenForMySql()
	{
		// The fifth field "1" makes the window treat the database as MySQL, and MySqlDatabase
		// reads the same file when the tests call it directly.
		FormDriver.WriteFiles("Login.config", Host + "$" + User + "$" + Password + "$" + Database + "$1");
		return new FormDriver();
	}

	[Fact]
	public void MySqlConnectionTestSucceedsAndShowsTheServersRefusal()
	{
		using (FormDriver driver = OpenForMySql())
		{
			Assert.Equal("数据库连接成功", driver.Click("btnTestConnection"));
			// Only the on-screen password changes while the saved file stays correct, so the
			// failure shows that the button tests the field values.
			string message = driver.Set("txtDbPass", "wrong-password").Click("btnTestConnection");
			Assert.StartsWith("异常：", message);
			Assert.Contains("Access denied", message);
		}
	}

	[Fact]
	public void SqlServerConnectionTestShowsItsError()
	{
		using (FormDriver driver = OpenForMySql())
		{
			// The address field still holds the MySQL host, so a SQL Server connection to it is
			// expected to fail.
			Assert.StartsWith("异常：", driver.Set("cmbDbType", "SQLServer").Click("btnTestConnection"));
		}
	}

	[Fact]
	public void OaConnectionTestSendsItsTextToMySql()
	{
		using (FormDriver driver = OpenForMySql())
		{
			driver.Set("txtOaAddress", "oa", "txtOaUser", "user", "txtOaPassword", "pass", "txtOaLoginUrl", "");
			string message = driver.Click("btnTestConnectionOa");
			Assert.StartsWith("异常：", message);
			Assert.Contains("SQL syntax", message);
			// The quoted text is built from the OA address, password and user, and the server's
			// syntax error shows that it reached MySQL as SQL.
			Assert.Contains("'://oa:pass/xmes/sys/login!yqOaCheckLogin.action?user=user'", message);
		}
	}

	[Fact]
	public void OtherSaveDeletesBothAccountRowsThenWritesMek121()
	{
		// mek121 is deleted first so the asserts can tell whether a refused or failed save wrote
		// it.
		FormDriver.WriteFiles("mek121", null);
		using (FormDriver driver = OpenForMySql())
		{
			// Without the table, the next valid save fails at its database step.
			MySqlDatabase.ExecuteMySqlCommand("DROP TABLE IF EXISTS autopayOA_CONFIG_FYI");
			driver.Set("txtListDbUser", "same", "txtListDbPassword", "same", "txtExcludedAccounts", "excluded", "txtNonStaff", "non-staff");
			Assert.Equal("list数据库账号密码请勿相同", driver.Click("btnPreferenceOther"));
			string message = driver.Set("txtListDbPassword", "pass").Click("btnPreferenceOther");
			Assert.StartsWith("保存张三账号异常", message);
			Assert.Contains("doesn't exist", message);
			Assert.Null(FormDriver.ReadFile("mek121"));
			MySqlDatabase.ExecuteMySqlCommand("CREATE TABLE autopayOA_CONFIG_FYI (name varchar(50), RESERVEDSTRING6 varchar(200))");
			// Two rows equal the texts the save builds from the excluded and non-staff fields, the
			// login path and each account; 'kept' matches neither.
			MySqlDatabase.ExecuteMySqlCommand("INSERT INTO autopayOA_CONFIG_FYI VALUES ('account', 'excluded/xmes/sys/login!yqOaCheckLogin.action?user=same'), ('account', 'non-staff/xmes/sys/login!yqOaCheckLogin.action?user=pass'), ('account', 'kept')");
			Assert.Equal("保存成功", driver.Click("btnPreferenceOther"));
		}
		Assert.Equal("kept", MySqlDatabase.ExecuteMySqlCommand("SELECT group_concat(RESERVEDSTRING6) FROM autopayOA_CONFIG_FYI").Tables[0].Rows[0][0]);
		// mek121 holds the four fields in the order user, password, excluded, non-staff.
		Assert.Equal("same$pass$excluded$non-staff", FormDriver.ReadFile("mek121"));
	}
}
