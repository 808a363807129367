using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROQuoteDiscounts loads and saves: the QUALAROQuoteDiscount table, one column for each
	/// parameter of InsertQUALAROQuoteDiscount.
	/// </summary>
	public class QUALAROQuoteDiscountData : DataSet
	{
		public QUALAROQuoteDiscountData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROQuoteDiscount").Columns;
			columns.Add("QUALAROQuoteDiscountID", typeof(string));
			columns.Add("QUALAROQuoteID", typeof(string));
			columns.Add("ApplyID", typeof(string));
			columns.Add("ApplyDate", typeof(DateTime));
			columns.Add("ApplyAuditID", typeof(string));
			columns.Add("ApplyAuditDate", typeof(DateTime));
			columns.Add("ApplyAmount20", typeof(decimal));
			columns.Add("ApplyAmount40", typeof(decimal));
			columns.Add("ApplyAmount40HQ", typeof(decimal));
			columns.Add("ApplyAmount45", typeof(decimal));
			columns.Add("QUALAROQuoteDiscountResultID", typeof(string));
			columns.Add("Memo", typeof(string));
		}
	}
}
