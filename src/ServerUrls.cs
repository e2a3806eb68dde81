using System.Data;
using System.Data.SqlClient;

public static class ServerUrls
{
	public static DataSet ExecuteSqlCommand(string commandText)
	{
		string[] values = SystemInfo.LoadSettings();
		string connectionString = "Data Source=" + values[0] + ";Password=" + values[2] + ";Initial Catalog=" + values[3] + ";Persist Security Info=True; User ID=" + values[1];
		DataSet dataSet = new DataSet();
		using (SqlConnection connection = new SqlConnection(connectionString))
		{
			new SqlDataAdapter(commandText, connection).Fill(dataSet);
		}
		return dataSet;
	}
}
