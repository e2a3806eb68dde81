/*
 * Runs a SQL text against the MySQL server named in Login.config and returns every result set in a
 * DataSet. Each extra argument is bound by position as @p0, @p1 and so on.
 */
using System.Data;
using MySql.Data.MySqlClient;

public static class MySqlDatabase
{
	public static DataSet ExecuteMySqlCommand(string commandText, params object[] parameters)
	{
		// LoadSettings returns null when Login.config is absent, so the indexing below then
		// throws.
		string[] values = SystemInfo.LoadSettings();
		string connectionString = "server=" + values[0] + ";user id=" + values[1] + ";password=" + values[2] + ";database=" + values[3];
		DataSet dataSet = new DataSet();
		using (MySqlConnection connection = new MySqlConnection(connectionString))
		{
			MySqlDataAdapter adapter = new MySqlDataAdapter(commandText, connection);
			for (int i = 0; i < parameters.Length; i++)
			{
				// Binding is by position: ExecuteMySqlCommand("SELECT * FROM t WHERE a=@p0 AND
				// b=@p1", 5, "x") binds 5 to @p0 and "x" to @p1.
				adapter.SelectCommand.Parameters.AddWithValue("@p" + i, parameters[i]);
			}
			adapter.Fill(dataSet);
		}
		return dataSet;
	}
}
