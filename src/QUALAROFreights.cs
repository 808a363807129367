/*
 * Reads and saves freight rows through stored procedures, using one SqlDataAdapter per instance
 * whose QUALAROFreight table is filled into a new QUALAROFreightData or written back from a
 * caller's DataSet. Each command is built once per instance on first use and cached, with its own
 * SqlConnection from GConfiguration.ConnectionString. The load methods swap the adapter's
 * SelectCommand at each call, and the save methods set its insert, update and delete commands at
 * each call. Failures are written with EventLogHelper.LogFailureAudit and rethrown. After Dispose,
 * every public method throws ObjectDisposedException.
 */
using System ;
using System.Data;
using System.Data.SqlClient ;
using RENRILIA.Base.Common ;
using RENRILIA.Special.Common ;
using RENRILIA.Special.Common.Data ;

namespace RENRILIA.Special.DataAccess {
    /// <summary>
    /// Owns the adapter and every cached command with its connection, so callers should dispose
    /// each instance, for example with a using block.
    /// </summary>
    public class QUALAROFreights : IDisposable {
		
		/// <summary>
		/// Shared by all load and save calls, and set to null by Dispose; the public methods treat
		/// null as the disposed state.
		/// </summary>
		private SqlDataAdapter dsCommand  ;
		/// <summary>
		/// Each command field stays null until its getter first runs, and from then on the same
		/// object and parameters are reused; only the parameter values change between calls.
		/// </summary>
		private SqlCommand loadByIDCommand = null;
		private SqlCommand loadConditionCommand = null;
		private SqlCommand loadConditionTopCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		/// <summary>
		/// Parameter names must match the stored procedures' parameter names exactly, because
		/// SqlClient binds stored-procedure parameters by name.
		/// </summary>
		const string CKSFREIGHTID_PARM = "@QUALAROFreightID";
		const string MONEYTYPEID_PARM = "@MoneyTypeID" ;
		const string FREIGHT20_PARM = "@Freight20";
		const string FREIGHT40_PARM = "@Freight40" ;
		const string FREIGHTHQ_PARM = "@FreightHQ" ;
		const string FREIGHT45_PARM = "@Freight45" ;
		const string ADDONFEE_PARM = "@AddOnFee" ;
		const string PROFIT_PARM = "@Profit" ;
		const string CARRIERID_PARM = "@CarrierID" ;
		const string CARGOID_PARM = "@CargoID" ;
		const string POL_PARM = "@POL";
		const string POD_PARM = "@POD";
		const string TRANSFERPORT_PARM = "@TransferPort"  ;
		const string CLOSINGWEEK_PARM = "@ClosingWeek" ;
		const string TRANSITTIME_PARM ="@TransitTime" ;
		const string DELIVERYWEEK_PARM ="@DeliveryWeek" ;
		const string FREIGHTDESC_PARM =  "@FreightDesc" ;
		const string EFFDATE_PARM = "@EffDate" ;
		const string EXPDATE_PARM = "@ExpDate" ;
		const string CREATOR_PARM = "@Creator" ;
		const string CREATEDATE_PARM ="@CreateDate" ;
		const string UPDATEID_PARM ="@UpdateID" ;
		const string UPDATEDATE_PARM ="@UpdateDate" ;
		const string MEMO_PARM = "@Memo";

		/// <summary>
		/// The only parameter of both condition procedures, which receive the caller's string as it
		/// is.
		/// </summary>
		const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Maps the adapter's default source table name "Table" to QUALAROFreight; the Fill and
		/// Update calls below also pass that name themselves.
		/// </summary>
		public QUALAROFreights(){
			dsCommand = new SqlDataAdapter() ;
			dsCommand.TableMappings.Add("Table","QUALAROFreight") ;
		}
        
        /// <summary>
        /// Disposing twice does nothing the second time, because the first call sets dsCommand to
        /// null and the null check then skips all the work.
        /// </summary>
        public void Dispose(){
			Dispose(true) ;
			GC.SuppressFinalize(this)  ;
		}
		
		/// <summary>
		/// With disposing false it returns at once and releases nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if(disposing == false)
				return ;
			// The select command is always one of the cached commands, so it and its connection
			// are disposed here and again in the loop below.
			if(dsCommand != null) {
				if(dsCommand.SelectCommand != null) {
					if(dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				// Every cached command holds a connection of its own.
				foreach(SqlCommand command in new SqlCommand[] { loadByIDCommand, loadConditionCommand, loadConditionTopCommand, insertCommand, updateCommand, deleteCommand }) {
					// Commands never built are still null and are skipped; a built one is disposed
					// together with the connection it was created on.
					if(command != null) {
						command.Connection.Dispose();
						command.Dispose();
					}
				}
				// Setting the field to null is what makes later calls throw
				// ObjectDisposedException.
				dsCommand.Dispose();
				dsCommand = null;
			}
		}

		/// <summary>
		/// Builds the condition command once and caches it; the one NVarChar parameter holds up to
		/// 2048 characters.
		/// </summary>
		private SqlCommand GetLoadQUALAROFreightByConditionCommand() {
			if(loadConditionCommand == null) {
				loadConditionCommand = new SqlCommand("RENRILIASpecial.dbo.GetQUALAROFreightByCondition", new SqlConnection(GConfiguration.ConnectionString)) ;
				loadConditionCommand.CommandType = CommandType.StoredProcedure ;

				loadConditionCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048 ));

			}
			return loadConditionCommand ;
		}
		
		/// <summary>
		/// Same as the condition command but calls GetQUALAROFreightByConditionTop, with the same
		/// 2048-character condition parameter.
		/// </summary>
		private SqlCommand GetLoadQUALAROFreightByConditionTopCommand() {
			if(loadConditionTopCommand == null) {
				loadConditionTopCommand = new SqlCommand("RENRILIASpecial.dbo.GetQUALAROFreightByConditionTop", new SqlConnection(GConfiguration.ConnectionString)) ;
				loadConditionTopCommand.CommandType = CommandType.StoredProcedure ;

				loadConditionTopCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048 ));

			}
			return loadConditionTopCommand ;
		}
				
		/// <summary>
		/// The ID parameter is NVarChar of size 20, the same as the key parameter of the insert,
		/// update and delete commands.
		/// </summary>
		private SqlCommand GetLoadQUALAROFreightByQUALAROFreightIDCommand() {
			if(loadByIDCommand == null) {
				loadByIDCommand = new SqlCommand("RENRILIASpecial.dbo.GetQUALAROFreightByQUALAROFreightID", new SqlConnection(GConfiguration.ConnectionString)) ;
				loadByIDCommand.CommandType = CommandType.StoredProcedure ;
				loadByIDCommand.Parameters.Add(new SqlParameter(CKSFREIGHTID_PARM, SqlDbType.NVarChar, 20) ) ;

			}
			return loadByIDCommand ;
		}

		/// <summary>
		/// The insert command takes all 24 parameters, each bound below to a column of the same
		/// name, so the DataSet passed to the save methods must have these columns.
		/// </summary>
		private SqlCommand GetInsertCommand() {
			if(insertCommand == null) {
				insertCommand = new SqlCommand("RENRILIASpecial.dbo.InsertQUALAROFreight", new SqlConnection(GConfiguration.ConnectionString) ) ;
				insertCommand.CommandType = CommandType.StoredProcedure ;

				SqlParameterCollection insertParms = insertCommand.Parameters ;
				
				// The Decimal parameters are declared without precision or scale, and the date
				// parameters use SmallDateTime, which holds minute accuracy.
				insertParms.Add(new SqlParameter(CKSFREIGHTID_PARM, SqlDbType.NVarChar, 20)) ;
				insertParms.Add(new SqlParameter(MONEYTYPEID_PARM,  SqlDbType.NVarChar, 20)) ;
				insertParms.Add( new SqlParameter(FREIGHT20_PARM,SqlDbType.Decimal)) ;
				insertParms.Add( new SqlParameter(FREIGHT40_PARM,SqlDbType.Decimal)) ;
				insertParms.Add( new SqlParameter(FREIGHTHQ_PARM,SqlDbType.Decimal)) ;
				insertParms.Add( new SqlParameter(FREIGHT45_PARM,SqlDbType.Decimal)) ;
				insertParms.Add(new SqlParameter(ADDONFEE_PARM,  SqlDbType.NVarChar, 128)) ;
				insertParms.Add( new SqlParameter(PROFIT_PARM,SqlDbType.Decimal)) ;
				insertParms.Add(new SqlParameter(CARRIERID_PARM,  SqlDbType.NVarChar, 20)) ;
				insertParms.Add(new SqlParameter(CARGOID_PARM,  SqlDbType.NVarChar, 20)) ;
				insertParms.Add(new SqlParameter(POL_PARM,  SqlDbType.NVarChar, 20)) ;
				insertParms.Add(new SqlParameter(POD_PARM,  SqlDbType.NVarChar, 20)) ;
				insertParms.Add(new SqlParameter(TRANSFERPORT_PARM,  SqlDbType.NVarChar, 20)) ;
				insertParms.Add(new SqlParameter(CLOSINGWEEK_PARM,  SqlDbType.NVarChar, 60)) ;
				insertParms.Add(new SqlParameter(TRANSITTIME_PARM,  SqlDbType.NVarChar, 60)) ;
				insertParms.Add(new SqlParameter(DELIVERYWEEK_PARM,  SqlDbType.NVarChar, 60)) ;
				insertParms.Add(new SqlParameter(FREIGHTDESC_PARM,  SqlDbType.NVarChar, 128)) ;
				insertParms.Add(new SqlParameter(EFFDATE_PARM,  SqlDbType.SmallDateTime)) ;
				insertParms.Add(new SqlParameter(EXPDATE_PARM,  SqlDbType.SmallDateTime)) ;
				insertParms.Add(new SqlParameter(CREATOR_PARM,  SqlDbType.NVarChar, 20)) ;
				insertParms.Add(new SqlParameter(CREATEDATE_PARM,  SqlDbType.SmallDateTime)) ;
				insertParms.Add(new SqlParameter(UPDATEID_PARM,  SqlDbType.NVarChar, 20)) ;
				insertParms.Add(new SqlParameter(UPDATEDATE_PARM,  SqlDbType.SmallDateTime)) ;
				insertParms.Add(new SqlParameter(MEMO_PARM,  SqlDbType.NVarChar, 4000)) ;

				// During Update the adapter reads each parameter's value from its SourceColumn in
				// the row being saved, so a wrong column name here breaks every insert.
				insertParms[CKSFREIGHTID_PARM].SourceColumn = "QUALAROFreightID";
				insertParms[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				insertParms[FREIGHT20_PARM].SourceColumn = "Freight20";
				insertParms[FREIGHT40_PARM].SourceColumn = "Freight40";
				insertParms[FREIGHTHQ_PARM].SourceColumn = "FreightHQ";
				insertParms[FREIGHT45_PARM].SourceColumn = "Freight45";
				insertParms[ADDONFEE_PARM].SourceColumn = "AddOnFee";
				insertParms[PROFIT_PARM].SourceColumn = "Profit";
				insertParms[CARRIERID_PARM].SourceColumn = "CarrierID";
				insertParms[CARGOID_PARM].SourceColumn = "CargoID";
				insertParms[POL_PARM].SourceColumn = "POL";
				insertParms[POD_PARM].SourceColumn = "POD";
				insertParms[TRANSFERPORT_PARM].SourceColumn = "TransferPort";
				insertParms[CLOSINGWEEK_PARM].SourceColumn = "ClosingWeek";
				insertParms[TRANSITTIME_PARM].SourceColumn = "TransitTime";
				insertParms[DELIVERYWEEK_PARM].SourceColumn = "DeliveryWeek";
				insertParms[FREIGHTDESC_PARM].SourceColumn = "FreightDesc";
				insertParms[EFFDATE_PARM].SourceColumn = "EffDate";
				insertParms[EXPDATE_PARM].SourceColumn = "ExpDate";
				insertParms[CREATOR_PARM].SourceColumn = "Creator";
				insertParms[CREATEDATE_PARM].SourceColumn = "CreateDate";
				insertParms[UPDATEID_PARM].SourceColumn = "UpdateID";
				insertParms[UPDATEDATE_PARM].SourceColumn = "UpdateDate";
				insertParms[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand ;
		}
		
		/// <summary>
		/// Has the same parameters and column bindings as the insert command; only the procedure
		/// name differs.
		/// </summary>
		private SqlCommand GetUpdateCommand() {
			if(updateCommand == null) {
				updateCommand = new SqlCommand("RENRILIASpecial.dbo.UpdateQUALAROFreight", new SqlConnection(GConfiguration.ConnectionString) ) ;
				updateCommand.CommandType = CommandType.StoredProcedure ;

				SqlParameterCollection updateParms = updateCommand.Parameters ;
				
				updateParms.Add(new SqlParameter(CKSFREIGHTID_PARM, SqlDbType.NVarChar, 20)) ;
				updateParms.Add(new SqlParameter(MONEYTYPEID_PARM,  SqlDbType.NVarChar, 20)) ;
				updateParms.Add( new SqlParameter(FREIGHT20_PARM,SqlDbType.Decimal)) ;
				updateParms.Add( new SqlParameter(FREIGHT40_PARM,SqlDbType.Decimal)) ;
				updateParms.Add( new SqlParameter(FREIGHTHQ_PARM,SqlDbType.Decimal)) ;
				updateParms.Add( new SqlParameter(FREIGHT45_PARM,SqlDbType.Decimal)) ;
				updateParms.Add(new SqlParameter(ADDONFEE_PARM,  SqlDbType.NVarChar, 128)) ;
				updateParms.Add( new SqlParameter(PROFIT_PARM,SqlDbType.Decimal)) ;
				updateParms.Add(new SqlParameter(CARRIERID_PARM,  SqlDbType.NVarChar, 20)) ;
				updateParms.Add(new SqlParameter(CARGOID_PARM,  SqlDbType.NVarChar, 20)) ;
				updateParms.Add(new SqlParameter(POL_PARM,  SqlDbType.NVarChar, 20)) ;
				updateParms.Add(new SqlParameter(POD_PARM,  SqlDbType.NVarChar, 20)) ;
				updateParms.Add(new SqlParameter(TRANSFERPORT_PARM,  SqlDbType.NVarChar, 20)) ;
				updateParms.Add(new SqlParameter(CLOSINGWEEK_PARM,  SqlDbType.NVarChar, 60)) ;
				updateParms.Add(new SqlParameter(TRANSITTIME_PARM,  SqlDbType.NVarChar, 60)) ;
				updateParms.Add(new SqlParameter(DELIVERYWEEK_PARM,  SqlDbType.NVarChar, 60)) ;
				updateParms.Add(new SqlParameter(FREIGHTDESC_PARM,  SqlDbType.NVarChar, 128)) ;
				updateParms.Add(new SqlParameter(EFFDATE_PARM,  SqlDbType.SmallDateTime)) ;
				updateParms.Add(new SqlParameter(EXPDATE_PARM,  SqlDbType.SmallDateTime)) ;
				updateParms.Add(new SqlParameter(CREATOR_PARM,  SqlDbType.NVarChar, 20)) ;
				updateParms.Add(new SqlParameter(CREATEDATE_PARM,  SqlDbType.SmallDateTime)) ;
				updateParms.Add(new SqlParameter(UPDATEID_PARM,  SqlDbType.NVarChar, 20)) ;
				updateParms.Add(new SqlParameter(UPDATEDATE_PARM,  SqlDbType.SmallDateTime)) ;
				updateParms.Add(new SqlParameter(MEMO_PARM,  SqlDbType.NVarChar, 4000)) ;

				// QUALAROFreightID is read from the row like every other column, so the procedure
				// receives the row's ID as it stands in the DataSet.
				updateParms[CKSFREIGHTID_PARM].SourceColumn = "QUALAROFreightID";
				updateParms[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				updateParms[FREIGHT20_PARM].SourceColumn = "Freight20";
				updateParms[FREIGHT40_PARM].SourceColumn = "Freight40";
				updateParms[FREIGHTHQ_PARM].SourceColumn = "FreightHQ";
				updateParms[FREIGHT45_PARM].SourceColumn = "Freight45";
				updateParms[ADDONFEE_PARM].SourceColumn = "AddOnFee";
				updateParms[PROFIT_PARM].SourceColumn = "Profit";
				updateParms[CARRIERID_PARM].SourceColumn = "CarrierID";
				updateParms[CARGOID_PARM].SourceColumn = "CargoID";
				updateParms[POL_PARM].SourceColumn = "POL";
				updateParms[POD_PARM].SourceColumn = "POD";
				updateParms[TRANSFERPORT_PARM].SourceColumn = "TransferPort";
				updateParms[CLOSINGWEEK_PARM].SourceColumn = "ClosingWeek";
				updateParms[TRANSITTIME_PARM].SourceColumn = "TransitTime";
				updateParms[DELIVERYWEEK_PARM].SourceColumn = "DeliveryWeek";
				updateParms[FREIGHTDESC_PARM].SourceColumn = "FreightDesc";
				updateParms[EFFDATE_PARM].SourceColumn = "EffDate";
				updateParms[EXPDATE_PARM].SourceColumn = "ExpDate";
				updateParms[CREATOR_PARM].SourceColumn = "Creator";
				updateParms[CREATEDATE_PARM].SourceColumn = "CreateDate";
				updateParms[UPDATEID_PARM].SourceColumn = "UpdateID";
				updateParms[UPDATEDATE_PARM].SourceColumn = "UpdateDate";
				updateParms[MEMO_PARM].SourceColumn = "Memo";
			}
			return updateCommand ;
		}
		
		/// <summary>
		/// Needs only the key, bound to the QUALAROFreightID column, for the adapter to delete each
		/// row marked as deleted.
		/// </summary>
		private SqlCommand GetDeleteCommand() {
			if(deleteCommand == null) {
				deleteCommand = new SqlCommand("RENRILIASpecial.dbo.DeleteQUALAROFreight", new SqlConnection(GConfiguration.ConnectionString)) ;
				deleteCommand.CommandType = CommandType.StoredProcedure ;

				SqlParameterCollection deleteParms = deleteCommand.Parameters ;
				
				// Added through deleteCommand.Parameters, the same collection as deleteParms, so
				// the indexer on the next line finds the parameter.
				deleteCommand.Parameters.Add(new SqlParameter(CKSFREIGHTID_PARM, SqlDbType.NVarChar, 20)) ;

				deleteParms[CKSFREIGHTID_PARM].SourceColumn = "QUALAROFreightID";
			}
			return deleteCommand ;
		}
		
		/// <summary>
		/// Returns a new QUALAROFreightData holding whatever rows the condition procedure returns;
		/// if it returns no rows, the table is left empty.
		/// </summary>
		public QUALAROFreightData LoadQUALAROFreightByCondition(string condition)  {
			if(dsCommand == null) {
				throw new ObjectDisposedException(GetType().FullName) ;
			}

			QUALAROFreightData cksfreightData = new QUALAROFreightData() ;
			// Replaces whichever select command the previous load left on the adapter.
			dsCommand.SelectCommand = GetLoadQUALAROFreightByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try {
				// Fill opens the command's closed connection itself and closes it again
				// afterwards, so no open connection is held between calls.
				dsCommand.Fill(cksfreightData, "QUALAROFreight");
			}
			catch(Exception ex) {			
				string info = "QUALAROFreights.LoadQUALAROFreightByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(info);
				throw ex;
			}
			return cksfreightData ;
		}
		
		/// <summary>
		/// Works exactly like LoadQUALAROFreightByCondition but runs the Top procedure; which rows
		/// it keeps is decided by the procedure.
		/// </summary>
		public QUALAROFreightData LoadQUALAROFreightByConditionTop(string condition)  {
			if(dsCommand == null) {
				throw new ObjectDisposedException(GetType().FullName) ;
			}

			QUALAROFreightData cksfreightData = new QUALAROFreightData() ;
			dsCommand.SelectCommand = GetLoadQUALAROFreightByConditionTopCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try {
				dsCommand.Fill(cksfreightData, "QUALAROFreight");
			}
			catch(Exception ex) {			
				string info = "QUALAROFreights.LoadQUALAROFreightByConditionTop:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit(info);
				throw ex;
			}
			return cksfreightData ;
		}
		
		/// <summary>
		/// Fills a new dataset with the rows the ID procedure returns for the given ID; an unknown
		/// ID gives an empty table.
		/// </summary>
		public QUALAROFreightData LoadQUALAROFreightByQUALAROFreightID(string cksfreightID)  {
			if(dsCommand == null) {
				throw new ObjectDisposedException(GetType().FullName) ;
			}

			QUALAROFreightData cksfreightData = new QUALAROFreightData() ;
			dsCommand.SelectCommand = GetLoadQUALAROFreightByQUALAROFreightIDCommand();
			dsCommand.SelectCommand.Parameters[CKSFREIGHTID_PARM].Value = cksfreightID;
			try {
				dsCommand.Fill(cksfreightData, "QUALAROFreight");
			}
			catch(Exception ex) {			
				string info = "QUALAROFreights:LoadQUALAROFreightByQUALAROFreightID:cksfreightID="+cksfreightID+":"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(info);
				throw ex;
			}
			return cksfreightData ;
		}

		/// <summary>
		/// For each added, modified or deleted row of the QUALAROFreight table, the adapter runs
		/// the matching procedure on that command's own connection. For example, with one added row
		/// and one deleted row it calls InsertQUALAROFreight with the added row's values and
		/// DeleteQUALAROFreight with the other row's ID, then returns true if no row has errors.
		/// </summary>
		public bool UpdateQUALAROFreight(DataSet cksfreightData) {
			if(dsCommand == null) {
				throw new ObjectDisposedException(GetType().FullName) ;
			}

			// All three commands are set before Update, because the adapter needs a command for
			// each kind of change the table holds.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try {
				// Exceptions thrown by the adapter reach the catch block and are rethrown, so the
				// HasErrors check below runs only when Update returns normally.
				dsCommand.Update(cksfreightData, "QUALAROFreight") ;
			}
			catch(Exception ex) {			
				string info = "QUALAROFreights:UpdateQUALAROFreight:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(info);
				throw ex;
			}

			// When errors are found, they are cleared from the failing rows and false is returned
			// without AcceptChanges, so the pending changes stay in the DataSet and can be saved
			// again.
			if (cksfreightData.HasErrors) {
				foreach(DataRow dr in cksfreightData.Tables["QUALAROFreight"].GetErrors())
					dr.ClearErrors();
				return false;
			}
			else {
				// Marks every pending change as accepted, so saving the same DataSet again sends
				// nothing.
				cksfreightData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Saves through the caller's open connection and transaction, so the caller decides
		/// whether to commit or roll back. Unlike the other overload, it does not check HasErrors
		/// or call AcceptChanges, and returns true whenever Update does not throw.
		/// </summary>
		public bool UpdateQUALAROFreight(DataSet cksfreightData, SqlTransaction  tx ,SqlConnection conn) {
			if(dsCommand == null) {
				throw new ObjectDisposedException(GetType().FullName) ;
			}

			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			// Each cached command is moved to conn for this one call; its own connection was saved
			// above so it can be put back.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn ;
				
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn ;
				
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn  ;
							
			// SqlClient requires a command run on a connection with a pending transaction to carry
			// that transaction, so all three get tx.
			dsCommand.InsertCommand.Transaction = tx ;
			dsCommand.UpdateCommand.Transaction = tx ;
			dsCommand.DeleteCommand.Transaction = tx ;
				
			try {
				// The caller's connection is expected to be open already for tx to exist, and the
				// adapter leaves a connection it did not open still open.
				dsCommand.Update(cksfreightData, "QUALAROFreight") ;
			}
			catch(Exception ex) {			
				string info = "QUALAROFreights:UpdateQUALAROFreight:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(info);
				throw ex;
			}
			finally {
				// Runs on success and on failure, so later calls without a transaction never reuse
				// the caller's connection or its transaction.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}
			// True only means Update did not throw; row errors, if any, remain in the DataSet for
			// the caller.
			return true;
		}
	}
}
