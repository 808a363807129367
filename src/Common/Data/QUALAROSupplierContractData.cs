using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROSupplierContracts loads and saves: the QUALAROSupplierContract table, one column for each
	/// parameter of InsertQUALAROSupplierContract.
	/// </summary>
	public class QUALAROSupplierContractData : DataSet
	{
		public QUALAROSupplierContractData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROSupplierContract").Columns;
			columns.Add("QUALAROSupplierContractID", typeof(string));
			columns.Add("QUALAROSupplierID", typeof(string));
			columns.Add("FileName", typeof(string));
			columns.Add("ContractContent", typeof(byte[]));
			columns.Add("Memo", typeof(string));
		}
	}
}
