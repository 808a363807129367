/*
 * Builds an empty DataSet with the one table QUALAROQuoteXinDiscount and no key or constraint, so
 * every column starts as DBNull.
 */
using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROQuoteXinDiscounts loads and saves: the QUALAROQuoteXinDiscount table, one column for each
	/// parameter of InsertQUALAROQuoteXinDiscount.
	/// </summary>
	public class QUALAROQuoteXinDiscountData : DataSet
	{
		public QUALAROQuoteXinDiscountData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROQuoteXinDiscount").Columns;
			columns.Add("QUALAROQuoteXinDiscountID", typeof(string));
			columns.Add("QUALAROQuoteID", typeof(string));
			columns.Add("CoagentID", typeof(string));
			columns.Add("FeeTypeID", typeof(string));
			columns.Add("MoneyTypeID", typeof(string));
			columns.Add("UnitPrice", typeof(decimal));
			columns.Add("UnitNumber", typeof(decimal));
			// Amount is set on its own, not derived: with UnitPrice 10 and UnitNumber 3 it still
			// holds whatever was assigned, or DBNull.
			columns.Add("Amount", typeof(decimal));
			columns.Add("Memo", typeof(string));
			columns.Add("UpdateDate", typeof(DateTime));
			// ToDate, FromDate and IsExp are strings, unlike UpdateDate, so they take any text.
			columns.Add("ToDate", typeof(string));
			columns.Add("FromDate", typeof(string));
			columns.Add("IsExp", typeof(string));
			columns.Add("BalanceDirectionID", typeof(string));
		}
	}
}
