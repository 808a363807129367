using System; 
using System.Data; 
using System.Data.SqlClient; 
using RENRILIA.Base.Common; 
using RENRILIA.Special.Common; 				
using RENRILIA.Special.Common.Data; 
 
namespace RENRILIA.Special.DataAccess 
{ 
	/// <summary>
	/// Loads and saves QUALAROTaxInvoice rows through stored procedures, using one SqlDataAdapter
	/// whose table mapping sends the default "Table" result into the QUALAROTaxInvoice table.
	/// </summary>
	public class QUALAROTaxInvoices : IDisposable 
	{ 
		private const string CKSTAXINVOICEID_PARM = "@QUALAROTaxInvoiceID"; 
		private const string TAXINVOICENO_PARM = "@TaxInvoiceNo"; 
		private const string CREATOR_PARM = "@Creator"; 
		private const string CREATEDATE_PARM = "@CreateDate"; 
		private const string MEMO_PARM = "@Memo"; 
		private const string CONDITION_PARM = "@Condition"; 

		private SqlDataAdapter dsCommand; 
		private SqlCommand loadCommand; 
		private SqlCommand insertCommand; 
		private SqlCommand updateCommand; 
		private SqlCommand deleteCommand; 

		public QUALAROTaxInvoices() 
		{ 
			dsCommand = new SqlDataAdapter(); 
			dsCommand.TableMappings.Add("Table", "QUALAROTaxInvoice"); 
		} 

		#region IDisposable Members 

		public void Dispose() 
		{ 
			Dispose(true); 
			GC.SuppressFinalize(this); 
		} 

		protected virtual void Dispose(bool disposing) 
		{ 
			if(!disposing) return; 
			// After this, dsCommand is null, and every public method checks for null and throws
			// ObjectDisposedException.
			if(dsCommand != null) 
			{ 
				if(dsCommand.SelectCommand != null) 
				{ 
					if(dsCommand.SelectCommand.Connection != null) 
					dsCommand.SelectCommand.Connection.Dispose(); 
					dsCommand.SelectCommand.Dispose(); 
				} 
				// Every cached command holds a connection of its own.
				foreach(SqlCommand command in new SqlCommand[] { loadCommand, insertCommand, updateCommand, deleteCommand })
				{
					if(command != null)
					{
						command.Connection.Dispose();
						command.Dispose();
					}
				}
				dsCommand.Dispose(); 
				dsCommand = null; 
			} 
		} 

		#endregion 

		private SqlCommand GetLoadQUALAROTaxInvoiceByConditionCommand() 
		{ 
			// The two load methods share loadCommand, so switching between load by condition and
			// load by ID builds a new command. The test on which parameter is present tells the
			// two apart.
			if(loadCommand == null || !loadCommand.Parameters.Contains(CONDITION_PARM)) 
			{ 
				if(loadCommand != null)
				{
					loadCommand.Connection.Dispose();
					loadCommand.Dispose();
				}
				// create command object 
				loadCommand = new SqlCommand("GetQUALAROTaxInvoiceByCondition",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				loadCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure
  
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));  
		} 
			return loadCommand; 
		} 
		private SqlCommand GetLoadQUALAROTaxInvoiceByQUALAROTaxInvoiceIDCommand() 
		{ 
			if(loadCommand == null || !loadCommand.Parameters.Contains(CKSTAXINVOICEID_PARM)) 
			{ 
				if(loadCommand != null)
				{
					loadCommand.Connection.Dispose();
					loadCommand.Dispose();
				}
				// create command object 
				loadCommand = new SqlCommand("GetQUALAROTaxInvoiceByQUALAROTaxInvoiceID",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				loadCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure
  
				loadCommand.Parameters.Add(new SqlParameter(CKSTAXINVOICEID_PARM, SqlDbType.NVarChar, 20));  
		} 
			return loadCommand; 
		} 
		private SqlCommand GetInsertCommand() 
		{ 
			if(insertCommand == null) 
			{ 
				// create command object 
				insertCommand = new SqlCommand("InsertQUALAROTaxInvoice",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				insertCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure 
				SqlParameterCollection cmdParms = insertCommand.Parameters; 

				cmdParms.Add(new SqlParameter(CKSTAXINVOICEID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(TAXINVOICENO_PARM, SqlDbType.NVarChar, 60)); 
				cmdParms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(CREATEDATE_PARM, SqlDbType.SmallDateTime)); 
				cmdParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128)); 

				// SourceColumn binds each parameter to a column of the DataRow, so the adapter
				// fills in the values for every row it saves. The column names must match the
				// QUALAROTaxInvoice table.
				cmdParms[CKSTAXINVOICEID_PARM].SourceColumn = "QUALAROTaxInvoiceID"; 
				cmdParms[TAXINVOICENO_PARM].SourceColumn = "TaxInvoiceNo"; 
				cmdParms[CREATOR_PARM].SourceColumn = "Creator"; 
				cmdParms[CREATEDATE_PARM].SourceColumn = "CreateDate"; 
				cmdParms[MEMO_PARM].SourceColumn = "Memo"; 

			} 

			return insertCommand; 
		} 

		private SqlCommand GetUpdateCommand() 
		{ 
			if(updateCommand == null) 
			{ 
				// create command object 
				updateCommand = new SqlCommand("UpdateQUALAROTaxInvoice",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				updateCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure 
				SqlParameterCollection cmdParms = updateCommand.Parameters;

				cmdParms.Add(new SqlParameter(CKSTAXINVOICEID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(TAXINVOICENO_PARM, SqlDbType.NVarChar, 60)); 
				cmdParms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(CREATEDATE_PARM, SqlDbType.SmallDateTime)); 
				cmdParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128)); 

				cmdParms[CKSTAXINVOICEID_PARM].SourceColumn = "QUALAROTaxInvoiceID"; 
				cmdParms[TAXINVOICENO_PARM].SourceColumn = "TaxInvoiceNo"; 
				cmdParms[CREATOR_PARM].SourceColumn = "Creator"; 
				cmdParms[CREATEDATE_PARM].SourceColumn = "CreateDate"; 
				cmdParms[MEMO_PARM].SourceColumn = "Memo"; 
			} 

			return updateCommand; 
		} 

		private SqlCommand GetDeleteCommand() 
		{ 
			if(deleteCommand == null) 
			{ 
				// create command object 
				deleteCommand = new SqlCommand("DeleteQUALAROTaxInvoice",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				deleteCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure 
				SqlParameterCollection cmdParms = deleteCommand.Parameters;
    
				cmdParms.Add(new SqlParameter(CKSTAXINVOICEID_PARM, SqlDbType.NVarChar, 20)); 

				cmdParms[CKSTAXINVOICEID_PARM].SourceColumn = "QUALAROTaxInvoiceID"; 
			} 

			return deleteCommand; 
		} 
	#region Public Methods 

	public QUALAROTaxInvoiceData LoadQUALAROTaxInvoiceByCondition(string condition) 
	{ 
		if(dsCommand == null) 
		{ 
			throw new ObjectDisposedException(GetType().FullName); 
		} 

		QUALAROTaxInvoiceData ds = new QUALAROTaxInvoiceData(); 
		


				dsCommand.SelectCommand = GetLoadQUALAROTaxInvoiceByConditionCommand(); 
		
		// A null condition is passed as is. Depending on the provider, this may raise an error
		// about a missing parameter rather than send a database NULL.
		dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition; 

 
		try 
		{ 
			dsCommand.Fill(ds, "QUALAROTaxInvoice"); 
		} 
		catch(Exception ex) 
		{ 
			// The message has no separator between the condition and the exception text.
			string strLogInfo = "QUALAROTaxInvoices.LoadQUALAROTaxInvoiceByCondition:" + "condition=" + condition + ex.Message.ToString(); 
			EventLogHelper.LogFailureAudit(strLogInfo); 
			// The failure is logged before the exception is rethrown to the caller.
			throw ex; 
		} 

		return ds; 
	} 

	public QUALAROTaxInvoiceData LoadQUALAROTaxInvoiceByQUALAROTaxInvoiceID(string ckstaxinvoiceID) 
	{ 
		if(dsCommand == null) 
		{ 
			throw new ObjectDisposedException(GetType().FullName); 
		} 

		QUALAROTaxInvoiceData ds = new QUALAROTaxInvoiceData(); 
		


				dsCommand.SelectCommand = GetLoadQUALAROTaxInvoiceByQUALAROTaxInvoiceIDCommand(); 
		
		dsCommand.SelectCommand.Parameters[CKSTAXINVOICEID_PARM].Value = ckstaxinvoiceID; 

 
		try 
		{ 
			dsCommand.Fill(ds, "QUALAROTaxInvoice"); 
		} 
		catch(Exception ex) 
		{ 
			string strLogInfo = "QUALAROTaxInvoices:LoadQUALAROTaxInvoiceByQUALAROTaxInvoiceID:" + "ckstaxinvoiceID=" + ckstaxinvoiceID + ":" + ex.Message.ToString(); 
			EventLogHelper.LogFailureAudit(strLogInfo); 
			throw ex; 
		} 

		return ds; 
	} 

		/// <summary> 
		/// Save a QUALAROTaxInvoice 
		/// </summary> 
		public bool UpdateQUALAROTaxInvoice(DataSet ckstaxinvoiceData) 		{ 
			if(dsCommand == null) 
			{ 
				throw new ObjectDisposedException(GetType().FullName); 
			} 

			dsCommand.InsertCommand = GetInsertCommand(); 
			dsCommand.UpdateCommand = GetUpdateCommand(); 
			dsCommand.DeleteCommand = GetDeleteCommand(); 

			try 
			{ 
				// Update picks the insert, update or delete command for each row from its
				// RowState.
				dsCommand.Update(ckstaxinvoiceData, "QUALAROTaxInvoice"); 
			} 
			catch(Exception ex) 
			{ 
				string strLogInfo = "QUALAROTaxInvoices:UpdateQUALAROTaxInvoice:" + ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strLogInfo); 
				throw ex; 
			} 

			// HasErrors is true when a row failed to save without the exception being raised. The
			// rows with errors have them cleared, and changes are not accepted, so the
			// rows stay pending.
			if(ckstaxinvoiceData.HasErrors) 
			{ 
				foreach(DataRow dr in ckstaxinvoiceData.Tables["QUALAROTaxInvoice"].GetErrors())
					dr.ClearErrors();
				return false; 
			} 
			else 
			{ 
				// AcceptChanges marks every row as Unchanged, so saving the same DataSet again
				// sends nothing.
				ckstaxinvoiceData.AcceptChanges(); 
				return true; 
			} 
		} 

		/// <summary> 
		/// Save a QUALAROTaxInvoice 
		/// </summary> 
		public bool UpdateQUALAROTaxInvoice(DataSet ckstaxinvoiceData,SqlTransaction tx, SqlConnection conn) 
		{ 
			if(dsCommand == null) 
			{ 
				throw new ObjectDisposedException(GetType().FullName); 
			} 

			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			dsCommand.InsertCommand = GetInsertCommand(); 
			dsCommand.InsertCommand.Connection = conn; 
			dsCommand.UpdateCommand = GetUpdateCommand(); 
			dsCommand.UpdateCommand.Connection = conn; 
			dsCommand.DeleteCommand = GetDeleteCommand(); 
			dsCommand.DeleteCommand.Connection = conn; 

			dsCommand.InsertCommand.Transaction = tx; 
			dsCommand.UpdateCommand.Transaction = tx; 
			dsCommand.DeleteCommand.Transaction = tx; 

			try 
			{ 
				dsCommand.Update(ckstaxinvoiceData, "QUALAROTaxInvoice"); 
			} 

			catch(Exception ex) 
			{ 
				string strLogInfo = "QUALAROTaxInvoices:UpdateQUALAROTaxInvoice:" + ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strLogInfo); 
				throw ex; 
			} 
			finally
			{
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}
			// This overload always returns true on success and does not call AcceptChanges, so the
			// rows stay pending until the caller accepts them, for example after the commit.
			return true; 
		} 
	#endregion 

 	} 
} 
