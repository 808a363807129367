/*
 * Loads and saves truck bill driver rows through stored procedures, using one SqlDataAdapter
 * mapped to the TruckBillDriver table. Each of the five SqlCommand objects is created on its first
 * use with a connection of its own, and it is then kept until Dispose. The two load methods swap
 * the adapter's SelectCommand to a cached command, set one parameter and fill a new
 * TruckBillDriverData. The two save methods hand the adapter the insert, update and delete
 * commands, either on their own connections or on a caller's connection and transaction. Errors
 * are logged to the event log and rethrown.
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
	///	TruckBillDriverTableAdapter 
	///	</summary>
	///
	public class TruckBillDrivers : IDisposable
	{
		///	<summary>
        ///	TruckBillDrivers Default Constructor
		///	</summary>
		public TruckBillDrivers()
		{
			// This adapter is the only state the load and save methods check. When it is null,
			// Dispose has run.
			dsCommand = new SqlDataAdapter();
          // The default result name "Table" goes to TruckBillDriver, matching the table name the
          // fill and update calls pass explicitly.
          dsCommand.TableMappings.Add("Table", "TruckBillDriver");
		}

		///	<summary>
		/// Dispose Method
		///	<summary>
		public void Dispose()
		{
			// Runs the full cleanup once, then keeps the runtime from finalizing the instance.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		///	<summary>
		/// Dispose Method
		///	<param name="disposing">if disposing by invoking Dispose() Method,set it true;otherwise set it false </param>
		///	<summary>
		protected virtual void Dispose(bool disposing)
		{
			// The false path releases nothing, so managed objects are disposed only when Dispose()
			// is called.
			if(!disposing)
				return;

			if(dsCommand != null)
			{
				// When set, SelectCommand is one of the two load commands, because only the load
				// methods assign it.
				if(dsCommand.SelectCommand != null)
				{
					if(dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				// Every cached command holds a connection of its own.
				foreach(SqlCommand command in new SqlCommand[] { loadCommand, loadByIDCommand, insertCommand, updateCommand, deleteCommand })
				{
					// Getters that never ran leave their field null, so those commands are passed
					// over.
					if(command != null)
					{
						command.Connection.Dispose();
						command.Dispose();
					}
				}
				dsCommand.Dispose();
				// After this, a repeat Dispose does nothing, and the load and save methods throw
				// ObjectDisposedException.
				dsCommand = null;
			}
		}
		

		///	<summary>
		/// 	Get LoadTruckBillDriverByConditionCommand
		///	</summary>
		///	<summary>
		private SqlCommand GetLoadTruckBillDriverByConditionCommand() 
		{
			// The command is created once with a new SqlConnection; Fill opens that connection if
			// it is closed and closes it again after the fill.
			if (loadCommand == null) 
			{
				loadCommand = new SqlCommand("GetTruckBillDriverByCondition", new SqlConnection(GConfiguration.ConnectionString));
				loadCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// The condition text may be up to 2048 characters and is the procedure's only
				// input.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}
			return loadCommand;

		}
		///	<summary>
		/// 	Get LoadTruckBillDriverByTruckBillDriverIDCommand
		///	</summary>
		///	<summary>
		private SqlCommand GetLoadTruckBillDriverByTruckBillDriverIDCommand() 
		{
			if (loadByIDCommand == null) 
			{
				loadByIDCommand = new SqlCommand("GetTruckBillDriverByTruckBillDriverID", new SqlConnection(GConfiguration.ConnectionString));
				loadByIDCommand.CommandType = System.Data.CommandType.StoredProcedure;
				// The driver key is NVarChar of 20 here and in each of the insert, update and
				// delete commands.
				loadByIDCommand.Parameters.Add(new SqlParameter(TRUCKBILLDRIVERID_PARM, SqlDbType.NVarChar, 20));
			}
			return loadByIDCommand;

		}

		///	<summary>
		/// 	Get InsertCommand
		///	</summary>
		///	<summary>
		private SqlCommand GetInsertCommand() 
		{
			// Insert and update declare the same six parameters. The four driver and truck fields
			// are NVarChar of 60, and Memo is NVarChar of 128.
			if (insertCommand == null) 
			{
				insertCommand = new SqlCommand("InsertTruckBillDriver", new SqlConnection(GConfiguration.ConnectionString));
				insertCommand.CommandType = System.Data.CommandType.StoredProcedure;
				insertCommand.Parameters.Add(new SqlParameter(TRUCKBILLDRIVERID_PARM, SqlDbType.NVarChar, 20));
				insertCommand.Parameters.Add(new SqlParameter(DRIVERNAME_PARM, SqlDbType.NVarChar, 60));
				insertCommand.Parameters.Add(new SqlParameter(DRIVERTEL_PARM, SqlDbType.NVarChar, 60));
				insertCommand.Parameters.Add(new SqlParameter(IDCARDNO_PARM, SqlDbType.NVarChar, 60));
				insertCommand.Parameters.Add(new SqlParameter(TRUCKBRANDNUMBER_PARM, SqlDbType.NVarChar, 60));
				insertCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				// During Update, the adapter reads each of these named columns from the changed
				// row into the matching parameter, so the names must match TruckBillDriverData's
				// columns.
				insertCommand.Parameters[TRUCKBILLDRIVERID_PARM].SourceColumn = "TruckBillDriverID";
				insertCommand.Parameters[DRIVERNAME_PARM].SourceColumn = "DriverName";
				insertCommand.Parameters[DRIVERTEL_PARM].SourceColumn = "DriverTel";
				insertCommand.Parameters[IDCARDNO_PARM].SourceColumn = "IDCardNo";
				insertCommand.Parameters[TRUCKBRANDNUMBER_PARM].SourceColumn = "TruckBrandNumber";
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
				updateCommand = new SqlCommand("UpdateTruckBillDriver", new SqlConnection(GConfiguration.ConnectionString));
				updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
				updateCommand.Parameters.Add(new SqlParameter(TRUCKBILLDRIVERID_PARM, SqlDbType.NVarChar, 20));
				updateCommand.Parameters.Add(new SqlParameter(DRIVERNAME_PARM, SqlDbType.NVarChar, 60));
				updateCommand.Parameters.Add(new SqlParameter(DRIVERTEL_PARM, SqlDbType.NVarChar, 60));
				updateCommand.Parameters.Add(new SqlParameter(IDCARDNO_PARM, SqlDbType.NVarChar, 60));
				updateCommand.Parameters.Add(new SqlParameter(TRUCKBRANDNUMBER_PARM, SqlDbType.NVarChar, 60));
				updateCommand.Parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));
				updateCommand.Parameters[TRUCKBILLDRIVERID_PARM].SourceColumn = "TruckBillDriverID";
				updateCommand.Parameters[DRIVERNAME_PARM].SourceColumn = "DriverName";
				updateCommand.Parameters[DRIVERTEL_PARM].SourceColumn = "DriverTel";
				updateCommand.Parameters[IDCARDNO_PARM].SourceColumn = "IDCardNo";
				updateCommand.Parameters[TRUCKBRANDNUMBER_PARM].SourceColumn = "TruckBrandNumber";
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
				// Only the key is sent, taken from the TruckBillDriverID column of each row
				// deleted in the DataTable.
				deleteCommand = new SqlCommand("DeleteTruckBillDriver", new SqlConnection(GConfiguration.ConnectionString));
				deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
				deleteCommand.Parameters.Add(new SqlParameter(TRUCKBILLDRIVERID_PARM, SqlDbType.NVarChar, 20));
				deleteCommand.Parameters[TRUCKBILLDRIVERID_PARM].SourceColumn = "TruckBillDriverID";
				
			}
			return deleteCommand;

		}

		///	<summary>
		///	Fill a TruckBillDriverDataTable by CommandText .
		///	</summary>
		///	<param name="condition">the condition to get TruckBillDriver </param>
		///	<returns>TruckBillDriverDataTable</returns>
		///	<summary>
		public TruckBillDriverData LoadTruckBillDriverByCondition(string condition)
		{
			if (this.dsCommand == null) 
			{
				  throw new ObjectDisposedException(this.GetType().FullName);
			}

			TruckBillDriverData truckbilldriverData = new TruckBillDriverData();
			// Re-pointing the shared adapter on each call lets both load methods use one adapter;
			// the last load decides which command it holds.
			dsCommand.SelectCommand = GetLoadTruckBillDriverByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
            // Rows are added to the TruckBillDriver table of the new object; no match yields an
            // empty table.
            dsCommand.Fill(truckbilldriverData, "TruckBillDriver");
			}
			catch (Exception err)
			{
				// The condition is logged with the error message appended directly, and the caught
				// exception is thrown on.
				string exceptionString = "TruckBillDrivers.LoadTruckBillDriverByCondition:condition=" + condition + err.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw err;
			}

			return truckbilldriverData;
		}

		///	<summary>
		///	Fill a TruckBillDriverDataTable by CommandText .
		///	</summary>
		///	<param name="truckbilldriverID">the condition to get TruckBillDriver </param>
		///	<returns>TruckBillDriverDataTable</returns>
		///	<summary>
		public TruckBillDriverData LoadTruckBillDriverByTruckBillDriverID(string truckbilldriverID)
		{
			if (this.dsCommand == null) 
			{
				  throw new ObjectDisposedException(this.GetType().FullName);
			}

			TruckBillDriverData truckbilldriverData = new TruckBillDriverData();
			dsCommand.SelectCommand = GetLoadTruckBillDriverByTruckBillDriverIDCommand();
			// This replaces the key left on the cached command by the previous lookup.
			dsCommand.SelectCommand.Parameters[TRUCKBILLDRIVERID_PARM].Value = truckbilldriverID;
			try
			{
            dsCommand.Fill(truckbilldriverData, "TruckBillDriver");
			}
			catch (Exception err)
			{
				string exceptionString = "TruckBillDrivers:LoadTruckBillDriverByTruckBillDriverID:truckbilldriverID=" + truckbilldriverID + ":" + err.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw err;
			}

			return truckbilldriverData;
		}
		///	<summary>
		/// Update a TruckBillDriverDataTable.
		///	</summary>
		///	<param name="TruckBillDriverDataTable">The table containing the rows to update.</param>
		///	<summary>
		public bool UpdateTruckBillDriver (DataSet truckbilldriverData) 
		{
			if (this.dsCommand == null) 
			{
				  throw new ObjectDisposedException(this.GetType().FullName);
			}

			// The adapter sends each Added row through insert, each Modified row through update
			// and each Deleted row through delete.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try
			{
				dsCommand.Update(truckbilldriverData,"TruckBillDriver");
			}
			catch (Exception err)
			{
				string exceptionString = "TruckBillDrivers:UpdateTruckBillDriver:" + err.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw err;
			}
			// A true HasErrors can come from any table in the set, but only TruckBillDriver rows
			// are cleared, and on false the DataSet is not accepted.
			if (truckbilldriverData.HasErrors)
			{
				foreach(DataRow dr in truckbilldriverData.Tables["TruckBillDriver"].GetErrors())
					dr.ClearErrors();
				return false;
			}
			else
			{
				// This accepts pending changes in every table of the DataSet, not only the
				// TruckBillDriver rows this call sent.
				truckbilldriverData.AcceptChanges();
				return true;
			}
		}

		///	<summary>
		/// Update a TruckBillDriverDataTable.
		///	</summary>
		///	<param name="TruckBillDriverDataTable">The table containing the rows to update.</param>
		///	<param name="conn">The connection used to update the table.</param>
		///	<summary>
		public bool UpdateTruckBillDriver(DataSet truckbilldriverData,SqlTransaction tx,SqlConnection conn)
		{
			if (this.dsCommand == null) 
			{
				throw new ObjectDisposedException(this.GetType().FullName);
			}

			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			// The three connections were captured just before these lines replace them, so the
			// finally block can restore them.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// Each command joins the caller's transaction, which must have been begun on conn;
			// committing or rolling it back is the caller's job.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(truckbilldriverData,"TruckBillDriver");
			}
			catch (Exception err)
			{
				string exceptionString = "TruckBillDrivers:UpdateTruckBillDriver:" + err.Message.ToString();
				EventLogHelper.LogFailureAudit(exceptionString);
				throw err;
			}
			finally
			{
				// Restoring in finally, even after a failure, keeps a later call without a
				// transaction from running on conn or under a finished tx.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}
			// Only a thrown exception signals failure here: row errors are not checked and
			// AcceptChanges is not called.
			return true;
		}

          /// <summary>
          /// Each name must equal the stored procedure's parameter name, and the same constants
          /// serve every command.
          /// </summary>
          const string TRUCKBILLDRIVERID_PARM = "@TruckBillDriverID";
		 
          const string DRIVERNAME_PARM = "@DriverName";
		 
          const string DRIVERTEL_PARM = "@DriverTel";
		 
          const string IDCARDNO_PARM = "@IDCardNo";
		 
          const string TRUCKBRANDNUMBER_PARM = "@TruckBrandNumber";
		 
          const string MEMO_PARM = "@Memo";
		 
		   const string CONDITION_PARM = "@Condition";


		///	<summary>
		///	Build a SqlDataAdapter for getting and updating TruckBillDrivers
		///	</summary>
		private SqlDataAdapter dsCommand ;
          /// <summary>
          /// These stay null until first requested, then hold a prepared command and its own
          /// connection until Dispose.
          /// </summary>
          private SqlCommand loadCommand;
          private SqlCommand loadByIDCommand;
          private SqlCommand insertCommand;
          private SqlCommand updateCommand;
          private SqlCommand deleteCommand;
	}
}
