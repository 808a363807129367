using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROQuotes loads and saves: the QUALAROQuote table, one column for each
	/// parameter of InsertQUALAROQuote.
	/// </summary>
	public class QUALAROQuoteData : DataSet
	{
		public QUALAROQuoteData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROQuote").Columns;
			columns.Add("QUALAROQuoteID", typeof(string));
			columns.Add("CustomerID", typeof(string));
			columns.Add("CustomerContact", typeof(string));
			columns.Add("POD", typeof(string));
			columns.Add("POL", typeof(string));
			columns.Add("QUALARODatetime", typeof(DateTime));
			columns.Add("TransitItemID", typeof(string));
			columns.Add("Creator", typeof(string));
			columns.Add("CreateDate", typeof(DateTime));
			columns.Add("UpdateID", typeof(string));
			columns.Add("UpdateDate", typeof(DateTime));
			columns.Add("QualaroStatus", typeof(string));
			columns.Add("Memo", typeof(string));
		}
	}
}
