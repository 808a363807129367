using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROTaxInvoices loads and saves: the QUALAROTaxInvoice table, one column for each
	/// parameter of InsertQUALAROTaxInvoice.
	/// </summary>
	public class QUALAROTaxInvoiceData : DataSet
	{
		public QUALAROTaxInvoiceData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROTaxInvoice").Columns;
			columns.Add("QUALAROTaxInvoiceID", typeof(string));
			columns.Add("TaxInvoiceNo", typeof(string));
			columns.Add("Creator", typeof(string));
			columns.Add("CreateDate", typeof(DateTime));
			columns.Add("Memo", typeof(string));
		}
	}
}
