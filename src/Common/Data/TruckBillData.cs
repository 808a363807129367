/*
 * Builds an empty DataSet whose one table, TruckBill, has its columns in a fixed order with fixed
 * types and no key, constraint or default; the example program fills, prints and deletes its rows
 * by these column names.
 */
using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that TruckBills loads and saves: the TruckBill table, one column for each
	/// parameter of InsertTruckBill.
	/// </summary>
	public class TruckBillData : DataSet
	{
		public TruckBillData()
		{
			DataColumnCollection columns = Tables.Add("TruckBill").Columns;
			// TruckBillID is not made the PrimaryKey, so the table accepts two rows with the same
			// ID and Rows.Find throws MissingPrimaryKeyException.
			columns.Add("TruckBillID", typeof(string));
			columns.Add("TruckBillNo", typeof(string));
			columns.Add("CustomerID", typeof(string));
			columns.Add("CustomerContact", typeof(string));
			columns.Add("CustomerTel", typeof(string));
			columns.Add("CustomerFax", typeof(string));
			columns.Add("CustomerMobile", typeof(string));
			columns.Add("CustomerAddress", typeof(string));
			columns.Add("TruckBrand", typeof(string));
			columns.Add("TruckModel", typeof(string));
			columns.Add("Origin", typeof(string));
			columns.Add("Destination", typeof(string));
			columns.Add("TruckQuantity", typeof(decimal));
			columns.Add("UnitPrice", typeof(decimal));
			// OtherPrice is a string, unlike the decimal UnitPrice, so it holds text as given.
			columns.Add("OtherPrice", typeof(string));
			columns.Add("PayMode", typeof(string));
			columns.Add("TaxInvoice", typeof(string));
			// Unset bool columns such as IsPayed stay DBNull, not false, so a reader must test for
			// DBNull before a cast.
			columns.Add("IsPayed", typeof(bool));
			columns.Add("TruckerID", typeof(string));
			columns.Add("TruckerContact", typeof(string));
			columns.Add("TruckerTel", typeof(string));
			columns.Add("TruckerFax", typeof(string));
			columns.Add("TruckerMobile", typeof(string));
			columns.Add("TruckerAddress", typeof(string));
			columns.Add("DriverName", typeof(string));
			columns.Add("DriverIDNumber", typeof(string));
			columns.Add("TruckBrandNumber", typeof(string));
			columns.Add("DriverTel", typeof(string));
			columns.Add("OriginContact", typeof(string));
			columns.Add("OriginMobile", typeof(string));
			columns.Add("OriginTel", typeof(string));
			columns.Add("DestinationContact", typeof(string));
			columns.Add("DestinationMobile", typeof(string));
			columns.Add("DestinationTel", typeof(string));
			// FreightTotal is not derived from TruckQuantity and UnitPrice here; whoever fills the
			// row sets it.
			columns.Add("FreightTotal", typeof(decimal));
			columns.Add("IsReceiveBill", typeof(bool));
			columns.Add("Creator", typeof(string));
			columns.Add("CreateTime", typeof(DateTime));
			columns.Add("UpdateID", typeof(string));
			columns.Add("UpdateTime", typeof(DateTime));
			columns.Add("TruckBillStatusID", typeof(string));
			columns.Add("Memo", typeof(string));
		}
	}
}
