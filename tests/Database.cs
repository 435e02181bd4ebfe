using System;
using ElreTra;
using Xunit;

// The business objects share one static connection and transaction, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Logs in to the database that stubs/setup.sh prepares, as every caller of the BOs does.
	/// </summary>
	public abstract class DatabaseTest
	{
		protected const string Server = "127.0.0.1", Database = "ElreTra", User = "elretra", Password = "elretra";

		protected DatabaseTest()
		{
			new cEmployee().Login(Server, Database, User, Password);
		}

		/// <summary>A value no other test or run has used.</summary>
		protected static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 12);
	}
}
