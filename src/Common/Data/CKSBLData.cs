using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that CKSBLs loads and saves: the CKSBL table, one column for each
	/// parameter of InsertCKSBL.
	/// </summary>
	public class CKSBLData : DataSet
	{
		public CKSBLData()
		{
			DataColumnCollection columns = Tables.Add("CKSBL").Columns;
			columns.Add("CKSBLID", typeof(string));
			columns.Add("BLNo", typeof(string));
			columns.Add("Creator", typeof(string));
			columns.Add("CreateDate", typeof(DateTime));
			columns.Add("Memo", typeof(string));
			columns.Add("BranchID", typeof(string));
			columns.Add("IsDelete", typeof(bool));
		}
	}
}
