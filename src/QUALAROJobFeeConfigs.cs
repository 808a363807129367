/*
 * Moves fee configuration rows between a DataSet and SQL Server stored procedures through one
 * SqlDataAdapter that lives as long as the object. Each public call first checks that the adapter
 * still exists, then fetches a cached SqlCommand that is built on first use. The two lookups share
 * a single load slot and swap it when needed, while insert, update and delete each keep their own
 * command and connection. Loads bind one input value and Fill a new QUALAROJobFeeConfigData. Saves
 * pass the caller's DataSet to Update, which sends each changed row to the matching procedure with
 * values taken from its columns. Failures are written to the event log and rethrown.
 */
using System; 
using System.Data; 
using System.Data.SqlClient; 
using RENRILIA.Base.Common; 
using RENRILIA.Special.Common; 				
using RENRILIA.Special.Common.Data; 
 
namespace RENRILIA.Special.DataAccess 
{ 
	/// <summary>
	/// Loads and saves QUALAROJobFeeConfig rows, the per-container fee settings, through stored
	/// procedures named in full with their database and schema (RENRILIASpecial.dbo). The DataSet
	/// table is QUALAROJobFeeConfig.
	/// </summary>
	public class QUALAROJobFeeConfigs : IDisposable 
	{ 
		/// <summary>
		/// Each constant is used both to create a parameter and to look it up by name later, so the
		/// two always agree.
		/// </summary>
		private const string CKSJOBFEECONFIGID_PARM = "@QUALAROJobFeeConfigID"; 
		private const string BALANCEDIRECTIONID_PARM = "@BalanceDirectionID"; 
		private const string FEETYPEID_PARM = "@FeeTypeID"; 
		private const string COAGENTID_PARM = "@CoagentID"; 
		private const string MONEYTYPEID_PARM = "@MoneyTypeID"; 
		private const string AMOUNT20_PARM = "@Amount20"; 
		private const string AMOUNT40_PARM = "@Amount40"; 
		private const string AMOUNT40HQ_PARM = "@Amount40HQ"; 
		private const string AMOUNT45_PARM = "@Amount45"; 
		private const string POL_PARM = "@POL"; 
		private const string ISTRANSFER_PARM = "@IsTransfer"; 
		private const string MEMO_PARM = "@Memo"; 
		/// <summary>
		/// Only the by-condition load command carries this parameter, and the load getters test for
		/// it to tell which lookup is cached.
		/// </summary>
		private const string CONDITION_PARM = "@Condition"; 

		/// <summary>
		/// Null only after Dispose, which is the flag every public method checks before it does any
		/// work.
		/// </summary>
		private SqlDataAdapter dsCommand; 
		/// <summary>
		/// Holds whichever lookup command was built last, by condition or by ID, never both at
		/// once.
		/// </summary>
		private SqlCommand loadCommand; 
		private SqlCommand insertCommand; 
		private SqlCommand updateCommand; 
		private SqlCommand deleteCommand; 

		public QUALAROJobFeeConfigs() 
		{ 
			dsCommand = new SqlDataAdapter(); 
			// Results that arrive under the adapter's default source name "Table" are mapped into
			// the QUALAROJobFeeConfig table.
			dsCommand.TableMappings.Add("Table", "QUALAROJobFeeConfig"); 
		} 

		#region IDisposable Members 

		public void Dispose() 
		{ 
			Dispose(true); 
			GC.SuppressFinalize(this); 
		} 

		protected virtual void Dispose(bool disposing) 
		{ 
			// A false argument releases nothing, because the managed commands and connections may
			// only be touched from Dispose().
			if(!disposing) return; 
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
				// Clearing the field makes any later public call throw ObjectDisposedException
				// instead of using disposed commands.
				dsCommand = null; 
			} 
		} 

		#endregion 

		/// <summary>
		/// Returns the cached condition lookup, and builds a new one only when the slot is empty or
		/// holds the ID lookup.
		/// </summary>
		private SqlCommand GetLoadQUALAROJobFeeConfigByConditionCommand() 
		{ 
			// One loadCommand serves both lookups. Calling load by ID after load by condition
			// disposes and replaces the command and its connection, and the reverse does the same.
			if(loadCommand == null || !loadCommand.Parameters.Contains(CONDITION_PARM)) 
			{ 
				if(loadCommand != null)
				{
					loadCommand.Connection.Dispose();
					loadCommand.Dispose();
				}
				// create command object 
				loadCommand = new SqlCommand("RENRILIASpecial.dbo.GetQUALAROJobFeeConfigByCondition",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				loadCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure
  
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));  
		} 
			return loadCommand; 
		} 
		/// <summary>
		/// Mirrors the condition getter, but keys on the ID parameter, so calls that alternate
		/// between the two lookups rebuild the command each time.
		/// </summary>
		private SqlCommand GetLoadQUALAROJobFeeConfigByQUALAROJobFeeConfigIDCommand() 
		{ 
			if(loadCommand == null || !loadCommand.Parameters.Contains(CKSJOBFEECONFIGID_PARM)) 
			{ 
				if(loadCommand != null)
				{
					loadCommand.Connection.Dispose();
					loadCommand.Dispose();
				}
				// create command object 
				loadCommand = new SqlCommand("RENRILIASpecial.dbo.GetQUALAROJobFeeConfigByQUALAROJobFeeConfigID",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				loadCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure
  
				loadCommand.Parameters.Add(new SqlParameter(CKSJOBFEECONFIGID_PARM, SqlDbType.NVarChar, 20));  
		} 
			return loadCommand; 
		} 
		/// <summary>
		/// Built once per instance and then reused, with the same connection, by every later save.
		/// </summary>
		private SqlCommand GetInsertCommand() 
		{ 
			if(insertCommand == null) 
			{ 
				// create command object 
				insertCommand = new SqlCommand("RENRILIASpecial.dbo.InsertQUALAROJobFeeConfig",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				insertCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure 
				SqlParameterCollection cmdParms = insertCommand.Parameters; 

				// Twelve parameters are added: five IDs as NVarChar(20), four amounts as Decimal,
				// POL, IsTransfer as Bit, and Memo as NVarChar(128).
				cmdParms.Add(new SqlParameter(CKSJOBFEECONFIGID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(AMOUNT20_PARM, SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(AMOUNT40_PARM, SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(AMOUNT40HQ_PARM, SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(AMOUNT45_PARM, SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(ISTRANSFER_PARM, SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128)); 

				// Each SourceColumn must name a column of the QUALAROJobFeeConfig table. The
				// adapter reads every parameter from the current row when it saves.
				cmdParms[CKSJOBFEECONFIGID_PARM].SourceColumn = "QUALAROJobFeeConfigID"; 
				cmdParms[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID"; 
				cmdParms[FEETYPEID_PARM].SourceColumn = "FeeTypeID"; 
				cmdParms[COAGENTID_PARM].SourceColumn = "CoagentID"; 
				cmdParms[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID"; 
				cmdParms[AMOUNT20_PARM].SourceColumn = "Amount20"; 
				cmdParms[AMOUNT40_PARM].SourceColumn = "Amount40"; 
				cmdParms[AMOUNT40HQ_PARM].SourceColumn = "Amount40HQ"; 
				cmdParms[AMOUNT45_PARM].SourceColumn = "Amount45"; 
				cmdParms[POL_PARM].SourceColumn = "POL"; 
				cmdParms[ISTRANSFER_PARM].SourceColumn = "IsTransfer"; 
				cmdParms[MEMO_PARM].SourceColumn = "Memo"; 

			} 

			return insertCommand; 
		} 

		/// <summary>
		/// Uses the same parameters and column bindings as the insert command, so a row sends the
		/// same values whether it was added or changed.
		/// </summary>
		private SqlCommand GetUpdateCommand() 
		{ 
			if(updateCommand == null) 
			{ 
				// create command object 
				updateCommand = new SqlCommand("RENRILIASpecial.dbo.UpdateQUALAROJobFeeConfig",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				updateCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure 
				SqlParameterCollection cmdParms = updateCommand.Parameters;

				cmdParms.Add(new SqlParameter(CKSJOBFEECONFIGID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(AMOUNT20_PARM, SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(AMOUNT40_PARM, SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(AMOUNT40HQ_PARM, SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(AMOUNT45_PARM, SqlDbType.Decimal)); 
				cmdParms.Add(new SqlParameter(POL_PARM, SqlDbType.NVarChar, 20)); 
				cmdParms.Add(new SqlParameter(ISTRANSFER_PARM, SqlDbType.Bit)); 
				cmdParms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128)); 

				cmdParms[CKSJOBFEECONFIGID_PARM].SourceColumn = "QUALAROJobFeeConfigID"; 
				cmdParms[BALANCEDIRECTIONID_PARM].SourceColumn = "BalanceDirectionID"; 
				cmdParms[FEETYPEID_PARM].SourceColumn = "FeeTypeID"; 
				cmdParms[COAGENTID_PARM].SourceColumn = "CoagentID"; 
				cmdParms[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID"; 
				cmdParms[AMOUNT20_PARM].SourceColumn = "Amount20"; 
				cmdParms[AMOUNT40_PARM].SourceColumn = "Amount40"; 
				cmdParms[AMOUNT40HQ_PARM].SourceColumn = "Amount40HQ"; 
				cmdParms[AMOUNT45_PARM].SourceColumn = "Amount45"; 
				cmdParms[POL_PARM].SourceColumn = "POL"; 
				cmdParms[ISTRANSFER_PARM].SourceColumn = "IsTransfer"; 
				cmdParms[MEMO_PARM].SourceColumn = "Memo"; 
			} 

			return updateCommand; 
		} 

		/// <summary>
		/// Only the ID is bound, because a deleted row needs nothing else to be found.
		/// </summary>
		private SqlCommand GetDeleteCommand() 
		{ 
			if(deleteCommand == null) 
			{ 
				// create command object 
				deleteCommand = new SqlCommand("RENRILIASpecial.dbo.DeleteQUALAROJobFeeConfig",new SqlConnection(GConfiguration.ConnectionString)); 
				// set command type 
				deleteCommand.CommandType = CommandType.StoredProcedure; 

				// add parameters to command, which will be passed to the stored procedure 
				SqlParameterCollection cmdParms = deleteCommand.Parameters;
    
				cmdParms.Add(new SqlParameter(CKSJOBFEECONFIGID_PARM, SqlDbType.NVarChar, 20)); 

				cmdParms[CKSJOBFEECONFIGID_PARM].SourceColumn = "QUALAROJobFeeConfigID"; 
			} 

			return deleteCommand; 
		} 
	#region Public Methods 

	/// <summary>
	/// Each call returns a new DataSet. Fill opens the connection if it is closed and closes it
	/// again afterwards.
	/// </summary>
	public QUALAROJobFeeConfigData LoadQUALAROJobFeeConfigByCondition(string condition) 
	{ 
		if(dsCommand == null) 
		{ 
			throw new ObjectDisposedException(GetType().FullName); 
		} 

		QUALAROJobFeeConfigData ds = new QUALAROJobFeeConfigData(); 
		


				dsCommand.SelectCommand = GetLoadQUALAROJobFeeConfigByConditionCommand(); 
		
		// The parameter is sized at 2048, so a longer condition is cut off; a 3000-character
		// string sends only its first 2048 characters.
		dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition; 

 
		try 
		{ 
			dsCommand.Fill(ds, "QUALAROJobFeeConfig"); 
		} 
		catch(Exception ex) 
		{ 
			// The message is logged before the rethrow, so callers still get the failure after it
			// is recorded.
			string strLogInfo = "QUALAROJobFeeConfigs.LoadQUALAROJobFeeConfigByCondition:" + "condition=" + condition + ex.Message.ToString(); 
			EventLogHelper.LogFailureAudit(strLogInfo); 
			throw ex; 
		} 

		return ds; 
	} 

	public QUALAROJobFeeConfigData LoadQUALAROJobFeeConfigByQUALAROJobFeeConfigID(string cksjobfeeconfigID) 
	{ 
		if(dsCommand == null) 
		{ 
			throw new ObjectDisposedException(GetType().FullName); 
		} 

		QUALAROJobFeeConfigData ds = new QUALAROJobFeeConfigData(); 
		


				dsCommand.SelectCommand = GetLoadQUALAROJobFeeConfigByQUALAROJobFeeConfigIDCommand(); 
		
		// The ID parameter is sized at 20, so a longer ID is cut to its first 20 characters before
		// it is sent.
		dsCommand.SelectCommand.Parameters[CKSJOBFEECONFIGID_PARM].Value = cksjobfeeconfigID; 

 
		try 
		{ 
			dsCommand.Fill(ds, "QUALAROJobFeeConfig"); 
		} 
		catch(Exception ex) 
		{ 
			string strLogInfo = "QUALAROJobFeeConfigs:LoadQUALAROJobFeeConfigByQUALAROJobFeeConfigID:" + "cksjobfeeconfigID=" + cksjobfeeconfigID + ":" + ex.Message.ToString(); 
			EventLogHelper.LogFailureAudit(strLogInfo); 
			throw ex; 
		} 

		return ds; 
	} 

		/// <summary> 
		/// Save a QUALAROJobFeeConfig 
		/// </summary> 
		public bool UpdateQUALAROJobFeeConfig(DataSet cksjobfeeconfigData) 		{ 
			if(dsCommand == null) 
			{ 
				throw new ObjectDisposedException(GetType().FullName); 
			} 

			// All three commands are set on every call so Update can send added rows to insert,
			// changed rows to update and deleted rows to delete.
			dsCommand.InsertCommand = GetInsertCommand(); 
			dsCommand.UpdateCommand = GetUpdateCommand(); 
			dsCommand.DeleteCommand = GetDeleteCommand(); 

			try 
			{ 
				// Update finds the table by this name, so the DataSet passed in must contain a
				// table called QUALAROJobFeeConfig.
				dsCommand.Update(cksjobfeeconfigData, "QUALAROJobFeeConfig"); 
			} 
			catch(Exception ex) 
			{ 
				string strLogInfo = "QUALAROJobFeeConfigs:UpdateQUALAROJobFeeConfig:" + ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strLogInfo); 
				throw ex; 
			} 

			// The rows are accepted only when none has errors. If one does, the erring rows'
			// errors are cleared, false is returned, and all changes stay pending so they can be
			// saved again.
			if(cksjobfeeconfigData.HasErrors) 
			{ 
				foreach(DataRow dr in cksjobfeeconfigData.Tables["QUALAROJobFeeConfig"].GetErrors())
					dr.ClearErrors();
				return false; 
			} 
			else 
			{ 
				// Accepting marks every row Unchanged and removes deleted rows, so a second save
				// sends nothing for them.
				cksjobfeeconfigData.AcceptChanges(); 
				return true; 
			} 
		} 

		/// <summary> 
		/// Save a QUALAROJobFeeConfig 
		/// </summary> 
		public bool UpdateQUALAROJobFeeConfig(DataSet cksjobfeeconfigData,SqlTransaction tx, SqlConnection conn) 
		{ 
			// The caller owns conn and tx and must pass the connection that tx belongs to, since
			// SqlCommand refuses a transaction from another connection.
			if(dsCommand == null) 
			{ 
				throw new ObjectDisposedException(GetType().FullName); 
			} 

			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			dsCommand.InsertCommand = GetInsertCommand(); 
			// Setting each command's connection to conn makes all three run inside tx, so the
			// caller can commit or roll back every row together.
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
				dsCommand.Update(cksjobfeeconfigData, "QUALAROJobFeeConfig"); 
			} 

			catch(Exception ex) 
			{ 
				string strLogInfo = "QUALAROJobFeeConfigs:UpdateQUALAROJobFeeConfig:" + ex.Message.ToString(); 
				EventLogHelper.LogFailureAudit(strLogInfo); 
				throw ex; 
			} 
			finally
			{
				// Restoring inside finally means that, even when Update throws, Dispose later
				// releases these commands' own connections and never the caller's conn.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}
			// Unlike the overload without a transaction, this one neither checks HasErrors nor
			// calls AcceptChanges; it returns true whenever Update does not throw.
			return true; 
		} 
	#endregion 

 	} 
} 
