/*
 * Loads and saves supplier detail fee rows through stored procedures, using one SqlDataAdapter
 * mapped to the QUALAROSupplierDetail table. Five SqlCommand objects are built on first use, each
 * with its own connection from GConfiguration.ConnectionString, and are then cached and reused for
 * the life of the instance. The two load methods point the adapter's SelectCommand at a cached
 * command, set its single parameter and fill a new QUALAROSupplierDetailData. The two save methods
 * attach the insert, update and delete commands and let the adapter send each changed row.
 * Failures are written to the event log with context and rethrown, and after Dispose each load and
 * save method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using RENRILIA.Special.Common;
using RENRILIA.Special.Common.Data;
using RENRILIA.Base.Common;
namespace RENRILIA.Special.DataAccess
{
	///	<summary> 
	///	QUALAROSupplierDetailTableAdapter 
	///	</summary>
	///
	public class QUALAROSupplierDetails : IDisposable
	{
		///	<summary>
        ///	QUALAROSupplierDetails Default Constructor
		///	</summary>
		public QUALAROSupplierDetails()
		{
			// The adapter lives until Dispose sets this field back to null, and that null is what
			// the load and save methods test before they throw ObjectDisposedException.
			dsCommand = new SqlDataAdapter();
          // Maps the adapter's default result name "Table" to QUALAROSupplierDetail, so a fill or
          // update that names no source table uses the same table that the methods below name
          // explicitly.
          dsCommand.TableMappings.Add("Table", "QUALAROSupplierDetail");
		}

		///	<summary>
		/// Dispose Method
		///	<summary>
		public void Dispose()
		{
			// Passing true releases the commands, their connections and the adapter at once, and
			// SuppressFinalize tells the runtime not to finalize this instance later.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		///	<summary>
		/// Dispose Method
		///	<param name="disposing">if disposing by invoking Dispose() Method,set it true;otherwise set it false </param>
		///	<summary>
		protected virtual void Dispose(bool disposing)
		{
			// With disposing false nothing is touched, so only the explicit Dispose() path
			// releases the managed objects held here.
			if(!disposing)
				return;

			// The field is null after a first Dispose, so a second call skips everything.
			if(dsCommand != null)
			{
				// SelectCommand is set only by a load call, so it stays null if no load has run on
				// this instance.
				if(dsCommand.SelectCommand != null)
				{
					if(dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				// Every cached command holds a connection of its own.
				foreach(SqlCommand command in new SqlCommand[] { loadCommand, loadByIDCommand, insertCommand, updateCommand, deleteCommand })
				{
					// A command field stays null until its getter first runs, so commands that
					// were never used are skipped.
					if(command != null)
					{
						command.Connection.Dispose();
						command.Dispose();
					}
				}
				dsCommand.Dispose();
				// Clearing the field marks the instance as disposed, both for the guards in the
				// load and save methods and for repeat Dispose calls.
				dsCommand = null;
			}
		}
		

		///	<summary>
		/// 	Get LoadQUALAROSupplierDetailByConditionCommand
		///	</summary>
		///	<summary>
		private SqlCommand GetLoadQUALAROSupplierDetailByConditionCommand() 
		{
			// The command is built on the first call and reused afterwards. It owns a new
			// SqlConnection that Fill opens when closed and closes again afterwards, so no
			// connection stays open between loads.
			if (loadCommand == null) 
			{
				loadCommand = new SqlCommand("GetQUALAROSupplierDetailByCondition", new SqlConnection(GConfiguration.ConnectionString));
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// The only parameter takes the whole condition text, up to 2048 characters.
				// LoadQUALAROSupplierDetailByCondition sets its value before each fill, and the
				// value stays on the cached command between calls.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;

		}
		///	<summary>
		/// 	Get LoadQUALAROSupplierDetailByQUALAROSupplierDetailIDCommand
		///	</summary>
		///	<summary>
		private SqlCommand GetLoadQUALAROSupplierDetailByQUALAROSupplierDetailIDCommand() 
		{
			if (loadByIDCommand == null) 
			{
				loadByIDCommand = new SqlCommand("GetQUALAROSupplierDetailByQUALAROSupplierDetailID", new SqlConnection(GConfiguration.ConnectionString));
				loadByIDCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// The key is NVarChar of 20, the same size the insert, update and delete commands
				// use for it.
				loadByIDCommand.Parameters.Add(new SqlParameter(CKSSUPPLIERDETAILID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadByIDCommand;

		}

		///	<summary>
		/// 	Get InsertCommand
		///	</summary>
		///	<summary>
		private SqlCommand GetInsertCommand() 
		{
			// Insert and update declare the same twelve parameters with the same sizes and source
			// columns; they differ only in the stored procedure they call.
			if (insertCommand == null) 
			{
				insertCommand = new SqlCommand("InsertQUALAROSupplierDetail", new SqlConnection(GConfiguration.ConnectionString));
				insertCommand.CommandType = System.Data.CommandType.StoredProcedure;
				insertCommand.Parameters.Add(new SqlParameter(CKSSUPPLIERDETAILID_PARM, SqlDbType.NVarChar, 20));
				insertCommand.Parameters.Add(new SqlParameter(CKSSUPPLIERID_PARM, SqlDbType.NVarChar, 20));
				insertCommand.Parameters.Add(new SqlParameter(CKSSUPPLIERDETAILCATALOGID_PARM, SqlDbType.NVarChar, 20));
				insertCommand.Parameters.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 20));
				insertCommand.Parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 20));
				// The four amount parameters and Profit are Decimal, with no precision or scale
				// given on the parameter.
				insertCommand.Parameters.Add(new SqlParameter(AMOUNT20_PARM, SqlDbType.Decimal));
				insertCommand.Parameters.Add(new SqlParameter(AMOUNT40_PARM, SqlDbType.Decimal));
				insertCommand.Parameters.Add(new SqlParameter(AMOUNT40HQ_PARM, SqlDbType.Decimal));
				insertCommand.Parameters.Add(new SqlParameter(AMOUNT45_PARM, SqlDbType.Decimal));
				insertCommand.Parameters.Add(new SqlParameter(FEEDESC_PARM, SqlDbType.NVarChar, 128));
				insertCommand.Parameters.Add(new SqlParameter(PROFIT_PARM, SqlDbType.Decimal));
				insertCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				// SourceColumn ties each parameter to a DataTable column. During Update, the
				// adapter copies that column's value from each changed row into the parameter
				// before it calls the procedure, so these names must match the columns of
				// QUALAROSupplierDetailData.
				insertCommand.Parameters[CKSSUPPLIERDETAILID_PARM].SourceColumn = "QUALAROSupplierDetailID";
				insertCommand.Parameters[CKSSUPPLIERID_PARM].SourceColumn = "QUALAROSupplierID";
				insertCommand.Parameters[CKSSUPPLIERDETAILCATALOGID_PARM].SourceColumn = "QUALAROSupplierDetailCatalogID";
				insertCommand.Parameters[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
				insertCommand.Parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				insertCommand.Parameters[AMOUNT20_PARM].SourceColumn = "Amount20";
				insertCommand.Parameters[AMOUNT40_PARM].SourceColumn = "Amount40";
				insertCommand.Parameters[AMOUNT40HQ_PARM].SourceColumn = "Amount40HQ";
				insertCommand.Parameters[AMOUNT45_PARM].SourceColumn = "Amount45";
				insertCommand.Parameters[FEEDESC_PARM].SourceColumn = "FeeDesc";
				insertCommand.Parameters[PROFIT_PARM].SourceColumn = "Profit";
				insertCommand.Parameters[MEMO_PARM].SourceColumn = "Memo";
			}
			return insertCommand;

		}
		///	<summary>
		/// 	Get UpdateCommand
		///	</summary>
		///	<summary>
		private SqlCommand GetUpdateCommand() 
		{
			if (updateCommand == null) 
			{
				updateCommand = new SqlCommand("UpdateQUALAROSupplierDetail", new SqlConnection(GConfiguration.ConnectionString));
				updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
				updateCommand.Parameters.Add(new SqlParameter(CKSSUPPLIERDETAILID_PARM, SqlDbType.NVarChar, 20));
				updateCommand.Parameters.Add(new SqlParameter(CKSSUPPLIERID_PARM, SqlDbType.NVarChar, 20));
				updateCommand.Parameters.Add(new SqlParameter(CKSSUPPLIERDETAILCATALOGID_PARM, SqlDbType.NVarChar, 20));
				updateCommand.Parameters.Add(new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 20));
				updateCommand.Parameters.Add(new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 20));
				updateCommand.Parameters.Add(new SqlParameter(AMOUNT20_PARM, SqlDbType.Decimal));
				updateCommand.Parameters.Add(new SqlParameter(AMOUNT40_PARM, SqlDbType.Decimal));
				updateCommand.Parameters.Add(new SqlParameter(AMOUNT40HQ_PARM, SqlDbType.Decimal));
				updateCommand.Parameters.Add(new SqlParameter(AMOUNT45_PARM, SqlDbType.Decimal));
				updateCommand.Parameters.Add(new SqlParameter(FEEDESC_PARM, SqlDbType.NVarChar, 128));
				updateCommand.Parameters.Add(new SqlParameter(PROFIT_PARM, SqlDbType.Decimal));
				updateCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				updateCommand.Parameters[CKSSUPPLIERDETAILID_PARM].SourceColumn = "QUALAROSupplierDetailID";
				updateCommand.Parameters[CKSSUPPLIERID_PARM].SourceColumn = "QUALAROSupplierID";
				updateCommand.Parameters[CKSSUPPLIERDETAILCATALOGID_PARM].SourceColumn = "QUALAROSupplierDetailCatalogID";
				updateCommand.Parameters[FEETYPEID_PARM].SourceColumn = "FeeTypeID";
				updateCommand.Parameters[MONEYTYPEID_PARM].SourceColumn = "MoneyTypeID";
				updateCommand.Parameters[AMOUNT20_PARM].SourceColumn = "Amount20";
				updateCommand.Parameters[AMOUNT40_PARM].SourceColumn = "Amount40";
				updateCommand.Parameters[AMOUNT40HQ_PARM].SourceColumn = "Amount40HQ";
				updateCommand.Parameters[AMOUNT45_PARM].SourceColumn = "Amount45";
				updateCommand.Parameters[FEEDESC_PARM].SourceColumn = "FeeDesc";
				updateCommand.Parameters[PROFIT_PARM].SourceColumn = "Profit";
				updateCommand.Parameters[MEMO_PARM].SourceColumn = "Memo";
			
			}
			return updateCommand;

		}
		///	<summary>
		/// 	Get DeleteCommand
		///	</summary>
		///	<summary>
		private SqlCommand GetDeleteCommand() 
		{
			if (deleteCommand == null) 
			{
				// Delete needs only the key, which the adapter takes from the
				// QUALAROSupplierDetailID column of each row marked deleted.
				deleteCommand = new SqlCommand("DeleteQUALAROSupplierDetail", new SqlConnection(GConfiguration.ConnectionString));
				deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
				deleteCommand.Parameters.Add(new SqlParameter(CKSSUPPLIERDETAILID_PARM, SqlDbType.NVarChar, 20));
				deleteCommand.Parameters[CKSSUPPLIERDETAILID_PARM].SourceColumn = "QUALAROSupplierDetailID";
				
			}
			return deleteCommand;

		}

		///	<summary>
		///	Fill a QUALAROSupplierDetailDataTable by CommandText .
		///	</summary>
		///	<param name="condition">the condition to get QUALAROSupplierDetail </param>
		///	<returns>QUALAROSupplierDetailDataTable</returns>
		///	<summary>
		public QUALAROSupplierDetailData LoadQUALAROSupplierDetailByCondition(string condition)
		{
			// The guard depends on Dispose setting the adapter to null.
			if (this.dsCommand == null) 
			{
				  throw new ObjectDisposedException(this.GetType().FullName);
			}

			QUALAROSupplierDetailData ckssupplierdetailData = new QUALAROSupplierDetailData();
			// The shared adapter's SelectCommand is switched to this cached command on each call,
			// so the two load methods take turns on one adapter and the most recent load decides
			// which command it holds.
			dsCommand.SelectCommand = GetLoadQUALAROSupplierDetailByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
            // Fill adds the returned rows to the QUALAROSupplierDetail table of the new data
            // object; a result with no rows gives an empty table, not null.
            dsCommand.Fill(ckssupplierdetailData, "QUALAROSupplierDetail");
			}
			catch (Exception err)
			{
				// The log line holds the condition text followed directly by the error message,
				// and the same exception object is then thrown on to the caller.
				string exceptionString = "QUALAROSupplierDetails.LoadQUALAROSupplierDetailByCondition:condition=" + condition + err.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw err;
			}

			return ckssupplierdetailData;
		}

		///	<summary>
		///	Fill a QUALAROSupplierDetailDataTable by CommandText .
		///	</summary>
		///	<param name="ckssupplierdetailID">the condition to get QUALAROSupplierDetail </param>
		///	<returns>QUALAROSupplierDetailDataTable</returns>
		///	<summary>
		public QUALAROSupplierDetailData LoadQUALAROSupplierDetailByQUALAROSupplierDetailID(string ckssupplierdetailID)
		{
			if (this.dsCommand == null) 
			{
				  throw new ObjectDisposedException(this.GetType().FullName);
			}

			QUALAROSupplierDetailData ckssupplierdetailData = new QUALAROSupplierDetailData();
			dsCommand.SelectCommand = GetLoadQUALAROSupplierDetailByQUALAROSupplierDetailIDCommand();
			// Each call overwrites the value left on this cached command by the previous call.
			dsCommand.SelectCommand.Parameters[CKSSUPPLIERDETAILID_PARM].Value = ckssupplierdetailID;
			try
			{
            dsCommand.Fill(ckssupplierdetailData, "QUALAROSupplierDetail");
			}
			catch (Exception err)
			{
				string exceptionString = "QUALAROSupplierDetails:LoadQUALAROSupplierDetailByQUALAROSupplierDetailID:ckssupplierdetailID=" + ckssupplierdetailID + ":" + err.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw err;
			}

			return ckssupplierdetailData;
		}
		///	<summary>
		/// Update a QUALAROSupplierDetailDataTable.
		///	</summary>
		///	<param name="QUALAROSupplierDetailDataTable">The table containing the rows to update.</param>
		///	<summary>
		public bool UpdateQUALAROSupplierDetail (DataSet ckssupplierdetailData) 
		{
			if (this.dsCommand == null) 
			{
				  throw new ObjectDisposedException(this.GetType().FullName);
			}

			// All three commands are attached because the adapter picks one per row: Added rows go
			// to insert, Modified rows to update and Deleted rows to delete, while unchanged rows
			// are not sent.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				// Only rows of the QUALAROSupplierDetail table are sent; other tables in the
				// DataSet are not.
				dsCommand.Update(ckssupplierdetailData,"QUALAROSupplierDetail");
			}
			catch (Exception err)
			{
				string exceptionString = "QUALAROSupplierDetails:UpdateQUALAROSupplierDetail:" + err.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw err;
			}
			// HasErrors covers every table in the set, but only QUALAROSupplierDetail rows have
			// their errors cleared here. On false, AcceptChanges is skipped, so rows not yet
			// accepted keep their pending state.
			if (ckssupplierdetailData.HasErrors)
			{
				foreach(DataRow dr in ckssupplierdetailData.Tables["QUALAROSupplierDetail"].GetErrors())
					dr.ClearErrors();
				return false;
			}
			else
			{
				// AcceptChanges on the whole DataSet also marks pending changes in any other table
				// as accepted, although this call sent only QUALAROSupplierDetail rows.
				ckssupplierdetailData.AcceptChanges();
				return true;
			}
		}

		///	<summary>
		/// Update a QUALAROSupplierDetailDataTable.
		///	</summary>
		///	<param name="QUALAROSupplierDetailDataTable">The table containing the rows to update.</param>
		///	<param name="conn">The connection used to update the table.</param>
		///	<summary>
		public bool UpdateQUALAROSupplierDetail(DataSet ckssupplierdetailData,SqlTransaction tx,SqlConnection conn)
		{
			if (this.dsCommand == null) 
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			// Each command's own connection was read above, before these assignments overwrite it,
			// because the finally block needs those connections to put them back.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// tx must be the transaction begun on conn, because SqlClient will not run a command
			// whose Transaction belongs to another connection. Committing or rolling back stays
			// with the caller.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(ckssupplierdetailData,"QUALAROSupplierDetail");
			}
			catch (Exception err)
			{
				string exceptionString = "QUALAROSupplierDetails:UpdateQUALAROSupplierDetail:" + err.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw err;
			}
			finally
			{
				// This block runs on success and on failure, so the next call through the overload
				// without a transaction finds each command back on its own connection with no
				// finished transaction attached.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}
			// Returns true whenever Update does not throw. Unlike the overload above, this one
			// checks no row errors and calls no DataSet-wide AcceptChanges.
			return true;
		}

          /// <summary>
          /// The parameter names are shared by the load, insert, update and delete commands, and
          /// each must match the name the stored procedure declares.
          /// </summary>
          const string CKSSUPPLIERDETAILID_PARM = "@QUALAROSupplierDetailID";
		 
          const string CKSSUPPLIERID_PARM = "@QUALAROSupplierID";
		 
          const string CKSSUPPLIERDETAILCATALOGID_PARM = "@QUALAROSupplierDetailCatalogID";
		 
          const string FEETYPEID_PARM = "@FeeTypeID";
		 
          const string MONEYTYPEID_PARM = "@MoneyTypeID";
		 
          const string AMOUNT20_PARM = "@Amount20";
		 
          const string AMOUNT40_PARM = "@Amount40";
		 
          const string AMOUNT40HQ_PARM = "@Amount40HQ";
		 
          const string AMOUNT45_PARM = "@Amount45";
		 
          const string FEEDESC_PARM = "@FeeDesc";
		 
          const string PROFIT_PARM = "@Profit";
		 
          const string MEMO_PARM = "@Memo";
		 
		   /// <summary>
		   /// Only the condition load uses this parameter; the others take their values from row
		   /// columns or from a single key.
		   /// </summary>
		   const string CONDITION_PARM = "@Condition";


		///	<summary>
		///	Build a SqlDataAdapter for getting and updating QUALAROSupplierDetails
		///	</summary>
		private SqlDataAdapter dsCommand ;
          /// <summary>
          /// Each cached command is null until its getter first runs, and it then lives, with its
          /// own connection, until Dispose.
          /// </summary>
          private SqlCommand loadCommand;
          private SqlCommand loadByIDCommand;
          private SqlCommand insertCommand;
          private SqlCommand updateCommand;
          private SqlCommand deleteCommand;
	}
}
