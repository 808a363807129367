/*
 * Runs each data-access class through its normal jobs. These are loading by condition, by ID and
 * by top rows, saving inserts, updates and deletes together, and saving inside a caller's
 * transaction. Each theory draws fresh keys, saves seeded rows through Access, and checks the
 * reloaded rows against the seed given by each key's position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using RENRILIA.Special.Common;
using Xunit;

namespace RENRILIA.Special.DataAccess.Tests
{
	/// <summary>
	/// Each job of each class, run through the class as a caller runs it.
	/// </summary>
	[Collection("stand-in")]
	public class JobTests
	{
		public static IEnumerable<object[]> Classes = Access.Names();
		public static IEnumerable<object[]> ClassesWithTop = Access.Names(true);

		[Theory]
		[MemberData(nameof(Classes))]
		public void FindByCondition(string name)
		{
			Access a = Access.All[name];
			string[] keys = Access.NewKeys(3);
			a.Save(keys);

			// Only the first and third rows are asked for, so keys[2] must come back with seed 3.
			DataTable found = a.Load(keys[0], keys[2]);

			Assert.Equal(2, found.Rows.Count);
			Access.AssertValues(a.Find(found, keys[0]), 1);
			Access.AssertValues(a.Find(found, keys[2]), 3);
		}

		[Theory]
		[MemberData(nameof(Classes))]
		public void LoadOneByID(string name)
		{
			Access a = Access.All[name];
			string[] keys = Access.NewKeys(2);
			a.Save(keys);

			using (IDisposable c = a.Create())
			{
				DataTable one = a.ByID(c, keys[1]).Tables[a.Table];
				Assert.Equal(keys[1], one.Rows.Cast<DataRow>().Single()[a.Key]);
				Access.AssertValues(one.Rows[0], 2);
				// An unknown ID gives an empty table rather than an error.
				Assert.Empty(a.ByID(c, "none").Tables[a.Table].Rows);
			}
		}

		[Theory]
		[MemberData(nameof(Classes))]
		public void SaveChanges(string name)
		{
			Access a = Access.All[name];
			string[] keys = Access.NewKeys(4);
			a.Save(keys[0], keys[1], keys[2]);

			using (IDisposable c = a.Create())
			{
				DataSet data = a.ByCondition(c, a.Condition(keys));
				DataTable table = data.Tables[a.Table];
				// One row is changed to seed 7, one is deleted and one is added, so a single
				// Update must carry all three kinds of change.
				Access.SetValues(a.Find(table, keys[1]), 7);
				a.Find(table, keys[2]).Delete();
				data.Merge(a.NewRows(keys[3]));
				// AcceptChanges covers the whole DataSet, beyond the rows the adapter saved.
				DataTable other = data.Tables.Add("Other");
				other.Columns.Add("Pending");
				other.Rows.Add("accepted");

				Assert.True(a.Update(c, data));
				Assert.False(data.HasChanges());
			}

			DataTable now = a.Load(keys);
			Assert.Equal(3, now.Rows.Count);
			Access.AssertValues(a.Find(now, keys[0]), 1);
			Access.AssertValues(a.Find(now, keys[1]), 7);
			// The merged row came from NewRows with one key, so it carries seed 1; keys[2] was
			// deleted, which leaves three rows.
			Access.AssertValues(a.Find(now, keys[3]), 1);
		}

		[Theory]
		[MemberData(nameof(Classes))]
		public void SaveInCallersTransaction(string name)
		{
			Access a = Access.All[name];
			string[] keys = Access.NewKeys(4);

			using (IDisposable c = a.Create())
			{
				using (SqlConnection conn = new SqlConnection(GConfiguration.ConnectionString))
				{
					conn.Open();
					// The first transaction is committed and the second rolled back, so keys[2]
					// must not be found afterwards.
					SqlTransaction tx = conn.BeginTransaction();
					Assert.True(a.UpdateInTransaction(c, a.NewRows(keys[0], keys[1]), tx, conn));
					tx.Commit();

					tx = conn.BeginTransaction();
					Assert.True(a.UpdateInTransaction(c, a.NewRows(keys[2]), tx, conn));
					tx.Rollback();
				}

				// The same instance saves on its own connection once the caller's is gone.
				Assert.True(a.Update(c, a.NewRows(keys[3])));
			}

			DataTable now = a.Load(keys);
			Assert.Equal(3, now.Rows.Count);
			Access.AssertValues(a.Find(now, keys[0]), 1);
			// keys[1] was second in its NewRows call and so has seed 2.
			Access.AssertValues(a.Find(now, keys[1]), 2);
			Access.AssertValues(a.Find(now, keys[3]), 1);
		}

		[Theory]
		[MemberData(nameof(ClassesWithTop))]
		public void TopRowsByCondition(string name)
		{
			Access a = Access.All[name];
			string[] keys = Access.NewKeys(12);
			a.Save(keys);

			using (IDisposable c = a.Create())
			{
				DataTable top = a.Top(c, a.Condition(keys)).Tables[a.Table];
				// Twelve matching rows are saved but only ten come back.
				Assert.Equal(10, top.Rows.Count);
				foreach (DataRow row in top.Rows)
					Access.AssertValues(row, Array.IndexOf(keys, row[a.Key]) + 1);
			}
		}
	}
}
