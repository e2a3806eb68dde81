/*
 * Does the same work as the MySQL helper but through SqlClient: it reads Login.config, builds a
 * SQL Server connection string, binds arguments as @p0, @p1 and so on, and fills a DataSet.
 */
using System.Data;
using System.Data.SqlClient;

public static class SqlServerDatabase
{
	public static DataSet ExecuteSqlCommand(string commandText, params object[] parameters)
	{
		string[] values = SystemInfo.LoadSettings();
		// Field order is 0 server, 1 user id, 2 password and 3 database; a fifth field, the MySQL
		// flag, plays no part here.
		string connectionString = "Data Source=" + values[0] + ";Password=" + values[2] + ";Initial Catalog=" + values[3] + ";Persist Security Info=True; User ID=" + values[1];
		DataSet dataSet = new DataSet();
		using (SqlConnection connection = new SqlConnection(connectionString))
		{
			SqlDataAdapter adapter = new SqlDataAdapter(commandText, connection);
			for (int i = 0; i < parameters.Length; i++)
			{
				adapter.SelectCommand.Parameters.AddWithValue("@p" + i, parameters[i]);
			}
			adapter.Fill(dataSet);
		}
		return dataSet;
	}
}
