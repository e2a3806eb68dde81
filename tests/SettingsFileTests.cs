/*
 * Checks that opening the settings window fills its fields from Login.config, Login2.config,
 * Login3.config and mek121. It also checks that each save button validates its inputs, writes its
 * own '$'-joined file and writes nothing when it refuses.
 */
using System.IO;
using Xunit;

public class SettingsFileTests
{
	[Fact]
	public void OpeningTheWindowLoadsTheShippedDefaultsAndTheSavedFiles()
	{
		// Four levels up from the test output folder is the repository root, and the shipped
		// config files sit in its src folder.
		string source = FormDriver.FilePath("../../../../src/");
		// Login3.config and mek121 are deleted so that only the shipped defaults are loaded.
		FormDriver.WriteFiles("Login.config", File.ReadAllText(source + "Login.config"), "Login2.config", File.ReadAllText(source + "Login2.config"), "Login3.config", null, "mek121", null);
		using (FormDriver driver = new FormDriver())
		{
			Assert.Null(driver.LoadMessage);
			// The combo shows SQLServer, so the shipped Login.config does not carry the "1" MySQL
			// flag in a fifth field.
			Assert.Equal("SQLServer", driver.Text("cmbDbType"));
		}
		// Each field gets a distinct value, so a field read from the wrong position shows up in
		// the joined comparisons below.
		FormDriver.WriteFiles("Login.config", "db-host$db-user$db-pass$db-name$1", "Login2.config", "oa-host$oa-user$oa-pass$oa-url", "Login3.config", "1$biz-user$biz-pass", "mek121", "list-user$list-pass$excluded$non-staff");
		using (FormDriver driver = new FormDriver())
		{
			Assert.Null(driver.LoadMessage);
			Assert.Equal("db-host|db-user|db-pass|db-name|MySQL", string.Join("|", driver.Text("txtServerAddress"), driver.Text("txtDbUser"), driver.Text("txtDbPass"), driver.Text("txtDbName"), driver.Text("cmbDbType")));
			Assert.Equal("oa-host|oa-user|oa-pass|oa-url", string.Join("|", driver.Text("txtOaAddress"), driver.Text("txtOaUser"), driver.Text("txtOaPassword"), driver.Text("txtOaLoginUrl")));
			Assert.Equal("1|biz-user|biz-pass", string.Join("|", driver.Text("txtBusinessOaFlag"), driver.Text("txtBusinessOaUser"), driver.Text("txtBusinessOaPassword")));
			Assert.Equal("list-user|list-pass|excluded|non-staff", string.Join("|", driver.Text("txtListDbUser"), driver.Text("txtListDbPassword"), driver.Text("txtExcludedAccounts"), driver.Text("txtNonStaff")));
		}
	}

	[Fact]
	public void DatabaseSaveWritesLoginConfigAndRefusesAnEmptyPassword()
	{
		// The file is deleted first so the asserts can show that a refused save leaves no file
		// behind.
		FormDriver.WriteFiles("Login.config", null);
		using (FormDriver driver = new FormDriver())
		{
			driver.Set("txtServerAddress", "host", "txtDbUser", "user", "txtDbPass", "", "txtDbName", "name", "cmbDbType", "MySQL");
			Assert.Equal("请输入数据库密码", driver.Click("btnPreference"));
			Assert.Null(FormDriver.ReadFile("Login.config"));
			Assert.Equal("保存成功", driver.Set("txtDbPass", "pass").Click("btnPreference"));
		}
		// The MySQL choice is stored as the fifth field "1".
		Assert.Equal("host$user$pass$name$1", FormDriver.ReadFile("Login.config"));
		using (FormDriver driver = new FormDriver())
		{
			// Reopening the window shows that the saved password is read back into its field.
			Assert.Equal("pass", driver.Text("txtDbPass"));
		}
	}

	[Fact]
	public void OaSaveWritesLogin2ConfigWithAndWithoutTheLoginUrl()
	{
		using (FormDriver driver = new FormDriver())
		{
			driver.Set("txtOaAddress", "oa", "txtOaUser", "user", "txtOaPassword", "same", "txtOaLoginUrl", "same");
			// A login URL equal to the OA password is refused.
			Assert.Equal("登陆页面网址请勿设置与登陆OA密码相同", driver.Click("btnPreferenceOa"));
			Assert.Equal("保存成功", driver.Set("txtOaLoginUrl", "url").Click("btnPreferenceOa"));
			Assert.Equal("oa$user$same$url", FormDriver.ReadFile("Login2.config"));
			Assert.Equal("保存成功", driver.Set("txtOaLoginUrl", "").Click("btnPreferenceOa"));
			// An empty login URL drops the fourth field entirely, so the file has no trailing '$'.
			Assert.Equal("oa$user$same", FormDriver.ReadFile("Login2.config"));
		}
	}

	[Fact]
	public void BusinessOaSaveWritesLogin3ConfigAndRefusesAnEmptyFlag()
	{
		FormDriver.WriteFiles("Login3.config", null);
		using (FormDriver driver = new FormDriver())
		{
			driver.Set("txtBusinessOaFlag", "", "txtBusinessOaUser", "user", "txtBusinessOaPassword", "pass");
			// An empty flag is refused, and the next assert shows that no file was written.
			Assert.Equal("请输入使用标识标识 是否使用业务Oa（0为否，1或其它为是）", driver.Click("btnTestConnectionBusinessOa"));
			Assert.Null(FormDriver.ReadFile("Login3.config"));
			Assert.Equal("保存成功", driver.Set("txtBusinessOaFlag", "1").Click("btnTestConnectionBusinessOa"));
		}
		Assert.Equal("1$user$pass", FormDriver.ReadFile("Login3.config"));
	}
}
