using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROSuppliers loads and saves: the QUALAROSupplier table, one column for each
	/// parameter of InsertQUALAROSupplier.
	/// </summary>
	public class QUALAROSupplierData : DataSet
	{
		public QUALAROSupplierData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROSupplier").Columns;
			columns.Add("QUALAROSupplierID", typeof(string));
			columns.Add("CoagentID", typeof(string));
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
