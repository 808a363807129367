/*
 * Builds an empty DataSet holding the one table QUALAROQuoteDetail, with no key, relation or
 * constraint, so every column may stay DBNull.
 */
using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROQuoteDetails loads and saves: the QUALAROQuoteDetail table, one column for each
	/// parameter of InsertQUALAROQuoteDetail.
	/// </summary>
	public class QUALAROQuoteDetailData : DataSet
	{
		public QUALAROQuoteDetailData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROQuoteDetail").Columns;
			columns.Add("QUALAROQuoteDetailID", typeof(string));
			// QUALAROQuoteID, QUALAROFreightID and QUALAROSupplierDetailID are only string
			// columns: nothing here links them to those tables' rows or checks that they exist.
			columns.Add("QUALAROQuoteID", typeof(string));
			columns.Add("FeeTypeID", typeof(string));
			columns.Add("MoneyTypeID", typeof(string));
			columns.Add("Amount20", typeof(decimal));
			columns.Add("Amount40", typeof(decimal));
			columns.Add("Amount40HQ", typeof(decimal));
			columns.Add("Amount45", typeof(decimal));
			columns.Add("FeeDesc", typeof(string));
			// The Profit columns are set apart from the Amount columns and are not derived from
			// them.
			columns.Add("Profit20", typeof(decimal));
			columns.Add("Profit40", typeof(decimal));
			columns.Add("Profit40HQ", typeof(decimal));
			columns.Add("Profit45", typeof(decimal));
			columns.Add("QUALAROFreightID", typeof(string));
			columns.Add("QUALAROSupplierDetailID", typeof(string));
			columns.Add("Memo", typeof(string));
		}
	}
}
