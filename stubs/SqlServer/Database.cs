// Stands in for SQL Server, which these machines lack: the database side. It keeps the data in an
// in-memory SQLite database, runs the CREATE TABLE batches of the schema file on it, and keeps the
// CREATE PROCEDURE batches to run their one statement when a client calls them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
	/// <summary>
	/// An error as SQL Server reports it: its number and message.
	/// </summary>
	public class SqlServerError : Exception
	{
		public SqlServerError(int number, string message) : base(message)
		{
			Number = number;
		}

		public int Number { get; }
	}

	/// <summary>
	/// What one statement gave back: a row set (Columns not null, each with its declared type,
	/// and the values as SQLite keeps them) or a row count.
	/// </summary>
	public class StatementResult
	{
		public string Command;
		public List<KeyValuePair<string, string>> Columns;
		public List<object[]> Rows = new List<object[]>();
		public long Count;
	}

	public class Database : IDisposable
	{
		private class Procedure
		{
			public List<string> Parameters = new List<string>();
			public string Body;
		}

		private readonly string connectionString;
		private readonly SqliteConnection keeper;
		private readonly Dictionary<string, Procedure> procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);
		// The declared type of each column, as "nvarchar(20)", by "Table.Column".
		private readonly Dictionary<string, string> columnTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public Database(string schemaFile)
		{
			connectionString = "Data Source=RENRILIASpecial-" + Guid.NewGuid().ToString("N") + ";Mode=Memory;Cache=Shared";
			// The in-memory database lives while one connection to it is open.
			keeper = OpenConnection();

			string[] batches = Regex.Split(File.ReadAllText(schemaFile), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
			foreach (string batch in batches)
			{
				Match procedure = Regex.Match(batch, @"^\s*CREATE\s+PROCEDURE\s+(\w+)(.*?)\bAS\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Multiline);
				if (procedure.Success)
				{
					Procedure p = new Procedure();
					p.Body = procedure.Groups[3].Value.Trim();
					foreach (Match parameter in Regex.Matches(procedure.Groups[2].Value, @"@\w+"))
						p.Parameters.Add(parameter.Value);
					procedures[procedure.Groups[1].Value] = p;
					continue;
				}
				Match table = Regex.Match(batch, @"^\s*CREATE\s+TABLE\s+(\w+)", RegexOptions.IgnoreCase | RegexOptions.Multiline);
				if (table.Success)
				{
					using (SqliteCommand command = new SqliteCommand(batch, keeper))
						command.ExecuteNonQuery();
					using (SqliteCommand command = new SqliteCommand("PRAGMA table_info(" + table.Groups[1].Value + ")", keeper))
					using (SqliteDataReader reader = command.ExecuteReader())
					{
						while (reader.Read())
							columnTypes[table.Groups[1].Value + "." + reader.GetString(1)] = reader.GetString(2).ToLowerInvariant();
					}
				}
			}
		}

		public SqliteConnection OpenConnection()
		{
			SqliteConnection connection = new SqliteConnection(connectionString);
			connection.Open();
			return connection;
		}

		/// <summary>
		/// Runs a stored procedure. A value in arguments that is null was not supplied, or was
		/// sent as default; DBNull.Value is a NULL.
		/// </summary>
		public StatementResult Run(SqliteConnection connection, SqliteTransaction transaction, string name, Dictionary<string, object> arguments)
		{
			// RENRILIASpecial.dbo.X names the same procedure as X.
			string plainName = name.Substring(name.LastIndexOf('.') + 1);
			Procedure procedure;
			if (!procedures.TryGetValue(plainName, out procedure))
				throw new SqlServerError(2812, "Could not find stored procedure '" + name + "'.");

			using (SqliteCommand command = new SqliteCommand(null, connection, transaction))
			{
				foreach (string parameter in procedure.Parameters)
				{
					object value;
					if (!arguments.TryGetValue(parameter, out value) || value == null)
						throw new SqlServerError(201, "Procedure or function '" + plainName + "' expects parameter '" + parameter + "', which was not supplied.");
					command.Parameters.AddWithValue(parameter, value);
				}

				command.CommandText = procedure.Body;
				Match exec = Regex.Match(procedure.Body, @"^EXEC\s*\((.*)\)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				if (exec.Success)
					command.CommandText = Concatenate(exec.Groups[1].Value, arguments);

				// SELECT TOP n is SQLite's LIMIT n.
				Match top = Regex.Match(command.CommandText, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
				if (top.Success)
					command.CommandText = "SELECT " + top.Groups[2].Value + " LIMIT " + top.Groups[1].Value;

				try
				{
					return Execute(command);
				}
				catch (SqliteException e)
				{
					if (e.SqliteExtendedErrorCode == 1555)
						throw new SqlServerError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key (" + e.Message + ").");
					if (e.Message.Contains("syntax error") || e.Message.Contains("incomplete input"))
						throw new SqlServerError(102, "Incorrect syntax (" + e.Message + ").");
					throw new SqlServerError(50000, e.Message);
				}
			}
		}

		/// <summary>
		/// Builds the text of EXEC('...' + @P): its literals and the values of its parameters.
		/// </summary>
		private static string Concatenate(string expression, Dictionary<string, object> arguments)
		{
			StringBuilder text = new StringBuilder();
			foreach (Match part in Regex.Matches(expression, @"'((?:[^']|'')*)'|(@\w+)"))
			{
				if (part.Groups[1].Success)
					text.Append(part.Groups[1].Value.Replace("''", "'"));
				else
					text.Append(Convert.ToString(arguments[part.Groups[2].Value], CultureInfo.InvariantCulture));
			}
			return text.ToString();
		}

		private StatementResult Execute(SqliteCommand command)
		{
			StatementResult result = new StatementResult();
			result.Command = command.CommandText.TrimStart().Split(' ', '\t', '\r', '\n')[0].ToUpperInvariant();
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				if (reader.FieldCount == 0)
				{
					result.Count = reader.RecordsAffected;
					return result;
				}

				// SQLite gives a column's type without its size: the sizes come from the table.
				result.Columns = new List<KeyValuePair<string, string>>();
				DataTable schema = reader.GetSchemaTable();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					string type;
					if (!columnTypes.TryGetValue(schema.Rows[i]["BaseTableName"] + "." + schema.Rows[i]["BaseColumnName"], out type))
						type = reader.GetDataTypeName(i).ToLowerInvariant();
					result.Columns.Add(new KeyValuePair<string, string>(reader.GetName(i), type));
				}

				while (reader.Read())
				{
					object[] row = new object[reader.FieldCount];
					for (int i = 0; i < reader.FieldCount; i++)
						row[i] = reader.GetValue(i);
					result.Rows.Add(row);
				}
				result.Count = result.Rows.Count;
			}
			return result;
		}

		public void Dispose()
		{
			keeper.Dispose();
		}
	}
}
