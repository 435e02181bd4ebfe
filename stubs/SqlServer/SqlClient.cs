// Stand-in for SQL Server's client, System.Data.SqlClient: SQL Server can't run on these machines,
// so ElreTra's business objects reach MariaDB through MySqlConnector instead. Only the classes and
// members that ElreTra calls are here. Before a command runs, the three T-SQL forms that ElreTra
// sends become MariaDB's: SELECT TOP n ... (LIMIT n), exec/EXEC name args (CALL name(args)) and
// SELECT Name = dbo.fn() (SELECT fn() AS Name). Nothing else of the SQL is changed.
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
	public class SqlConnection
	{
		internal readonly MySqlConnection Inner;

		public SqlConnection(string connectionString)
		{
			// The server runs with NO_BACKSLASH_ESCAPES, since SQL Server reads a backslash in a literal
			// as itself; the client's own reading of the SQL must agree.
			Inner = new MySqlConnection(new MySqlConnectionStringBuilder(connectionString) { NoBackslashEscapes = true }.ConnectionString);
		}

		public void Open() => Inner.Open();

		public void Close() => Inner.Close();

		public SqlTransaction BeginTransaction() => new SqlTransaction(Inner.BeginTransaction());
	}

	public class SqlTransaction
	{
		internal readonly MySqlTransaction Inner;

		internal SqlTransaction(MySqlTransaction inner)
		{
			Inner = inner;
		}

		public void Commit() => Inner.Commit();

		public void Rollback() => Inner.Rollback();
	}

	public class SqlCommand
	{
		internal readonly MySqlCommand Inner;

		public SqlCommand(string cmdText, SqlConnection connection, SqlTransaction transaction = null)
		{
			Inner = new MySqlCommand(ToMariaDb(cmdText), connection.Inner, transaction?.Inner);
		}

		public SqlDataReader ExecuteReader() => new SqlDataReader(Inner.ExecuteReader());

		public int ExecuteNonQuery() => Inner.ExecuteNonQuery();

		static readonly Regex Top = new Regex(@"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex Exec = new Regex(@"^\s*EXEC\s+(\w+)\s*(.*?)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex Function = new Regex(@"^\s*SELECT\s+(\w+)\s*=\s*dbo\.(\w+\(\))\s*$", RegexOptions.IgnoreCase);

		static string ToMariaDb(string sql)
		{
			Match m;
			if ((m = Top.Match(sql)).Success) return "SELECT " + m.Groups[2].Value + " LIMIT " + m.Groups[1].Value;
			if ((m = Exec.Match(sql)).Success) return "CALL " + m.Groups[1].Value + "(" + m.Groups[2].Value + ")";
			if ((m = Function.Match(sql)).Success) return "SELECT " + m.Groups[2].Value + " AS " + m.Groups[1].Value;
			return sql;
		}
	}

	public class SqlDataReader : IDisposable
	{
		readonly MySqlDataReader inner;

		internal SqlDataReader(MySqlDataReader inner)
		{
			this.inner = inner;
		}

		public bool Read() => inner.Read();

		public Guid GetGuid(int i) => inner.GetGuid(i);

		public int GetInt32(int i) => inner.GetInt32(i);

		public void Dispose() => inner.Dispose();
	}

	public class SqlDataAdapter
	{
		readonly MySqlDataAdapter inner;

		public SqlDataAdapter(SqlCommand selectCommand)
		{
			inner = new MySqlDataAdapter(selectCommand.Inner);
		}

		public int Fill(DataSet dataSet, string srcTable) => inner.Fill(dataSet, srcTable);
	}
}
