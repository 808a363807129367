using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROJobFeeConfigs loads and saves: the QUALAROJobFeeConfig table, one column for each
	/// parameter of InsertQUALAROJobFeeConfig.
	/// </summary>
	public class QUALAROJobFeeConfigData : DataSet
	{
		public QUALAROJobFeeConfigData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROJobFeeConfig").Columns;
			columns.Add("QUALAROJobFeeConfigID", typeof(string));
			columns.Add("BalanceDirectionID", typeof(string));
			columns.Add("FeeTypeID", typeof(string));
			columns.Add("CoagentID", typeof(string));
			columns.Add("MoneyTypeID", typeof(string));
			columns.Add("Amount20", typeof(decimal));
			columns.Add("Amount40", typeof(decimal));
			columns.Add("Amount40HQ", typeof(decimal));
			columns.Add("Amount45", typeof(decimal));
			columns.Add("POL", typeof(string));
			columns.Add("IsTransfer", typeof(bool));
			columns.Add("Memo", typeof(string));
		}
	}
}
