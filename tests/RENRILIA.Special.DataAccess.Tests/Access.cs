/*
 * Describes each data-access class of the program as a set of delegates over IDisposable, so the
 * test classes can drive every class through one parameterised test body. Of<T> adapts each
 * class's typed load and update methods by casting the instance, and All indexes the results by
 * class type name, which Names hands to xUnit as MemberData. The helpers build rows whose values
 * come from a seed, save them and reload them by key. Reloaded rows are then compared with values
 * regenerated from the same seed. Keys come from one process-wide counter, so tests in one run
 * draw distinct keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using RENRILIA.Special.Common.Data;
using Xunit;

namespace RENRILIA.Special.DataAccess.Tests
{
	/// <summary>
	/// The calls of one data-access class, so that one test can run a job through each class.
	/// </summary>
	public class Access
	{
		/// <summary>
		/// Process-wide counter behind NewKeys; Interlocked keeps keys distinct even when tests run
		/// in parallel.
		/// </summary>
		private static int lastKey;

		/// <summary>
		/// Type name of the data-access class, such as "CKSBLs"; it is the key in All and the
		/// argument each theory receives.
		/// </summary>
		public string Name;
		/// <summary>
		/// Name of the table inside the returned DataSets, such as "CKSBL"; Key and SetValues both
		/// derive the ID column name from it.
		/// </summary>
		public string Table;
		public Func<DataSet> NewData;
		public Func<IDisposable> Create;
		public Func<IDisposable, string, DataSet> ByCondition;
		public Func<IDisposable, string, DataSet> ByID;
		/// <summary>
		/// Null for classes that have no top-rows load; tests check it before calling, and
		/// Names(true) filters on it.
		/// </summary>
		public Func<IDisposable, string, DataSet> Top;
		public Func<IDisposable, DataSet, bool> Update;
		public Func<IDisposable, DataSet, SqlTransaction, SqlConnection, bool> UpdateInTransaction;

		/// <summary>
		/// Only two entries, QUALAROFreight and QUALAROQuote, pass a seventh lambda and so get Top.
		/// ToDictionary throws at type initialisation if two entries share a class name.
		/// </summary>
		public static readonly Dictionary<string, Access> All = new[]
		{
			Of<CKSBLs>("CKSBL", () => new CKSBLData(), (c, w) => c.LoadCKSBLByCondition(w), (c, id) => c.LoadCKSBLByCKSBLID(id), (c, d) => c.UpdateCKSBL(d), (c, d, tx, conn) => c.UpdateCKSBL(d, tx, conn)),
			Of<QUALAROFreights>("QUALAROFreight", () => new QUALAROFreightData(), (c, w) => c.LoadQUALAROFreightByCondition(w), (c, id) => c.LoadQUALAROFreightByQUALAROFreightID(id), (c, d) => c.UpdateQUALAROFreight(d), (c, d, tx, conn) => c.UpdateQUALAROFreight(d, tx, conn), (c, w) => c.LoadQUALAROFreightByConditionTop(w)),
			Of<QUALAROJobFeeConfigs>("QUALAROJobFeeConfig", () => new QUALAROJobFeeConfigData(), (c, w) => c.LoadQUALAROJobFeeConfigByCondition(w), (c, id) => c.LoadQUALAROJobFeeConfigByQUALAROJobFeeConfigID(id), (c, d) => c.UpdateQUALAROJobFeeConfig(d), (c, d, tx, conn) => c.UpdateQUALAROJobFeeConfig(d, tx, conn)),
			Of<QUALAROQuoteDetails>("QUALAROQuoteDetail", () => new QUALAROQuoteDetailData(), (c, w) => c.LoadQUALAROQuoteDetailByCondition(w), (c, id) => c.LoadQUALAROQuoteDetailByQUALAROQuoteDetailID(id), (c, d) => c.UpdateQUALAROQuoteDetail(d), (c, d, tx, conn) => c.UpdateQUALAROQuoteDetail(d, tx, conn)),
			Of<QUALAROQuoteDiscounts>("QUALAROQuoteDiscount", () => new QUALAROQuoteDiscountData(), (c, w) => c.LoadQUALAROQuoteDiscountByCondition(w), (c, id) => c.LoadQUALAROQuoteDiscountByQUALAROQuoteDiscountID(id), (c, d) => c.UpdateQUALAROQuoteDiscount(d), (c, d, tx, conn) => c.UpdateQUALAROQuoteDiscount(d, tx, conn)),
			Of<QUALAROQuoteXinDiscounts>("QUALAROQuoteXinDiscount", () => new QUALAROQuoteXinDiscountData(), (c, w) => c.LoadQUALAROQuoteXinDiscountByCondition(w), (c, id) => c.LoadQUALAROQuoteXinDiscountByQUALAROQuoteXinDiscountID(id), (c, d) => c.UpdateQUALAROQuoteXinDiscount(d), (c, d, tx, conn) => c.UpdateQUALAROQuoteXinDiscount(d, tx, conn)),
			Of<QUALAROQuotes>("QUALAROQuote", () => new QUALAROQuoteData(), (c, w) => c.LoadQUALAROQuoteByCondition(w), (c, id) => c.LoadQUALAROQuoteByQUALAROQuoteID(id), (c, d) => c.UpdateQUALAROQuote(d), (c, d, tx, conn) => c.UpdateQUALAROQuote(d, tx, conn), (c, w) => c.LoadQUALAROQuoteByConditionTop(w)),
			Of<QUALAROSupplierContracts>("QUALAROSupplierContract", () => new QUALAROSupplierContractData(), (c, w) => c.LoadQUALAROSupplierContractByCondition(w), (c, id) => c.LoadQUALAROSupplierContractByQUALAROSupplierContractID(id), (c, d) => c.UpdateQUALAROSupplierContract(d), (c, d, tx, conn) => c.UpdateQUALAROSupplierContract(d, tx, conn)),
			Of<QUALAROSupplierDetails>("QUALAROSupplierDetail", () => new QUALAROSupplierDetailData(), (c, w) => c.LoadQUALAROSupplierDetailByCondition(w), (c, id) => c.LoadQUALAROSupplierDetailByQUALAROSupplierDetailID(id), (c, d) => c.UpdateQUALAROSupplierDetail(d), (c, d, tx, conn) => c.UpdateQUALAROSupplierDetail(d, tx, conn)),
			Of<QUALAROSuppliers>("QUALAROSupplier", () => new QUALAROSupplierData(), (c, w) => c.LoadQUALAROSupplierByCondition(w), (c, id) => c.LoadQUALAROSupplierByQUALAROSupplierID(id), (c, d) => c.UpdateQUALAROSupplier(d), (c, d, tx, conn) => c.UpdateQUALAROSupplier(d, tx, conn)),
			Of<QUALAROTaxInvoices>("QUALAROTaxInvoice", () => new QUALAROTaxInvoiceData(), (c, w) => c.LoadQUALAROTaxInvoiceByCondition(w), (c, id) => c.LoadQUALAROTaxInvoiceByQUALAROTaxInvoiceID(id), (c, d) => c.UpdateQUALAROTaxInvoice(d), (c, d, tx, conn) => c.UpdateQUALAROTaxInvoice(d, tx, conn)),
			Of<QUALAROVesselSchedules>("QUALAROVesselSchedule", () => new QUALAROVesselScheduleData(), (c, w) => c.LoadQUALAROVesselScheduleByCondition(w), (c, id) => c.LoadQUALAROVesselScheduleByQUALAROVesselScheduleID(id), (c, d) => c.UpdateQUALAROVesselSchedule(d), (c, d, tx, conn) => c.UpdateQUALAROVesselSchedule(d, tx, conn)),
			Of<TruckBillDrivers>("TruckBillDriver", () => new TruckBillDriverData(), (c, w) => c.LoadTruckBillDriverByCondition(w), (c, id) => c.LoadTruckBillDriverByTruckBillDriverID(id), (c, d) => c.UpdateTruckBillDriver(d), (c, d, tx, conn) => c.UpdateTruckBillDriver(d, tx, conn)),
			Of<TruckBills>("TruckBill", () => new TruckBillData(), (c, w) => c.LoadTruckBillByCondition(w), (c, id) => c.LoadTruckBillByTruckBillID(id), (c, d) => c.UpdateTruckBill(d), (c, d, tx, conn) => c.UpdateTruckBill(d, tx, conn)),
		}.ToDictionary(a => a.Name);

		/// <summary>
		/// Wraps typed lambdas in IDisposable-typed delegates. Each cast to T throws
		/// InvalidCastException if an instance of another class is passed, and Create relies on the
		/// new() constraint.
		/// </summary>
		private static Access Of<T>(string table, Func<DataSet> newData, Func<T, string, DataSet> byCondition, Func<T, string, DataSet> byID, Func<T, DataSet, bool> update, Func<T, DataSet, SqlTransaction, SqlConnection, bool> updateInTransaction, Func<T, string, DataSet> top = null) where T : IDisposable, new()
		{
			Access a = new Access();
			a.Name = typeof(T).Name;
			a.Table = table;
			a.NewData = newData;
			a.Create = () => new T();
			a.ByCondition = (c, w) => byCondition((T)c, w);
			a.ByID = (c, id) => byID((T)c, id);
			a.Update = (c, d) => update((T)c, d);
			a.UpdateInTransaction = (c, d, tx, conn) => updateInTransaction((T)c, d, tx, conn);
			if (top != null)
				a.Top = (c, w) => top((T)c, w);
			return a;
		}

		public static IEnumerable<object[]> Names(bool withTop = false)
		{
			// With withTop false every class passes; with true only those whose Top is set. Each
			// item is a one-element array because MemberData supplies one object per theory
			// parameter.
			return All.Values.Where(a => !withTop || a.Top != null).Select(a => new object[] { a.Name });
		}

		public string Key
		{
			// The key column name; for example, "TruckBill" gives "TruckBillID".
			get { return Table + "ID"; }
		}

		public static string[] NewKeys(int count)
		{
			// For example, with the counter at 4, NewKeys(2) returns "K5" and "K6"; the counter is
			// never reset.
			return Enumerable.Range(0, count).Select(i => "K" + Interlocked.Increment(ref lastKey)).ToArray();
		}

		public string Condition(params string[] keys)
		{
			// Condition("K5", "K6") on CKSBL gives "CKSBLID IN ('K5','K6')".
			return Key + " IN ('" + string.Join("','", keys) + "')";
		}

		/// <summary>
		/// Adds a row for each key to a new typed DataSet, with the values of seed 1, 2, ...
		/// </summary>
		public DataSet NewRows(params string[] keys)
		{
			DataSet data = NewData();
			// The DataSet must contain a table named Table, or the indexer returns null and NewRow
			// throws.
			DataTable table = data.Tables[Table];
			for (int i = 0; i < keys.Length; i++)
			{
				DataRow row = table.NewRow();
				row[Key] = keys[i];
				// Seeds follow position: keys[0] gets seed 1 and keys[1] seed 2, which is why
				// tests expect seed = index + 1.
				SetValues(row, i + 1);
				table.Rows.Add(row);
			}
			return data;
		}

		public void Save(params string[] keys)
		{
			// Save fails the test unless Update reports success, and the instance is disposed
			// right after.
			using (IDisposable c = Create())
				Assert.True(Update(c, NewRows(keys)));
		}

		public DataTable Load(params string[] keys)
		{
			// Loads through a fresh instance that is disposed once the DataSet is returned.
			using (IDisposable c = Create())
				return ByCondition(c, Condition(keys)).Tables[Table];
		}

		/// <summary>
		/// Values that differ from column to column and from seed to seed, so that a column sent
		/// to or read from the wrong place shows.
		/// </summary>
		public static void SetValues(DataRow row, int seed)
		{
			// Counts the bool columns seen so far, so consecutive bool columns alternate instead
			// of all taking the same value.
			int bits = 0;
			foreach (DataColumn column in row.Table.Columns)
			{
				// For seed 2 and column ordinal 3, n is 203: a string column gets "s203" and a
				// decimal column gets 203.25.
				int n = seed * 100 + column.Ordinal;
				// The key column keeps the value NewRows set, and skipping it here lets
				// AssertValues compare a loaded row with regenerated values.
				if (column.ColumnName == row.Table.TableName + "ID")
					continue;
				// Dates move one day per ordinal and one minute per seed from a fixed base. With
				// seed 1 the first bool column gets (0 + 1) % 2 == 0, which is false, and the
				// second gets true. Columns of any other type receive a byte array of i * seed
				// truncated to a byte.
				if (column.DataType == typeof(string))
					row[column] = "s" + n;
				else if (column.DataType == typeof(DateTime))
					row[column] = new DateTime(2026, 1, 1, 8, 0, 0).AddDays(column.Ordinal).AddMinutes(seed);
				else if (column.DataType == typeof(decimal))
					row[column] = n + 0.25m;
				else if (column.DataType == typeof(bool))
					row[column] = (bits++ + seed) % 2 == 0;
				else
					row[column] = Enumerable.Range(0, 25600).Select(i => (byte)(i * seed)).ToArray();
			}
		}

		public static void AssertValues(DataRow actual, int seed)
		{
			// Clone copies the schema without rows, so the expected row has the same columns and
			// types but is never added to any table.
			DataRow expected = actual.Table.Clone().NewRow();
			SetValues(expected, seed);
			foreach (DataColumn column in actual.Table.Columns)
			{
				// Every column except the key is compared by name against the regenerated values.
				if (column.ColumnName != actual.Table.TableName + "ID")
					Assert.Equal(expected[column.ColumnName], actual[column]);
			}
		}

		public DataRow Find(DataTable table, string key)
		{
			// Single throws when no row or more than one row has the key, so a missing or
			// duplicated row fails the test here.
			return table.Rows.Cast<DataRow>().Single(r => (string)r[Key] == key);
		}
	}
}
