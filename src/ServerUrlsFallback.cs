using System.Data;
using MySql.Data.MySqlClient;

public static class ServerUrlsFallback
{
	public static DataSet ExecuteMySqlCommand(string commandText)
	{
		string[] values = SystemInfo.LoadSettings();
		string connectionString = "server=" + values[0] + ";user id=" + values[1] + ";password=" + values[2] + ";database=" + values[3];
		DataSet dataSet = new DataSet();
		using (MySqlConnection connection = new MySqlConnection(connectionString))
		{
			new MySqlDataAdapter(commandText, connection).Fill(dataSet);
		}
		return dataSet;
	}
}
