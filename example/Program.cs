// What a caller of the library does: saves, loads, finds, changes inside a transaction and
// deletes truck bills through TruckBills, printing what each step returns.
using System;
using System.Data;
using System.Data.SqlClient;
using RENRILIA.Special.Common;
using RENRILIA.Special.Common.Data;
using RENRILIA.Special.DataAccess;

namespace Example
{
	public static class Program
	{
		public static void Main()
		{
			// The using block disposes bills after the last step, also when a step throws.
			using (TruckBills bills = new TruckBills())
			{
				TruckBillData data = new TruckBillData();
				DataTable table = data.Tables["TruckBill"];
				// NewRow only shapes a row with the table's columns; Rows.Add attaches it to the
				// table in the Added state.
				table.Rows.Add(NewBill(table, "TB-EX-1", "Shanghai", 2m, 1500.50m));
				table.Rows.Add(NewBill(table, "TB-EX-2", "Ningbo", 1m, 980m));
				Console.WriteLine("saved: " + bills.UpdateTruckBill(data));

				Print("loaded by TruckBillID", bills.LoadTruckBillByTruckBillID("TB-EX-1"));
				Print("found by condition", bills.LoadTruckBillByCondition("TruckBillID LIKE 'TB-EX-%'"));

				// The row is loaded rather than built, so it starts Unchanged and the two
				// assignments below turn it Modified.
				TruckBillData changed = bills.LoadTruckBillByTruckBillID("TB-EX-2");
				changed.Tables["TruckBill"].Rows[0]["IsPayed"] = true;
				changed.Tables["TruckBill"].Rows[0]["Memo"] = "paid";
				using (SqlConnection conn = new SqlConnection(GConfiguration.ConnectionString))
				{
					conn.Open();
					// Commit runs only if UpdateTruckBill returns; if it throws, disposing the
					// connection with the transaction still open rolls the transaction back.
					SqlTransaction tx = conn.BeginTransaction();
					Console.WriteLine("changed in a transaction: " + bills.UpdateTruckBill(changed, tx, conn));
					tx.Commit();
				}
				Print("after the commit", bills.LoadTruckBillByTruckBillID("TB-EX-2"));

				TruckBillData gone = bills.LoadTruckBillByTruckBillID("TB-EX-1");
				// Delete on a loaded row only marks it Deleted and keeps it in the table until
				// changes are accepted, so the update below still gets the row.
				gone.Tables["TruckBill"].Rows[0].Delete();
				Console.WriteLine("deleted: " + bills.UpdateTruckBill(gone));
				Print("left", bills.LoadTruckBillByCondition("TruckBillID LIKE 'TB-EX-%'"));
			}
		}

		/// <summary>
		/// Columns NewBill does not set, such as CustomerID, stay DBNull.
		/// </summary>
		private static DataRow NewBill(DataTable table, string id, string origin, decimal quantity, decimal price)
		{
			DataRow row = table.NewRow();
			row["TruckBillID"] = id;
			row["TruckBillNo"] = "NO-" + id;
			row["Origin"] = origin;
			row["Destination"] = "Hangzhou";
			row["TruckQuantity"] = quantity;
			row["UnitPrice"] = price;
			// Computed here: 2 × 1500.50 gives 3001.00 for TB-EX-1.
			row["FreightTotal"] = quantity * price;
			row["IsPayed"] = false;
			row["CreateTime"] = new DateTime(2026, 12, 14, 9, 30, 0);
			row["Memo"] = "new";
			return row;
		}

		/// <summary>
		/// The cast below throws for a row whose CreateTime is DBNull, so every printed row needs
		/// it set.
		/// </summary>
		private static void Print(string step, TruckBillData data)
		{
			Console.WriteLine(step + ": " + data.Tables["TruckBill"].Rows.Count + " row(s)");
			foreach (DataRow row in data.Tables["TruckBill"].Rows)
				Console.WriteLine("  " + row["TruckBillID"] + " " + row["Origin"] + " -> " + row["Destination"] + ", " + row["TruckQuantity"] + " x " + row["UnitPrice"] + " = " + row["FreightTotal"] + ", paid " + row["IsPayed"] + ", created " + ((DateTime)row["CreateTime"]).ToString("yyyy-MM-dd HH:mm") + ", memo " + row["Memo"]);
		}
	}
}
