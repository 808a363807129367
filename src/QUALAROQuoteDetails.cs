/*
 * Reads and saves quote detail rows through stored procedures, moving data between a typed data
 * set and the database with one shared SqlDataAdapter. Each of the five commands is built on first
 * use with a new connection of its own, cached in a field and reused, so only parameter values
 * change from call to call. The two load methods point the adapter's SelectCommand at their
 * command and fill a fresh QUALAROQuoteDetailData. The save methods give the adapter insert,
 * update and delete commands whose parameters are bound to row columns. Database errors are
 * written to the event log and rethrown, and after Dispose every public method throws
 * ObjectDisposedException.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using RENRILIA.Special.Common;
using RENRILIA.Special.Common.Data;
using RENRILIA.Base.Common;
namespace RENRILIA.Special.DataAccess
{
	/// <summary>
    ///This component works with the System.Data.DataSet DataSet object
	/// </summary>
	public class QUALAROQuoteDetails: System.IDisposable
	{
		/// <summary>
		/// Each constant is used both to add a parameter and to look it up by name when its value
		/// is set, so it must match the stored procedures' parameter names exactly.
		/// </summary>
		private const string CKSQUOTEDETAILID_PARM = "@QUALAROQuoteDetailID";
		private const string CKSQUOTEID_PARM = "@QUALAROQuoteID";
		private const string FEETYPEID_PARM = "@FeeTypeID";
		private const string MONEYTYPEID_PARM = "@MoneyTypeID";
		private const string AMOUNT20_PARM = "@Amount20";
		private const string AMOUNT40_PARM = "@Amount40";
		private const string AMOUNT40HQ_PARM = "@Amount40HQ";
		private const string AMOUNT45_PARM = "@Amount45";
		private const string FEEDESC_PARM = "@FeeDesc";
		private const string PROFIT20_PARM = "@Profit20";
		private const string PROFIT40_PARM = "@Profit40";
		private const string PROFIT40HQ_PARM = "@Profit40HQ";
		private const string PROFIT45_PARM = "@Profit45";
		private const string CKSFREIGHTID_PARM = "@QUALAROFreightID";
		private const string CKSSUPPLIERDETAILID_PARM = "@QUALAROSupplierDetailID";
		private const string MEMO_PARM = "@Memo";
		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Shared by every load and save; a null value marks the object as disposed, and each
		/// public method checks for that first.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Built lazily by the Get...Command methods below and kept for the object's lifetime; each
		/// one owns a SqlConnection that Dispose releases.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;
		public QUALAROQuoteDetails()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default result table "Table" to "QUALAROQuoteDetail". Fill and
			// Update here both name that table explicitly, so the typed data set and the adapter
			// must agree on this name.
			dsCommand.TableMappings.Add("Table", "QUALAROQuoteDetail");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void  Dispose(bool disposing)
		{
			// With disposing false nothing is released, since the connections are managed objects
			// that must not be touched from a finalizer.
			if (disposing)
			{
				//object cleanup
				if (dsCommand != null)
				{
					// SelectCommand is whichever load command ran last, so it is also one of the
					// cached commands handled in the loop below.
					if (dsCommand.SelectCommand != null)
					{
						if (dsCommand.SelectCommand.Connection != null)
						{
							dsCommand.SelectCommand.Connection.Dispose();
						}
						dsCommand.SelectCommand.Dispose();
					}
					// Every cached command holds a connection of its own.
					foreach (SqlCommand command in new SqlCommand[] { loadCommand, loadByIDCommand, insertCommand, updateCommand, deleteCommand })
					{
						if (command != null)
						{
							// Connection here is the command's own again even after the
							// transaction overload, because that overload restores it in its
							// finally block.
							command.Connection.Dispose();
							command.Dispose();
						}
					}
					dsCommand.Dispose();
					// Nulling the adapter makes a second Dispose do nothing and makes every public
					// method throw ObjectDisposedException.
					dsCommand = null;
				}
			}
		}

		/// <summary>
		/// Creates the SQL command to call the 'GetQUALAROQuoteDetailByCondition' stored procedure.
		/// </summary>
		/// <returns>A SqlCommand to call 'GetQUALAROQuoteDetailByCondition'.</returns> 
		private SqlCommand GetLoadQUALAROQuoteDetailByConditionCommand()
		{
			//create the command object
			if (loadCommand == null)
			{
				// The connection is created closed; Fill opens it for the query and closes it
				// again, so no connection stays open between calls.
				loadCommand = new SqlCommand("RENRILIASpecial.dbo.GetQUALAROQuoteDetailByCondition", new SqlConnection(GConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// Only the parameter is created here; LoadQUALAROQuoteDetailByCondition sets its
				// value on every call, overwriting the previous one.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}

		/// <summary>
		/// Creates the SQL command to call the 'GetQUALAROQuoteDetailByQUALAROQuoteDetailID' stored procedure.
		/// </summary>
		/// <returns>A SqlCommand to call 'GetQUALAROQuoteDetailByQUALAROQuoteDetailID'.</returns> 
		private SqlCommand GetLoadQUALAROQuoteDetailByQUALAROQuoteDetailIDCommand()
		{
			//create the command object
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("RENRILIASpecial.dbo.GetQUALAROQuoteDetailByQUALAROQuoteDetailID", new SqlConnection(GConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;
				// The detail ID is passed as a string of up to 20 characters, the same type and
				// size the insert, update and delete commands use for it.
				loadByIDCommand.Parameters.Add(new SqlParameter(CKSQUOTEDETAILID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadByIDCommand;
		}

		/// <summary>
		/// Creates the SQL command to call the 'InsertQUALAROQuoteDetail' stored procedure.
		/// </summary>
		/// <returns>A SqlCommand to call 'InsertQUALAROQuoteDetail'.</returns>
		private SqlCommand GetInsertCommand()
		{
			//create the command object
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("RENRILIASpecial.dbo.InsertQUALAROQuoteDetail", new SqlConnection(GConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = insertCommand.Parameters;

				// During DbDataAdapter.Update each parameter takes its value per row from the
				// column named by its SourceColumn below, so every one of those columns must exist
				// in the QUALAROQuoteDetail table.
				sqlParams.Add(new SqlParameter(CKSQUOTEDETAILID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(CKSQUOTEID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(AMOUNT20_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(AMOUNT40_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(AMOUNT40HQ_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(AMOUNT45_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(FEEDESC_PARM, SqlDbType.NVarChar, 128));
				sqlParams.Add(new SqlParameter(PROFIT20_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(PROFIT40_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(PROFIT40HQ_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(PROFIT45_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(CKSFREIGHTID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(CKSSUPPLIERDETAILID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// For a row with FeeTypeID "F1" and Amount20 150.00, the insert sends @FeeTypeID =
				// "F1" and @Amount20 = 150.00 without any code copying the values.
				sqlParams[CKSQUOTEDETAILID_PARM].SourceColumn = "QUALAROQuoteDetailID";
				sqlParams[CKSQUOTEID_PARM].SourceColumn = "QUALAROQuoteID";
				sqlParams[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
				sqlParams[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				sqlParams[AMOUNT20_PARM].SourceColumn = "Amount20";
				sqlParams[AMOUNT40_PARM].SourceColumn = "Amount40";
				sqlParams[AMOUNT40HQ_PARM].SourceColumn = "Amount40HQ";
				sqlParams[AMOUNT45_PARM].SourceColumn = "Amount45";
				sqlParams[FEEDESC_PARM].SourceColumn = "FeeDesc";
				sqlParams[PROFIT20_PARM].SourceColumn = "Profit20";
				sqlParams[PROFIT40_PARM].SourceColumn = "Profit40";
				sqlParams[PROFIT40HQ_PARM].SourceColumn = "Profit40HQ";
				sqlParams[PROFIT45_PARM].SourceColumn = "Profit45";
				sqlParams[CKSFREIGHTID_PARM].SourceColumn = "QUALAROFreightID";
				sqlParams[CKSSUPPLIERDETAILID_PARM].SourceColumn = "QUALAROSupplierDetailID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		/// <summary>
		/// Creates the SQL command to call the 'UpdateQUALAROQuoteDetail' stored procedure.
		/// </summary>
		/// <returns>A SqlCommand to call 'UpdateQUALAROQuoteDetail'.</returns>			
		private SqlCommand GetUpdateCommand()
		{
			//create the command object
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("RENRILIASpecial.dbo.UpdateQUALAROQuoteDetail", new SqlConnection(GConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = updateCommand.Parameters;

				// Same sixteen parameters, in the same order and with the same column bindings as
				// the insert command; a column added to one must be added to the other.
				sqlParams.Add(new SqlParameter(CKSQUOTEDETAILID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(CKSQUOTEID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(AMOUNT20_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(AMOUNT40_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(AMOUNT40HQ_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(AMOUNT45_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(FEEDESC_PARM, SqlDbType.NVarChar, 128));
				sqlParams.Add(new SqlParameter(PROFIT20_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(PROFIT40_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(PROFIT40HQ_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(PROFIT45_PARM, SqlDbType.Decimal));
				sqlParams.Add(new SqlParameter(CKSFREIGHTID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(CKSSUPPLIERDETAILID_PARM, SqlDbType.NVarChar, 20));
				sqlParams.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				sqlParams[CKSQUOTEDETAILID_PARM].SourceColumn = "QUALAROQuoteDetailID";
				sqlParams[CKSQUOTEID_PARM].SourceColumn = "QUALAROQuoteID";
				sqlParams[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
				sqlParams[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				sqlParams[AMOUNT20_PARM].SourceColumn = "Amount20";
				sqlParams[AMOUNT40_PARM].SourceColumn = "Amount40";
				sqlParams[AMOUNT40HQ_PARM].SourceColumn = "Amount40HQ";
				sqlParams[AMOUNT45_PARM].SourceColumn = "Amount45";
				sqlParams[FEEDESC_PARM].SourceColumn = "FeeDesc";
				sqlParams[PROFIT20_PARM].SourceColumn = "Profit20";
				sqlParams[PROFIT40_PARM].SourceColumn = "Profit40";
				sqlParams[PROFIT40HQ_PARM].SourceColumn = "Profit40HQ";
				sqlParams[PROFIT45_PARM].SourceColumn = "Profit45";
				sqlParams[CKSFREIGHTID_PARM].SourceColumn = "QUALAROFreightID";
				sqlParams[CKSSUPPLIERDETAILID_PARM].SourceColumn = "QUALAROSupplierDetailID";
				sqlParams[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// Creates the SQL command to call the 'DeleteQUALAROQuoteDetail' stored procedure.
		/// </summary>
		/// <returns>A SqlCommand to call 'DeleteQUALAROQuoteDetail'.</returns>
		private SqlCommand GetDeleteCommand()
		{
			//create the command object
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("RENRILIASpecial.dbo.DeleteQUALAROQuoteDetail", new SqlConnection(GConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection sqlParams = deleteCommand.Parameters;

				// Only the detail ID is sent when a row is deleted.
				sqlParams.Add(new SqlParameter(CKSQUOTEDETAILID_PARM, SqlDbType.NVarChar, 20));

				sqlParams[CKSQUOTEDETAILID_PARM].SourceColumn = "QUALAROQuoteDetailID";
			}

			return deleteCommand;
		}

		/// <summary>
		/// Obtain the values for the QUALAROQuoteDetail object. 
		/// </summary>
		/// <param name="condition">condition.</param>
		/// <returns>QUALAROQuoteDetailData object with QUALAROQuoteDetail.</returns>
		public QUALAROQuoteDetailData LoadQUALAROQuoteDetailByCondition(string condition)
		{
			if (dsCommand == null)
			{
				// Thrown after Dispose, once the adapter field has been set to null.
				throw new ObjectDisposedException(GetType().FullName);
			}

			// A new data set on every call, so results never mix with earlier loads; an empty
			// result gives back a data set with no rows rather than null.
			QUALAROQuoteDetailData cksquotedetailData = new QUALAROQuoteDetailData();

			// Repointing the shared adapter's SelectCommand on each call lets both load methods
			// use it; the other select command stays cached in its field.
			dsCommand.SelectCommand = GetLoadQUALAROQuoteDetailByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				// Fill opens the command's closed connection, reads the result into the table
				// named QUALAROQuoteDetail and closes the connection again.
				dsCommand.Fill(cksquotedetailData, "QUALAROQuoteDetail");
			}
			catch (Exception e)
			{
				// The log entry holds the condition text and the error message. The exception is
				// then rethrown, so the caller still sees the failure and gets no data set.
				string strLogDesc = "QUALAROQuoteDetails.LoadQUALAROQuoteDetailByCondition:condition="  
					+ condition + 
					e.Message.ToString();
				RENRILIA.Base.Common.EventLogHelper.LogFailureAudit(strLogDesc);
				throw(e);
			}

			return cksquotedetailData;
		}

		/// <summary>
		/// Obtain the values for the QUALAROQuoteDetail object. 
		/// </summary>
		/// <param name="cksquotedetailID">cksquotedetailID.</param>
		/// <returns>QUALAROQuoteDetailData object with QUALAROQuoteDetail.</returns>
		public QUALAROQuoteDetailData LoadQUALAROQuoteDetailByQUALAROQuoteDetailID(string cksquotedetailID)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			QUALAROQuoteDetailData cksquotedetailData = new QUALAROQuoteDetailData();

			dsCommand.SelectCommand = GetLoadQUALAROQuoteDetailByQUALAROQuoteDetailIDCommand();
			dsCommand.SelectCommand.Parameters[CKSQUOTEDETAILID_PARM].Value = cksquotedetailID;

			try
			{
				dsCommand.Fill(cksquotedetailData, "QUALAROQuoteDetail");
			}
			catch (Exception e)
			{
				// The log entry holds the requested ID and the error message before the exception
				// is rethrown to the caller.
				string strLogDesc = "QUALAROQuoteDetails:LoadQUALAROQuoteDetailByQUALAROQuoteDetailID:cksquotedetailID=" 
					+ cksquotedetailID + ":"+ e.Message.ToString();
				RENRILIA.Base.Common.EventLogHelper.LogFailureAudit(strLogDesc);
				throw(e);
			}

			return cksquotedetailData;
		}

		/// <summary>
		/// Creates, updates, or deletes a new row in a DataSet object. 
		/// </summary>
		/// <param name="cksquotedetailData">cksquotedetailData.</param>
		/// <returns>true if successful, false if not.</returns>
		public bool UpdateQUALAROQuoteDetail(DataSet cksquotedetailData)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			// All three commands are set before Update because the adapter picks one per row by
			// RowState: Added rows go to the insert procedure, Modified rows to the update
			// procedure and Deleted rows to the delete procedure.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				// Update sends only rows with pending changes, in table order, and stops with an
				// exception at the first failing row, including one the procedure reports as
				// affecting zero rows; rows saved before that keep their accepted state.
				dsCommand.Update(cksquotedetailData, "QUALAROQuoteDetail");
			}
			catch (Exception e)
			{
				// Only the message is logged here, not which row failed.
				string strLogDesc = "QUALAROQuoteDetails:UpdateQUALAROQuoteDetail:" + e.Message.ToString();
				RENRILIA.Base.Common.EventLogHelper.LogFailureAudit(strLogDesc);
				throw(e);
			}

			// Returns false when the data set reports row errors after Update. The errors of
			// every row returned by GetErrors are cleared before returning.
			if (cksquotedetailData.HasErrors)
			{
				// Errors are cleared only in the QUALAROQuoteDetail table, so errors on rows of
				// other tables stay and HasErrors can still be true afterwards.
				foreach (DataRow dr in cksquotedetailData.Tables["QUALAROQuoteDetail"].GetErrors())
					dr.ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges covers the whole data set, so pending changes in other tables are
				// also marked as saved locally, and this table's rows become Unchanged, so a
				// repeated call sends nothing.
				cksquotedetailData.AcceptChanges();
				return true;
			}
		}


		/// <summary>
		/// Creates, updates, or deletes a new row in a DataSet object. 
		/// </summary>
		/// <param name="cksquotedetailData">cksquotedetailData.</param>  
		/// <param name="tx">transaction to run the changes in.</param>
		/// <param name="conn">connection to run the changes on.</param>
		/// <returns>true if successful.</returns> 
		public bool UpdateQUALAROQuoteDetail(DataSet cksquotedetailData, System.Data.SqlClient.SqlTransaction tx, System.Data.SqlClient.SqlConnection conn)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			dsCommand.InsertCommand = GetInsertCommand();
			// The caller owns conn and tx: conn must already be open with tx begun on it, because
			// SqlClient rejects a command whose Transaction does not belong to its connection.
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
				// Update leaves conn open as it found it, and committing or rolling back tx is
				// left to the caller. Rows are accepted as each one is saved, so after a rollback
				// the data set still shows them as saved.
				dsCommand.Update(cksquotedetailData, "QUALAROQuoteDetail");
			}
			catch (Exception e)
			{
				
				string strLogDesc = "QUALAROQuoteDetails:UpdateQUALAROQuoteDetail:" + e.Message.ToString();
				RENRILIA.Base.Common.EventLogHelper.LogFailureAudit(strLogDesc);
				throw(e);
			}
			finally
			{
				// Restoring in finally, even after a failure, keeps later saves without tx off the
				// caller's connection and stops Dispose from disposing conn, since Dispose
				// releases whatever connection each cached command holds.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}
            // Unlike the other overload, this one does not check row errors or call AcceptChanges,
            // so true only means that Update did not throw.
            return true;
		}

	}
}
