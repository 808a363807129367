using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that TruckBillDrivers loads and saves: the TruckBillDriver table, one column for each
	/// parameter of InsertTruckBillDriver.
	/// </summary>
	public class TruckBillDriverData : DataSet
	{
		public TruckBillDriverData()
		{
			DataColumnCollection columns = Tables.Add("TruckBillDriver").Columns;
			columns.Add("TruckBillDriverID", typeof(string));
			columns.Add("DriverName", typeof(string));
			columns.Add("DriverTel", typeof(string));
			columns.Add("IDCardNo", typeof(string));
			columns.Add("TruckBrandNumber", typeof(string));
			columns.Add("Memo", typeof(string));
		}
	}
}
