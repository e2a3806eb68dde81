/*
 * Lets the user view and edit four groups of settings: the main database connection, an OA system,
 * a business OA, and an "other" group. On load, LoadSettings fills each group's text boxes from
 * arrays returned by SystemInfo, reading them by position. Each group's save handler checks its
 * required fields one at a time, stopping at the first empty one with a message. It then joins the
 * trimmed values with "$" in the same order LoadSettings reads them back, and passes the result to
 * SystemInfo.SaveSettings under that group's own name. The test handler opens a SQL Server or
 * MySQL connection chosen by the combo box, and every failure is shown to the user in a message
 * box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Holds no settings state of its own: every handler reads the text boxes at click time, so what is
/// saved or tested is whatever is on screen at that moment.
/// </summary>
public sealed class DatabaseSettingsForm : Form
{
    private System.Windows.Forms.GroupBox groupBoxDatabase;
    private System.Windows.Forms.Label labelDbName;
    private System.Windows.Forms.Label labelDbPass;
    private System.Windows.Forms.Label labelDbUser;
    private System.Windows.Forms.TextBox txtServerAddress;
    private System.Windows.Forms.Label labelServerAddress;
    private System.Windows.Forms.GroupBox groupBoxOa;
    private System.Windows.Forms.Button btnPreference;
    private System.Windows.Forms.Button btnTestConnection;
    private System.Windows.Forms.TextBox txtDbName;
    private System.Windows.Forms.TextBox txtDbPass;
    private System.Windows.Forms.TextBox txtDbUser;
    private System.Windows.Forms.Button btnPreferenceOa;
    private System.Windows.Forms.Button btnTestConnectionOa;
    private System.Windows.Forms.TextBox txtOaPassword;
    private System.Windows.Forms.TextBox txtOaUser;
    private System.Windows.Forms.Label labelOaPassword;
    private System.Windows.Forms.Label labelOaUser;
    private System.Windows.Forms.TextBox txtOaAddress;
    private System.Windows.Forms.Label labelOaAddress;
    private System.Windows.Forms.Label labelOaOptional2;
    private System.Windows.Forms.TextBox txtOaLoginUrl;
    private System.Windows.Forms.Label labelOaLoginUrl;
    private System.Windows.Forms.Label labelOaOptional1;
    private System.Windows.Forms.GroupBox groupBoxBusinessOa;
    private System.Windows.Forms.Label labelBusinessOaHint;
    /// <summary>
    /// Its text becomes the first field of the business OA record; the hint label says 0 means
    /// unused, but the save handler only checks that it is non-empty.
    /// </summary>
    private System.Windows.Forms.TextBox txtBusinessOaFlag;
    private System.Windows.Forms.Label labelBusinessOa;
    private System.Windows.Forms.Label labelBusinessOaUser;
    private System.Windows.Forms.Label labelSmsMode;
    private System.Windows.Forms.TextBox txtBusinessOaUser;
    private System.Windows.Forms.Label labelBusinessOaPassword;
    private System.Windows.Forms.TextBox txtBusinessOaPassword;
    private System.Windows.Forms.Button btnTestConnectionBusinessOa;
    private System.Windows.Forms.GroupBox groupBoxOther;
    private System.Windows.Forms.TextBox txtNonStaff;
    private System.Windows.Forms.TextBox txtExcludedAccounts;
    private System.Windows.Forms.TextBox txtListDbPassword;
    private System.Windows.Forms.TextBox txtListDbUser;
    private System.Windows.Forms.Label labelNonStaff;
    private System.Windows.Forms.Label labelExcludedAccounts;
    private System.Windows.Forms.Label labelListDbPassword;
    private System.Windows.Forms.Label labelListDbUser;
    private System.Windows.Forms.Button btnPreferenceOther;
    private System.Windows.Forms.Label labelAccountsHint;
    private System.Windows.Forms.Label labelOtherOptional;
    /// <summary>
    /// Only the text "MySQL" after trimming selects MySQL (type 1); any other text, including
    /// hand-typed values, is treated as SQL Server (type 0).
    /// </summary>
    private System.Windows.Forms.ComboBox cmbDbType;
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// The new modifier hides Form.Owner: code using a DatabaseSettingsForm reference reaches this
    /// PlayerForm field, while a plain Form reference still reaches the base property.
    /// </summary>
    public new PlayerForm Owner = null;

    public DatabaseSettingsForm()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// The components container is disposed only when disposing is true; the base call still runs
    /// when it is null.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Layout is suspended on all four group boxes and the form until every control is added and
    /// placed, then resumed with PerformLayout. The default texts set here ("0", "139", "123", the
    /// account list and list user) stay on screen whenever LoadSettings finds no stored array of
    /// the expected length.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseSettingsForm));
        this.groupBoxDatabase = new System.Windows.Forms.GroupBox();
        this.btnPreference = new System.Windows.Forms.Button();
        this.btnTestConnection = new System.Windows.Forms.Button();
        this.txtDbName = new System.Windows.Forms.TextBox();
        this.txtDbPass = new System.Windows.Forms.TextBox();
        this.txtDbUser = new System.Windows.Forms.TextBox();
        this.labelDbName = new System.Windows.Forms.Label();
        this.labelDbPass = new System.Windows.Forms.Label();
        this.labelDbUser = new System.Windows.Forms.Label();
        this.txtServerAddress = new System.Windows.Forms.TextBox();
        this.labelServerAddress = new System.Windows.Forms.Label();
        this.groupBoxOa = new System.Windows.Forms.GroupBox();
        this.labelOaOptional1 = new System.Windows.Forms.Label();
        this.labelOaOptional2 = new System.Windows.Forms.Label();
        this.txtOaLoginUrl = new System.Windows.Forms.TextBox();
        this.labelOaLoginUrl = new System.Windows.Forms.Label();
        this.btnPreferenceOa = new System.Windows.Forms.Button();
        this.btnTestConnectionOa = new System.Windows.Forms.Button();
        this.txtOaPassword = new System.Windows.Forms.TextBox();
        this.txtOaUser = new System.Windows.Forms.TextBox();
        this.labelOaPassword = new System.Windows.Forms.Label();
        this.labelOaUser = new System.Windows.Forms.Label();
        this.txtOaAddress = new System.Windows.Forms.TextBox();
        this.labelOaAddress = new System.Windows.Forms.Label();
        this.groupBoxBusinessOa = new System.Windows.Forms.GroupBox();
        this.btnTestConnectionBusinessOa = new System.Windows.Forms.Button();
        this.labelBusinessOaPassword = new System.Windows.Forms.Label();
        this.txtBusinessOaPassword = new System.Windows.Forms.TextBox();
        this.labelBusinessOaUser = new System.Windows.Forms.Label();
        this.labelSmsMode = new System.Windows.Forms.Label();
        this.txtBusinessOaUser = new System.Windows.Forms.TextBox();
        this.labelBusinessOa = new System.Windows.Forms.Label();
        this.labelBusinessOaHint = new System.Windows.Forms.Label();
        this.txtBusinessOaFlag = new System.Windows.Forms.TextBox();
        this.groupBoxOther = new System.Windows.Forms.GroupBox();
        this.labelAccountsHint = new System.Windows.Forms.Label();
        this.labelOtherOptional = new System.Windows.Forms.Label();
        this.btnPreferenceOther = new System.Windows.Forms.Button();
        this.txtNonStaff = new System.Windows.Forms.TextBox();
        this.txtExcludedAccounts = new System.Windows.Forms.TextBox();
        this.txtListDbPassword = new System.Windows.Forms.TextBox();
        this.txtListDbUser = new System.Windows.Forms.TextBox();
        this.labelNonStaff = new System.Windows.Forms.Label();
        this.labelExcludedAccounts = new System.Windows.Forms.Label();
        this.labelListDbPassword = new System.Windows.Forms.Label();
        this.labelListDbUser = new System.Windows.Forms.Label();
        this.cmbDbType = new System.Windows.Forms.ComboBox();
        this.groupBoxDatabase.SuspendLayout();
        this.groupBoxOa.SuspendLayout();
        this.groupBoxBusinessOa.SuspendLayout();
        this.groupBoxOther.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox1
        // 
        this.groupBoxDatabase.Controls.Add(this.cmbDbType);
        this.groupBoxDatabase.Controls.Add(this.btnPreference);
        this.groupBoxDatabase.Controls.Add(this.btnTestConnection);
        this.groupBoxDatabase.Controls.Add(this.txtDbName);
        this.groupBoxDatabase.Controls.Add(this.txtDbPass);
        this.groupBoxDatabase.Controls.Add(this.txtDbUser);
        this.groupBoxDatabase.Controls.Add(this.labelDbName);
        this.groupBoxDatabase.Controls.Add(this.labelDbPass);
        this.groupBoxDatabase.Controls.Add(this.labelDbUser);
        this.groupBoxDatabase.Controls.Add(this.txtServerAddress);
        this.groupBoxDatabase.Controls.Add(this.labelServerAddress);
        this.groupBoxDatabase.Location = new System.Drawing.Point(8, 12);
        this.groupBoxDatabase.Name = "groupBox1";
        this.groupBoxDatabase.Size = new System.Drawing.Size(310, 175);
        this.groupBoxDatabase.TabIndex = 0;
        this.groupBoxDatabase.TabStop = false;
        this.groupBoxDatabase.Text = "数据库";
        // 
        // preference
        // 
        this.btnPreference.Location = new System.Drawing.Point(100, 135);
        this.btnPreference.Name = "preference";
        this.btnPreference.Size = new System.Drawing.Size(75, 23);
        this.btnPreference.TabIndex = 9;
        this.btnPreference.Text = "保存";
        this.btnPreference.UseVisualStyleBackColor = true;
        this.btnPreference.Click += new System.EventHandler(this.SaveDatabaseSettings_Click);
        // 
        // btnTestConnection
        // 
        this.btnTestConnection.ForeColor = System.Drawing.Color.Black;
        this.btnTestConnection.Location = new System.Drawing.Point(181, 135);
        this.btnTestConnection.Name = "btnTestConnection";
        this.btnTestConnection.Size = new System.Drawing.Size(75, 23);
        this.btnTestConnection.TabIndex = 8;
        this.btnTestConnection.Text = "测试连接";
        this.btnTestConnection.UseVisualStyleBackColor = true;
        this.btnTestConnection.Click += new System.EventHandler(this.TestDatabaseConnection_Click);
        // 
        // txtDbName
        // 
        this.txtDbName.Location = new System.Drawing.Point(99, 104);
        this.txtDbName.Name = "txtDbName";
        this.txtDbName.Size = new System.Drawing.Size(185, 21);
        this.txtDbName.TabIndex = 7;
        // 
        // txtDbPass
        // 
        this.txtDbPass.Location = new System.Drawing.Point(99, 76);
        this.txtDbPass.Name = "txtDbPass";
        this.txtDbPass.Size = new System.Drawing.Size(185, 21);
        this.txtDbPass.TabIndex = 6;
        // 
        // txtDbUser
        // 
        this.txtDbUser.Location = new System.Drawing.Point(99, 49);
        this.txtDbUser.Name = "txtDbUser";
        this.txtDbUser.Size = new System.Drawing.Size(120, 21);
        this.txtDbUser.TabIndex = 5;
        // 
        // label3
        // 
        this.labelDbName.AutoSize = true;
        this.labelDbName.Location = new System.Drawing.Point(36, 110);
        this.labelDbName.Name = "label3";
        this.labelDbName.Size = new System.Drawing.Size(65, 12);
        this.labelDbName.TabIndex = 4;
        this.labelDbName.Text = "数据库名：";
        // 
        // label2
        // 
        this.labelDbPass.AutoSize = true;
        this.labelDbPass.Location = new System.Drawing.Point(48, 82);
        this.labelDbPass.Name = "label2";
        this.labelDbPass.Size = new System.Drawing.Size(53, 12);
        this.labelDbPass.TabIndex = 3;
        this.labelDbPass.Text = "密　码：";
        // 
        // label1
        // 
        this.labelDbUser.AutoSize = true;
        this.labelDbUser.Location = new System.Drawing.Point(1, 55);
        this.labelDbUser.Name = "label1";
        this.labelDbUser.Size = new System.Drawing.Size(101, 12);
        this.labelDbUser.TabIndex = 2;
        this.labelDbUser.Text = "用户名和方式：";
        // 
        // txtServerAddress
        // 
        this.txtServerAddress.Location = new System.Drawing.Point(99, 20);
        this.txtServerAddress.Name = "txtServerAddress";
        this.txtServerAddress.Size = new System.Drawing.Size(185, 21);
        this.txtServerAddress.TabIndex = 1;
        // 
        // label4
        // 
        this.labelServerAddress.AutoSize = true;
        this.labelServerAddress.Location = new System.Drawing.Point(36, 26);
        this.labelServerAddress.Name = "label4";
        this.labelServerAddress.Size = new System.Drawing.Size(65, 12);
        this.labelServerAddress.TabIndex = 0;
        this.labelServerAddress.Text = "服务器IP：";
        // 
        // groupBox2
        // 
        this.groupBoxOa.Controls.Add(this.labelOaOptional1);
        this.groupBoxOa.Controls.Add(this.labelOaOptional2);
        this.groupBoxOa.Controls.Add(this.txtOaLoginUrl);
        this.groupBoxOa.Controls.Add(this.labelOaLoginUrl);
        this.groupBoxOa.Controls.Add(this.btnPreferenceOa);
        this.groupBoxOa.Controls.Add(this.btnTestConnectionOa);
        this.groupBoxOa.Controls.Add(this.txtOaPassword);
        this.groupBoxOa.Controls.Add(this.txtOaUser);
        this.groupBoxOa.Controls.Add(this.labelOaPassword);
        this.groupBoxOa.Controls.Add(this.labelOaUser);
        this.groupBoxOa.Controls.Add(this.txtOaAddress);
        this.groupBoxOa.Controls.Add(this.labelOaAddress);
        this.groupBoxOa.Location = new System.Drawing.Point(327, 12);
        this.groupBoxOa.Name = "groupBox2";
        this.groupBoxOa.Size = new System.Drawing.Size(344, 175);
        this.groupBoxOa.TabIndex = 1;
        this.groupBoxOa.TabStop = false;
        this.groupBoxOa.Text = "OA系统";
        // 
        // label5
        // 
        this.labelOaOptional1.AutoSize = true;
        this.labelOaOptional1.ForeColor = System.Drawing.Color.Red;
        this.labelOaOptional1.Location = new System.Drawing.Point(280, 119);
        this.labelOaOptional1.Name = "label5";
        this.labelOaOptional1.Size = new System.Drawing.Size(53, 12);
        this.labelOaOptional1.TabIndex = 18;
        this.labelOaOptional1.Text = "非必填项";
        // 
        // label2
        // 
        this.labelOaOptional2.AutoSize = true;
        this.labelOaOptional2.ForeColor = System.Drawing.Color.Red;
        this.labelOaOptional2.Location = new System.Drawing.Point(280, 105);
        this.labelOaOptional2.Name = "label2";
        this.labelOaOptional2.Size = new System.Drawing.Size(53, 12);
        this.labelOaOptional2.TabIndex = 17;
        this.labelOaOptional2.Text = "非必填项";
        // 
        // txtYqoa
        // 
        this.txtOaLoginUrl.Location = new System.Drawing.Point(110, 106);
        this.txtOaLoginUrl.Name = "txtYqoa";
        this.txtOaLoginUrl.Size = new System.Drawing.Size(166, 21);
        this.txtOaLoginUrl.TabIndex = 16;
        // 
        // label3
        // 
        this.labelOaLoginUrl.AutoSize = true;
        this.labelOaLoginUrl.Location = new System.Drawing.Point(15, 112);
        this.labelOaLoginUrl.Name = "label3";
        this.labelOaLoginUrl.Size = new System.Drawing.Size(95, 12);
        this.labelOaLoginUrl.TabIndex = 15;
        this.labelOaLoginUrl.Text = "唯品OA登陆网址：";
        // 
        // preferenceOA
        // 
        this.btnPreferenceOa.Location = new System.Drawing.Point(111, 137);
        this.btnPreferenceOa.Name = "preferenceOA";
        this.btnPreferenceOa.Size = new System.Drawing.Size(75, 23);
        this.btnPreferenceOa.TabIndex = 14;
        this.btnPreferenceOa.Text = "保存";
        this.btnPreferenceOa.UseVisualStyleBackColor = true;
        this.btnPreferenceOa.Click += new System.EventHandler(this.SaveOaSettings_Click);
        this.btnTestConnectionOa.Location = new System.Drawing.Point(192, 137);
        this.btnTestConnectionOa.Name = "btnTestConnectionOA";
        this.btnTestConnectionOa.Size = new System.Drawing.Size(75, 23);
        this.btnTestConnectionOa.TabIndex = 13;
        this.btnTestConnectionOa.Text = "测试连接";
        this.btnTestConnectionOa.UseVisualStyleBackColor = true;
        this.btnTestConnectionOa.Click += new System.EventHandler(this.TestOaConnection_Click);
        this.txtOaPassword.Location = new System.Drawing.Point(110, 76);
        this.txtOaPassword.Name = "txtYqPassOA";
        this.txtOaPassword.Size = new System.Drawing.Size(166, 21);
        this.txtOaPassword.TabIndex = 12;
        this.txtOaUser.Location = new System.Drawing.Point(110, 49);
        this.txtOaUser.Name = "txtYqNameOA";
        this.txtOaUser.Size = new System.Drawing.Size(166, 21);
        this.txtOaUser.TabIndex = 11;
        this.labelOaPassword.AutoSize = true;
        this.labelOaPassword.Location = new System.Drawing.Point(9, 82);
        this.labelOaPassword.Name = "label1";
        this.labelOaPassword.Size = new System.Drawing.Size(101, 12);
        this.labelOaPassword.TabIndex = 10;
        this.labelOaPassword.Text = "唯品OA登陆密码：";
        this.labelOaUser.AutoSize = true;
        this.labelOaUser.Location = new System.Drawing.Point(21, 55);
        this.labelOaUser.Name = "label2";
        this.labelOaUser.Size = new System.Drawing.Size(89, 12);
        this.labelOaUser.TabIndex = 9;
        this.labelOaUser.Text = "唯品OA用户名：";
        this.txtOaAddress.Location = new System.Drawing.Point(110, 21);
        this.txtOaAddress.Name = "txtYqIpOA";
        this.txtOaAddress.Size = new System.Drawing.Size(166, 21);
        this.txtOaAddress.TabIndex = 8;
        this.labelOaAddress.AutoSize = true;
        this.labelOaAddress.Location = new System.Drawing.Point(45, 27);
        this.labelOaAddress.Name = "label4";
        this.labelOaAddress.Size = new System.Drawing.Size(65, 12);
        this.labelOaAddress.TabIndex = 7;
        this.labelOaAddress.Text = "唯品OA IP:";
        // 
        // groupBox3
        // 
        this.groupBoxBusinessOa.Controls.Add(this.btnTestConnectionBusinessOa);
        this.groupBoxBusinessOa.Controls.Add(this.labelBusinessOaPassword);
        this.groupBoxBusinessOa.Controls.Add(this.txtBusinessOaPassword);
        this.groupBoxBusinessOa.Controls.Add(this.labelBusinessOaUser);
        this.groupBoxBusinessOa.Controls.Add(this.labelSmsMode);
        this.groupBoxBusinessOa.Controls.Add(this.txtBusinessOaUser);
        this.groupBoxBusinessOa.Controls.Add(this.labelBusinessOa);
        this.groupBoxBusinessOa.Controls.Add(this.labelBusinessOaHint);
        this.groupBoxBusinessOa.Controls.Add(this.txtBusinessOaFlag);
        this.groupBoxBusinessOa.Location = new System.Drawing.Point(9, 192);
        this.groupBoxBusinessOa.Name = "groupBox3";
        this.groupBoxBusinessOa.Size = new System.Drawing.Size(662, 88);
        this.groupBoxBusinessOa.TabIndex = 2;
        this.groupBoxBusinessOa.TabStop = false;
        this.groupBoxBusinessOa.Text = "业务OA";
        // 
        // btnTestConnectionYW
        // 
        this.btnTestConnectionBusinessOa.Location = new System.Drawing.Point(347, 46);
        this.btnTestConnectionBusinessOa.Name = "btnTestConnectionYW";
        this.btnTestConnectionBusinessOa.Size = new System.Drawing.Size(131, 23);
        this.btnTestConnectionBusinessOa.TabIndex = 14;
        this.btnTestConnectionBusinessOa.Text = "测试业务OA连接";
        this.btnTestConnectionBusinessOa.UseVisualStyleBackColor = true;
        this.btnTestConnectionBusinessOa.Click += new System.EventHandler(this.SaveBusinessOaSettings_Click);
        this.labelBusinessOaPassword.AutoSize = true;
        this.labelBusinessOaPassword.Location = new System.Drawing.Point(312, 54);
        this.labelBusinessOaPassword.Name = "label3";
        this.labelBusinessOaPassword.Size = new System.Drawing.Size(29, 12);
        this.labelBusinessOaPassword.TabIndex = 7;
        this.labelBusinessOaPassword.Text = "密码";
        this.txtBusinessOaPassword.Location = new System.Drawing.Point(274, 48);
        this.txtBusinessOaPassword.Name = "txtYwPassOA";
        this.txtBusinessOaPassword.Size = new System.Drawing.Size(35, 21);
        this.txtBusinessOaPassword.TabIndex = 6;
        this.txtBusinessOaPassword.Text = "123";
        this.labelBusinessOaUser.AutoSize = true;
        this.labelBusinessOaUser.Location = new System.Drawing.Point(9, 55);
        this.labelBusinessOaUser.Name = "label1";
        this.labelBusinessOaUser.Size = new System.Drawing.Size(89, 12);
        this.labelBusinessOaUser.TabIndex = 5;
        this.labelBusinessOaUser.Text = "业务OA用户名：";
        this.labelSmsMode.AutoSize = true;
        this.labelSmsMode.Location = new System.Drawing.Point(131, 55);
        this.labelSmsMode.Name = "label7";
        this.labelSmsMode.Size = new System.Drawing.Size(143, 12);
        this.labelSmsMode.TabIndex = 4;
        this.labelSmsMode.Text = "发送短信方式(0:不发送)";
        this.txtBusinessOaUser.Location = new System.Drawing.Point(99, 49);
        this.txtBusinessOaUser.Name = "txtYwUserOA";
        this.txtBusinessOaUser.Size = new System.Drawing.Size(32, 21);
        this.txtBusinessOaUser.TabIndex = 3;
        this.txtBusinessOaUser.Text = "139";
        this.labelBusinessOa.AutoSize = true;
        this.labelBusinessOa.Location = new System.Drawing.Point(9, 27);
        this.labelBusinessOa.Name = "label5";
        this.labelBusinessOa.Size = new System.Drawing.Size(53, 12);
        this.labelBusinessOa.TabIndex = 2;
        this.labelBusinessOa.Text = "业务OA:";
        this.labelBusinessOaHint.AutoSize = true;
        this.labelBusinessOaHint.Location = new System.Drawing.Point(111, 27);
        this.labelBusinessOaHint.Name = "label2";
        this.labelBusinessOaHint.Size = new System.Drawing.Size(197, 12);
        this.labelBusinessOaHint.TabIndex = 1;
        this.labelBusinessOaHint.Text = "---是否使用业务OA（0：不使用）";
        this.txtBusinessOaFlag.Location = new System.Drawing.Point(64, 21);
        this.txtBusinessOaFlag.Name = "txtYwIpOA";
        this.txtBusinessOaFlag.Size = new System.Drawing.Size(44, 21);
        this.txtBusinessOaFlag.TabIndex = 0;
        this.txtBusinessOaFlag.Text = "0";
        // 
        // groupBox4
        // 
        this.groupBoxOther.Controls.Add(this.labelAccountsHint);
        this.groupBoxOther.Controls.Add(this.labelOtherOptional);
        this.groupBoxOther.Controls.Add(this.btnPreferenceOther);
        this.groupBoxOther.Controls.Add(this.txtNonStaff);
        this.groupBoxOther.Controls.Add(this.txtExcludedAccounts);
        this.groupBoxOther.Controls.Add(this.txtListDbPassword);
        this.groupBoxOther.Controls.Add(this.txtListDbUser);
        this.groupBoxOther.Controls.Add(this.labelNonStaff);
        this.groupBoxOther.Controls.Add(this.labelExcludedAccounts);
        this.groupBoxOther.Controls.Add(this.labelListDbPassword);
        this.groupBoxOther.Controls.Add(this.labelListDbUser);
        this.groupBoxOther.Location = new System.Drawing.Point(8, 286);
        this.groupBoxOther.Name = "groupBox4";
        this.groupBoxOther.Size = new System.Drawing.Size(663, 107);
        this.groupBoxOther.TabIndex = 3;
        this.groupBoxOther.TabStop = false;
        this.groupBoxOther.Text = "其它";
        // 
        // label3
        // 
        this.labelAccountsHint.AutoSize = true;
        this.labelAccountsHint.ForeColor = System.Drawing.Color.Red;
        this.labelAccountsHint.Location = new System.Drawing.Point(231, 21);
        this.labelAccountsHint.Name = "label3";
        this.labelAccountsHint.Size = new System.Drawing.Size(323, 12);
        this.labelAccountsHint.TabIndex = 10;
        this.labelAccountsHint.Text = "可输入多个账户，格式：账户1,账户2 帐户之间用\",\"隔开";
        // 
        // label5
        // 
        this.labelOtherOptional.AutoSize = true;
        this.labelOtherOptional.ForeColor = System.Drawing.Color.Red;
        this.labelOtherOptional.Location = new System.Drawing.Point(82, 23);
        this.labelOtherOptional.Name = "label5";
        this.labelOtherOptional.Size = new System.Drawing.Size(65, 12);
        this.labelOtherOptional.TabIndex = 9;
        this.labelOtherOptional.Text = "非必填项";
        // 
        // preferenceExpress
        // 
        this.btnPreferenceOther.Location = new System.Drawing.Point(573, 41);
        this.btnPreferenceOther.Name = "preferenceExpress";
        this.btnPreferenceOther.Size = new System.Drawing.Size(84, 52);
        this.btnPreferenceOther.TabIndex = 8;
        this.btnPreferenceOther.Text = "保存";
        this.btnPreferenceOther.UseVisualStyleBackColor = true;
        this.btnPreferenceOther.Click += new System.EventHandler(this.SaveOtherSettings_Click);
        this.txtNonStaff.Location = new System.Drawing.Point(237, 71);
        this.txtNonStaff.Name = "txtNotWh";
        this.txtNonStaff.Size = new System.Drawing.Size(331, 21);
        this.txtNonStaff.TabIndex = 7;
        this.txtExcludedAccounts.Location = new System.Drawing.Point(237, 43);
        this.txtExcludedAccounts.Name = "txtNotAccount";
        this.txtExcludedAccounts.Size = new System.Drawing.Size(330, 21);
        this.txtExcludedAccounts.TabIndex = 6;
        this.txtExcludedAccounts.Text = "张三,李四";
        this.txtListDbPassword.Location = new System.Drawing.Point(87, 71);
        this.txtListDbPassword.Name = "txtPasswd";
        this.txtListDbPassword.Size = new System.Drawing.Size(69, 21);
        this.txtListDbPassword.TabIndex = 5;
        this.txtListDbUser.Location = new System.Drawing.Point(87, 43);
        this.txtListDbUser.Name = "txtUser";
        this.txtListDbUser.Size = new System.Drawing.Size(69, 21);
        this.txtListDbUser.TabIndex = 4;
        this.txtListDbUser.Text = "demouser";
        this.labelNonStaff.AutoSize = true;
        this.labelNonStaff.Location = new System.Drawing.Point(164, 78);
        this.labelNonStaff.Name = "label4";
        this.labelNonStaff.Size = new System.Drawing.Size(77, 12);
        this.labelNonStaff.TabIndex = 3;
        this.labelNonStaff.Text = "非维品人员：";
        this.labelExcludedAccounts.AutoSize = true;
        this.labelExcludedAccounts.Location = new System.Drawing.Point(164, 50);
        this.labelExcludedAccounts.Name = "label2";
        this.labelExcludedAccounts.Size = new System.Drawing.Size(77, 12);
        this.labelExcludedAccounts.TabIndex = 2;
        this.labelExcludedAccounts.Text = "非维品账户：";
        this.labelListDbPassword.AutoSize = true;
        this.labelListDbPassword.Location = new System.Drawing.Point(12, 80);
        this.labelListDbPassword.Name = "label3";
        this.labelListDbPassword.Size = new System.Drawing.Size(77, 12);
        this.labelListDbPassword.TabIndex = 1;
        this.labelListDbPassword.Text = "list数据库密码";
        this.labelListDbUser.AutoSize = true;
        this.labelListDbUser.Location = new System.Drawing.Point(12, 49);
        this.labelListDbUser.Name = "label1";
        this.labelListDbUser.Size = new System.Drawing.Size(77, 12);
        this.labelListDbUser.TabIndex = 0;
        this.labelListDbUser.Text = "list数据库账户:";
        // 
        // comboBox1
        // 
        this.cmbDbType.FormattingEnabled = true;
        this.cmbDbType.Items.AddRange(new object[] {
        "SQLServer",
        "MySQL"});
        this.cmbDbType.Location = new System.Drawing.Point(225, 50);
        this.cmbDbType.Name = "comboBox1";
        this.cmbDbType.Size = new System.Drawing.Size(59, 20);
        this.cmbDbType.TabIndex = 12;
        this.cmbDbType.Text = "SQLServer";
        // 
        // LoginFromDemo
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(681, 404);
        this.Controls.Add(this.groupBoxOther);
        this.Controls.Add(this.groupBoxBusinessOa);
        this.Controls.Add(this.groupBoxOa);
        this.Controls.Add(this.groupBoxDatabase);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MaximizeBox = false;
        this.Name = "LoginFromDemo";
        this.Text = "系统相关信息配置";
        this.Load += new System.EventHandler(this.DatabaseSettingsForm_Load);
        this.groupBoxDatabase.ResumeLayout(false);
        this.groupBoxDatabase.PerformLayout();
        this.groupBoxOa.ResumeLayout(false);
        this.groupBoxOa.PerformLayout();
        this.groupBoxBusinessOa.ResumeLayout(false);
        this.groupBoxBusinessOa.PerformLayout();
        this.groupBoxOther.ResumeLayout(false);
        this.groupBoxOther.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Runs after InitializeComponent has built the controls, so the text boxes exist when
    /// LoadSettings writes into them.
    /// </summary>
    private void DatabaseSettingsForm_Load(object sender, EventArgs e)
    {
        LoadSettings();
    }

    /// <summary>
    /// Reads the four stored groups in a fixed order inside one try block, so an exception in any
    /// step leaves that group and all later groups at their current values and shows the error
    /// text.
    /// </summary>
    private void LoadSettings()
    {
        try
        {
            string[] strArray = SystemInfo.LoadSettings();
            // Indexes 0 to 3 are read before any length check, so a main settings array with fewer
            // than four elements throws here; the catch reports it and the remaining groups are
            // not filled.
            txtServerAddress.Text = strArray[0];
            txtDbUser.Text = strArray[1];
            txtDbPass.Text = strArray[2];
            txtDbName.Text = strArray[3];
            // Only a fifth element of "1" switches the combo box to MySQL; for example,
            // ["host","sa","pw","erp","1"] selects MySQL, while a four-element array keeps the
            // default "SQLServer".
            if ((strArray.Length == 5) && (strArray[4] == "1"))
            {
                cmbDbType.Text = "MySQL";
            }
            strArray = SystemInfo.LoadRemoteSettings();
            txtOaAddress.Text = strArray[0];
            txtOaUser.Text = strArray[1];
            txtOaPassword.Text = strArray[2];
            // The login URL is an optional fourth element, which matches SaveOaSettings_Click
            // adding it only when it is non-empty.
            if (strArray.Length == 4)
            {
                txtOaLoginUrl.Text = strArray[3];
            }
            strArray = SystemInfo.LoadAccountSettings();
            // A null array or one of any other length leaves the business OA boxes at their
            // designer defaults.
            if (strArray != null && strArray.Length == 3)
            {
                txtBusinessOaFlag.Text = strArray[0];
                txtBusinessOaUser.Text = strArray[1];
                txtBusinessOaPassword.Text = strArray[2];
            }
            // Uses the same name that SaveOtherSettings_Click saves under; returning on null skips
            // nothing because this is the last group.
            strArray = SystemInfo.LoadStoreSettings("mek121");
            if (strArray == null)
            {
                return;
            }
            if (strArray.Length == 4)
            {
                txtListDbUser.Text = strArray[0];
                this.txtListDbPassword.Text = strArray[1];
                txtExcludedAccounts.Text = strArray[2];
                txtNonStaff.Text = strArray[3];
            }
        }
        catch (Exception exception)
        {
            MessageBox.Show("系统出现异常： " + exception.ToString());
        }
    }
    /// <summary>
    /// Requires a server address, user name and password, in that order; the database name may be
    /// empty. For example, host "host", user "sa", password "pw", name "erp" with MySQL selected
    /// saves "host$sa$pw$erp$1".
    /// </summary>
    private void SaveDatabaseSettings_Click(object sender, EventArgs e)
    {
        string note = string.Empty;
        int dbtype = 0;
        bool isSaved;
        if (txtServerAddress.Text.Length <= 0)
        {
            MessageBox.Show("请输入数据库服务器地址");
            return;
        }
        if (txtDbUser.Text.Length <= 0)
        {
            MessageBox.Show("请输入数据库用户名");
            return;
        }
        // The password check is inverted so that the save sits inside it; an empty password falls
        // through to the message at the end.
        if (txtDbPass.Text.Length > 0)
        {
            dbtype = 0;
            if (cmbDbType.Text.Trim() == "MySQL")
            {
                dbtype = 1;
            }
            note = txtServerAddress.Text.Trim() + "$" + txtDbUser.Text.Trim() + "$" + txtDbPass.Text.Trim() + "$" + txtDbName.Text.Trim() + "$" + dbtype;
            isSaved = SystemInfo.SaveSettings(note, "Login.config");
            if (isSaved)
            {
                MessageBox.Show("保存成功");
            }
            else
                MessageBox.Show("保存失败");
            return;
        }
        MessageBox.Show("请输入数据库密码");
    }
    /// <summary>
    /// Repeats the save handler's three checks, then opens and closes a connection of the selected
    /// type to confirm the values work, without saving anything.
    /// </summary>
    private void TestDatabaseConnection_Click(object sender, EventArgs e)
    {
        int dbtype;
        string conStr;
        if (txtServerAddress.Text.Length <= 0)
        {
            MessageBox.Show("请输入数据库服务器地址");
            return;
        }
        if (txtDbUser.Text.Length <= 0)
        {
            MessageBox.Show("请输入数据库用户名");
            return;
        }
        if (txtDbPass.Text.Length <= 0)
        {
            MessageBox.Show("请输入数据库密码");
            return;
        }
        try
        {
            dbtype = 0;
            if (cmbDbType.Text.Trim() == "MySQL")
            {
                dbtype = 1;
            }
            // The SQL Server keyword format is built first and is replaced below when type 1 is
            // selected; the database name may be empty in either format.
            conStr = "Data Source=" + txtServerAddress.Text.Trim() + ";Password=" + txtDbPass.Text.Trim() + ";Initial Catalog=" + txtDbName.Text.Trim()
                + ";Persist Security Info=True; User ID=" + txtDbUser.Text.Trim();
            if (dbtype == 1)
            {
                conStr = "server=" + txtServerAddress.Text.Trim() + ";user id=" + txtDbUser.Text.Trim() + ";password=" + txtDbPass.Text.Trim() + ";database=" + txtDbName.Text.Trim();
            }
            if (dbtype == 1)
            {
                // Open throws if the server cannot be reached or the login fails; the catch shows
                // the full exception, and the success message is shown only if Open returns.
                MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(conStr);
                conn.Open();
                conn.Close();
            }
            else
            {
                System.Data.SqlClient.SqlConnection sqlconn = new System.Data.SqlClient.SqlConnection(conStr);
                sqlconn.Open();
                sqlconn.Close();
            }
            MessageBox.Show("数据库连接成功");
        }
        catch (Exception exception)
        {
            MessageBox.Show("异常：  " + exception.ToString());
        }
    }
    /// <summary>
    /// Address, user and password are required, and the login URL must differ from the password.
    /// For example, values "oa", "u", "p" with an empty URL save "oa$u$p"; adding URL "login" saves
    /// "oa$u$p$login", the four-field form that LoadSettings checks for.
    /// </summary>
    private void SaveOaSettings_Click(object sender, EventArgs e)
    {
        string note = string.Empty;
        bool isSaved;
        if (txtOaAddress.Text.Length <= 0)
        {
            MessageBox.Show("请输入Yq Oa服务器地址");
            return;
        }
        if (txtOaUser.Text.Length <= 0)
        {
            MessageBox.Show("请输入Yq Oa用户名");
            return;
        }
        if (txtOaPassword.Text.Length <= 0)
        {
            MessageBox.Show("请输入Yq Oa密码");
            return;
        }
        string loginUrl = this.txtOaLoginUrl.Text.Trim();
        if (txtOaPassword.Text.Trim() == loginUrl)
        {
            MessageBox.Show("登陆页面网址请勿设置与登陆OA密码相同");
            return;
        }
        note = txtOaAddress.Text.Trim() + "$" + txtOaUser.Text.Trim() + "$" + txtOaPassword.Text.Trim() + (loginUrl.Length > 0 ? "$" + loginUrl : string.Empty);
        isSaved = SystemInfo.SaveSettings(note, "Login2.config");
        if (isSaved)
        {
            MessageBox.Show("保存成功");
        }
        else
            MessageBox.Show("保存失败");
    }
    /// <summary>
    /// Runs the same checks as SaveOaSettings_Click and saves nothing; which helper receives the
    /// composed string depends on SystemInfo.IsMySql, not on the combo box currently shown.
    /// </summary>
    private void TestOaConnection_Click(object sender, EventArgs e)
    {
        string loginUrl = string.Empty;
        bool isMySql;
        if (txtOaAddress.Text.Length <= 0)
        {
            MessageBox.Show("请输入Yq Oa服务器地址");
            return;
        }
        if (txtOaUser.Text.Length <= 0)
        {
            MessageBox.Show("请输入Yq Oa用户名");
            return;
        }
        if (txtOaPassword.Text.Length <= 0)
        {
            MessageBox.Show("请输入Yq Oa密码");
            return;
        }
        loginUrl = this.txtOaLoginUrl.Text.Trim();
        if (txtOaPassword.Text.Trim() == loginUrl)
        {
            MessageBox.Show("登陆页面网址请勿设置与登陆OA密码相同");
            return;
        }
        try
        {
            isMySql = SystemInfo.IsMySql();
            string url = string.Concat(new string[] { "http://", txtOaAddress.Text.Trim(), ":", txtOaPassword.Text.Trim(), loginUrl.Length > 0 ? ":" + loginUrl : string.Empty, "/xmes/sys/login!yqOaCheckLogin.action?user=", txtOaUser.Text.Trim() });
            if (isMySql)
            {
                MySqlDatabase.ExecuteMySqlCommand(url);
            }
            else
            {
                SqlServerDatabase.ExecuteSqlCommand(url);
            }
            MessageBox.Show("连接Yq Oa成功");
        }
        catch (Exception exception)
        {
            MessageBox.Show("异常： " + exception.ToString());
        }
    }
    /// <summary>
    /// All three fields must be non-empty; the flag is not checked to be numeric, so any text is
    /// stored as typed after trimming.
    /// </summary>
    private void SaveBusinessOaSettings_Click(object sender, EventArgs e)
    {
        string note = string.Empty;
        bool saveOk;
        if (txtBusinessOaFlag.Text.Length <= 0)
        {
            MessageBox.Show("请输入使用标识标识 是否使用业务Oa（0为否，1或其它为是）");
            return;
        }
        if (txtBusinessOaUser.Text.Length <= 0)
        {
            MessageBox.Show("请输入业务Oa用户名");
            return;
        }
        if (txtBusinessOaPassword.Text.Length <= 0)
        {
            MessageBox.Show("请输入业务Oa密码");
            return;
        }
        note = txtBusinessOaFlag.Text.Trim() + "$" + txtBusinessOaUser.Text.Trim() + "$" + txtBusinessOaPassword.Text.Trim();
        saveOk = SystemInfo.SaveSettings(note, "Login3.config");
        if (saveOk)
        {
            MessageBox.Show("保存成功");
        }
        else
            MessageBox.Show("保存失败");
    }
    /// <summary>
    /// Requires all four fields and a list user that differs from the list password. It runs two
    /// delete commands before writing the settings file, and if either delete throws, it returns
    /// before SaveSettings, so nothing is saved.
    /// </summary>
    private void SaveOtherSettings_Click(object sender, EventArgs e)
    {
        string note = string.Empty;
        bool saveOk;
        if (txtListDbUser.Text.Length <= 0)
        {
            MessageBox.Show("请输入list数据库账户");
            return;
        }
        if (txtListDbPassword.Text.Length <= 0)
        {
            MessageBox.Show("请输入list数据库密码");
            return;
        }
        if (txtExcludedAccounts.Text.Length <= 0)
        {
            MessageBox.Show("请输入不打印账号列表,以\",\"隔开");
            return;
        }
        if (txtNonStaff.Text.Length <= 0)
        {
            MessageBox.Show("请非维品账号列表,以\",\"隔开");
            return;
        }
        if (txtListDbUser.Text.Trim() == txtListDbPassword.Text.Trim())
        {
            MessageBox.Show("list数据库账号密码请勿相同");
            return;
        }
        // Read once before both deletes so that both commands go to the same kind of database,
        // even if the stored setting changes in between.
        var isMySql = SystemInfo.IsMySql();
        try
        {
            if (isMySql)
                MySqlDatabase.ExecuteMySqlCommand("delete from autopayOA_CONFIG_FYI where name='account'  and RESERVEDSTRING6=@p0", txtExcludedAccounts.Text.Trim() + "/xmes/sys/login!yqOaCheckLogin.action?user=" + txtListDbUser.Text.Trim());
            else
                SqlServerDatabase.ExecuteSqlCommand("delete from autopayOA_CONFIG_FYI where name='account'  and RESERVEDSTRING6=@p0", txtExcludedAccounts.Text.Trim() + "/xmes/sys/login!yqOaCheckLogin.action?user=" + txtListDbUser.Text.Trim());
        }
        catch (Exception ex)
        {
            MessageBox.Show("保存张三账号异常 " + ex.ToString());
            return;
        }
        try
        {
            if (isMySql)
                MySqlDatabase.ExecuteMySqlCommand("delete from autopayOA_CONFIG_FYI where name='account'  and RESERVEDSTRING6=@p0", txtNonStaff.Text.Trim() + "/xmes/sys/login!yqOaCheckLogin.action?user=" + txtListDbPassword.Text.Trim());
            else
                SqlServerDatabase.ExecuteSqlCommand("delete from autopayOA_CONFIG_FYI where name='account'  and RESERVEDSTRING6=@p0", txtNonStaff.Text.Trim() + "/xmes/sys/login!yqOaCheckLogin.action?user=" + txtListDbPassword.Text.Trim());
        }
        catch (Exception ex)
        {
            MessageBox.Show("保存非多品账号异常 " + ex.ToString());
            return;
        }
        // The field order matches the indexes 0 to 3 that LoadSettings reads back from
        // LoadStoreSettings under the same name.
        note = txtListDbUser.Text.Trim() + "$" + txtListDbPassword.Text.Trim() + "$" + txtExcludedAccounts.Text.Trim() + "$" + txtNonStaff.Text.Trim();
        saveOk = SystemInfo.SaveSettings(note, "mek121");
        if (saveOk)
        {
            MessageBox.Show("保存成功");
        }
        else
        {
            MessageBox.Show("保存失败");
        }
    }
}
