/*
 * Checks how each data-access class fails, against the database served by the shared StandIn
 * fixture. ThrowsLogged is the common check: the call must throw, and exactly one trace line must
 * be captured, naming the failing method and ending with the exception's message. Most theories
 * run over every class from Access.Names. The alternating-load theory runs only over the three
 * classes listed in SharedLoadCommand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace RENRILIA.Special.DataAccess.Tests
{
	/// <summary>
	/// The error paths that the jobs rest on, for each class.
	/// </summary>
	[Collection("stand-in")]
	public class ErrorPathTests
	{
		public static IEnumerable<object[]> Classes = Access.Names();
		/// <summary>
		/// Theory data for LoadsThatAlternateOnOneCommand; each name must be a key of Access.All.
		/// </summary>
		public static IEnumerable<object[]> SharedLoadCommand = new[] { new object[] { "QUALAROQuotes" }, new object[] { "QUALAROJobFeeConfigs" }, new object[] { "QUALAROTaxInvoices" } };

		private readonly StandIn standIn;

		public ErrorPathTests(StandIn standIn)
		{
			this.standIn = standIn;
		}

		private T ThrowsLogged<T>(string logged, Func<object> call) where T : Exception
		{
			// The StandIn listener keeps every trace line for the whole collection, so earlier
			// output is cleared before the call.
			standIn.Lines.Clear();
			T e = Assert.Throws<T>(call);
			// For CKSBLs with an empty condition, the expected line is "FailureAudit:
			// CKSBLs.LoadCKSBLByCondition:condition=" followed by the exception message.
			Assert.Equal("FailureAudit: " + logged + e.Message, Assert.Single(standIn.Lines));
			return e;
		}

		[Theory]
		[MemberData(nameof(Classes))]
		public void DisposedInstanceThrows(string name)
		{
			Access a = Access.All[name];
			IDisposable c = a.Create();
			c.Dispose();

			Assert.Throws<ObjectDisposedException>(() => a.ByCondition(c, "1 = 1"));
			Assert.Throws<ObjectDisposedException>(() => a.ByID(c, "K"));
			Assert.Throws<ObjectDisposedException>(() => a.Update(c, a.NewRows("K")));
			// Even with a null transaction and connection, the call must throw
			// ObjectDisposedException rather than fail on the nulls.
			Assert.Throws<ObjectDisposedException>(() => a.UpdateInTransaction(c, a.NewRows("K"), null, null));
			if (a.Top != null)
				Assert.Throws<ObjectDisposedException>(() => a.Top(c, "1 = 1"));
		}

		[Theory]
		[MemberData(nameof(Classes))]
		public void BadConditionIsLoggedAndRethrown(string name)
		{
			Access a = Access.All[name];
			string logged = a.Name + ".Load" + a.Table + "ByCondition";
			using (IDisposable c = a.Create())
			{
				// An empty or malformed condition must give server error 102, and a null condition
				// error 201; the null case logs an empty condition text.
				Assert.Equal(102, ThrowsLogged<SqlException>(logged + ":condition=", () => a.ByCondition(c, "")).Number);
				Assert.Equal(102, ThrowsLogged<SqlException>(logged + ":condition=" + a.Key + " = = 1", () => a.ByCondition(c, a.Key + " = = 1")).Number);
				Assert.Equal(201, ThrowsLogged<SqlException>(logged + ":condition=", () => a.ByCondition(c, null)).Number);
				if (a.Top != null)
					Assert.Equal(102, ThrowsLogged<SqlException>(logged + "Top:condition=", () => a.Top(c, "")).Number);
			}
		}

		[Theory]
		[MemberData(nameof(Classes))]
		public void DuplicateKeyIsLoggedAndRethrown(string name)
		{
			Access a = Access.All[name];
			string[] keys = Access.NewKeys(1);
			a.Save(keys);

			using (IDisposable c = a.Create())
				Assert.Equal(2627, ThrowsLogged<SqlException>(a.Name + ":Update" + a.Table + ":", () => a.Update(c, a.NewRows(keys))).Number);
		}

		[Theory]
		[MemberData(nameof(Classes))]
		public void SavingRowsThatAreGoneIsLoggedAndRethrown(string name)
		{
			Access a = Access.All[name];
			string[] keys = Access.NewKeys(2);
			a.Save(keys);

			using (IDisposable c = a.Create())
			{
				// Both rows are loaded into separate DataSets before the third DataSet deletes
				// them, so the first two still hold rows that no longer exist.
				DataSet changed = a.ByCondition(c, a.Condition(keys[0]));
				DataSet deleted = a.ByCondition(c, a.Condition(keys[1]));
				DataSet gone = a.ByCondition(c, a.Condition(keys));
				foreach (DataRow row in gone.Tables[a.Table].Rows)
					row.Delete();
				Assert.True(a.Update(c, gone));

				Access.SetValues(changed.Tables[a.Table].Rows[0], 5);
				// Updating or deleting a row that is gone affects no rows, and each case must end
				// in a logged DBConcurrencyException.
				ThrowsLogged<DBConcurrencyException>(a.Name + ":Update" + a.Table + ":", () => a.Update(c, changed));
				deleted.Tables[a.Table].Rows[0].Delete();
				ThrowsLogged<DBConcurrencyException>(a.Name + ":Update" + a.Table + ":", () => a.Update(c, deleted));
			}
		}

		[Theory]
		[MemberData(nameof(Classes))]
		public void RowsWithErrorsReturnFalseWithoutAcceptChanges(string name)
		{
			Access a = Access.All[name];
			string[] keys = Access.NewKeys(3);
			a.Save(keys[0], keys[1]);

			using (IDisposable c = a.Create())
			{
				DataSet data = a.ByCondition(c, a.Condition(keys));
				DataRow[] rows = data.Tables[a.Table].Rows.Cast<DataRow>().ToArray();
				rows[0].RowError = "first";
				rows[1].RowError = "second";
				data.Merge(a.NewRows(keys[2]));
				DataTable other = data.Tables.Add("Other");
				other.Columns.Add("Pending");
				other.Rows.Add("not accepted");

				// Rows carrying a RowError make Update return false.
				Assert.False(a.Update(c, data));

				// The errors are cleared, yet the row in the unrelated table stays Added, which
				// shows AcceptChanges was not called.
				Assert.False(rows[0].HasErrors);
				Assert.False(rows[1].HasErrors);
				Assert.Equal(DataRowState.Added, other.Rows[0].RowState);
			}
			// The third key's new row is still written even though Update returned false, so all
			// three keys load.
			Assert.Equal(3, a.Load(keys).Rows.Count);
		}

		[Theory]
		[MemberData(nameof(SharedLoadCommand))]
		public void LoadsThatAlternateOnOneCommand(string name)
		{
			Access a = Access.All[name];
			string[] keys = Access.NewKeys(2);
			a.Save(keys);

			using (IDisposable c = a.Create())
			{
				// Two rounds, so each kind of load runs after another kind on the same instance.
				for (int i = 0; i < 2; i++)
				{
					Assert.Equal(2, a.ByCondition(c, a.Condition(keys)).Tables[a.Table].Rows.Count);
					Assert.Equal(keys[1], a.ByID(c, keys[1]).Tables[a.Table].Rows.Cast<DataRow>().Single()[a.Key]);
					if (a.Top != null)
						Assert.Equal(2, a.Top(c, a.Condition(keys)).Tables[a.Table].Rows.Count);
				}
			}
		}
	}
}
