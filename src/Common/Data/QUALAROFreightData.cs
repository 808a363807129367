/*
 * Builds an empty DataSet with the single table QUALAROFreight and its columns in a fixed order
 * with fixed types. No primary key, constraint or default is set, so each column starts as DBNull
 * and the table takes duplicate IDs.
 */
using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROFreights loads and saves: the QUALAROFreight table, one column for each
	/// parameter of InsertQUALAROFreight.
	/// </summary>
	public class QUALAROFreightData : DataSet
	{
		public QUALAROFreightData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROFreight").Columns;
			columns.Add("QUALAROFreightID", typeof(string));
			columns.Add("MoneyTypeID", typeof(string));
			columns.Add("Freight20", typeof(decimal));
			columns.Add("Freight40", typeof(decimal));
			columns.Add("FreightHQ", typeof(decimal));
			columns.Add("Freight45", typeof(decimal));
			// AddOnFee and the week and time columns hold text as given, while the Freight and
			// Profit columns are decimal: an assigned "12.5" becomes 12.5, and text that is no
			// number throws ArgumentException.
			columns.Add("AddOnFee", typeof(string));
			columns.Add("Profit", typeof(decimal));
			columns.Add("CarrierID", typeof(string));
			columns.Add("CargoID", typeof(string));
			columns.Add("POL", typeof(string));
			columns.Add("POD", typeof(string));
			columns.Add("TransferPort", typeof(string));
			columns.Add("ClosingWeek", typeof(string));
			columns.Add("TransitTime", typeof(string));
			columns.Add("DeliveryWeek", typeof(string));
			columns.Add("FreightDesc", typeof(string));
			columns.Add("EffDate", typeof(DateTime));
			columns.Add("ExpDate", typeof(DateTime));
			columns.Add("Creator", typeof(string));
			columns.Add("CreateDate", typeof(DateTime));
			columns.Add("UpdateID", typeof(string));
			columns.Add("UpdateDate", typeof(DateTime));
			columns.Add("Memo", typeof(string));
		}
	}
}
