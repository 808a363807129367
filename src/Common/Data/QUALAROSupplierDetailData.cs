using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROSupplierDetails loads and saves: the QUALAROSupplierDetail table, one column for each
	/// parameter of InsertQUALAROSupplierDetail.
	/// </summary>
	public class QUALAROSupplierDetailData : DataSet
	{
		public QUALAROSupplierDetailData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROSupplierDetail").Columns;
			columns.Add("QUALAROSupplierDetailID", typeof(string));
			columns.Add("QUALAROSupplierID", typeof(string));
			columns.Add("QUALAROSupplierDetailCatalogID", typeof(string));
			columns.Add("FeeTypeID", typeof(string));
			columns.Add("MoneyTypeID", typeof(string));
			columns.Add("Amount20", typeof(decimal));
			columns.Add("Amount40", typeof(decimal));
			columns.Add("Amount40HQ", typeof(decimal));
			columns.Add("Amount45", typeof(decimal));
			columns.Add("FeeDesc", typeof(string));
			columns.Add("Profit", typeof(decimal));
			columns.Add("Memo", typeof(string));
		}
	}
}
