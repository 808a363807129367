using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using RENRILIA.Special.Common;
using SqlServerStandIn;
using Xunit;

namespace RENRILIA.Special.DataAccess.Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in on sql/RENRILIASpecial.sql, on the port that App.config's
	/// connection string names, once for all tests, and keeps what reaches the trace listeners.
	/// </summary>
	public class StandIn : TraceListener
	{
		private readonly TdsServer server;

		public StandIn()
		{
			string dataSource = new SqlConnectionStringBuilder(GConfiguration.ConnectionString).DataSource;
			server = new TdsServer(int.Parse(dataSource.Substring(dataSource.IndexOf(',') + 1)), Path.Combine(AppContext.BaseDirectory, "RENRILIASpecial.sql"));
			server.Start();
			Trace.Listeners.Add(this);
		}

		public List<string> Lines { get; } = new List<string>();

		public override void Write(string message)
		{
			Lines.Add(message);
		}

		public override void WriteLine(string message)
		{
			Lines.Add(message);
		}

		protected override void Dispose(bool disposing)
		{
			Trace.Listeners.Remove(this);
			server.Dispose();
			base.Dispose(disposing);
		}
	}

	[CollectionDefinition("stand-in")]
	public class StandInCollection : ICollectionFixture<StandIn>
	{
	}
}
