/*
 * Reads and writes rows of one table through stored procedures, with a single SqlDataAdapter whose
 * select, insert, update and delete commands are built once on first use and then reused. Loads
 * set the adapter's SelectCommand, fill a new CKSBLData and return it. Saves hand a DataSet's
 * pending row changes to the adapter, either on the commands' own connections or inside a caller's
 * transaction. Any database exception is written to the event log and rethrown. Dispose tears down
 * the adapter and every cached command, after which each public method throws
 * ObjectDisposedException.
 */
#region NameSpace

using System;
using System.Data;
using System.Data.SqlClient;
using RENRILIA.Special.Common;
using RENRILIA.Special.Common.Data;
using RENRILIA.Base.Common;
#endregion

namespace RENRILIA.Special.DataAccess
{

	/// <summary>
	/// Implements IDisposable because each lazily built command owns its own SqlConnection, which
	/// only Dispose releases.
	/// </summary>
	public class CKSBLs : IDisposable
	{
		#region Private Constants

		/// <summary>
		/// Stored procedure parameter names, shared by the command builders and by the load methods
		/// that set parameter values.
		/// </summary>
		private const string CKSBLID_PARM = "@CKSBLID";
		private const string BLNO_PARM = "@BLNo";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATEDATE_PARM = "@CreateDate";
		private const string MEMO_PARM = "@Memo";
		private const string BRANCHID_PARM = "@BranchID";
		private const string ISDELETE_PARM = "@IsDelete";
		private const string CONDITION_PARM = "@Condition";
		#endregion

		#region Private Data Members
		/// <summary>
		/// Set to null by Dispose; the public methods treat null as the disposed state.
		/// </summary>
		private SqlDataAdapter dsCommand = null;
		/// <summary>
		/// Each command is null until its builder first runs and keeps its connection and
		/// parameters for later calls.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		#endregion

		#region Constructors & Destructors

		public CKSBLs()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the adapter's default source table name "Table" to the "CKSBL" table.
			dsCommand.TableMappings.Add("Table", "CKSBL");
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}
		
		/// <summary>
		/// Disposes the adapter and every cached command with the connection it opened.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			// Only managed resources are released, so a call with false does nothing.
			if( !disposing )
				return;

			if( dsCommand != null )
			{
				if( dsCommand.SelectCommand != null )
				{
					if( dsCommand.SelectCommand.Connection != null )
						dsCommand.SelectCommand.Connection.Dispose();
					dsCommand.SelectCommand.Dispose();
				}
				// Every cached command holds a connection of its own.
				foreach( SqlCommand command in new SqlCommand[] { loadCommand, loadByIDCommand, insertCommand, updateCommand, deleteCommand } )
				{
					if( command != null )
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

		#region Load Command and Load Methods

		#region GetLoadCKSBLByConditionCommand method
		/// <summary>
		/// Builds the condition query once; later calls return the same command, so only the
		/// parameter value changes between loads.
		/// </summary>
		private SqlCommand GetLoadCKSBLByConditionCommand()
		{
			if( loadCommand == null )
			{
				loadCommand = new SqlCommand( "RENRILIASpecial.dbo.GetCKSBLByCondition", new SqlConnection( GConfiguration.ConnectionString ) );
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The condition is sent as a single NVarChar value of up to 2048 characters.
				loadCommand.Parameters.Add( new SqlParameter( CONDITION_PARM, SqlDbType.NVarChar, 2048) );
			}
			return loadCommand;
		}
		#endregion

		#region GetLoadCKSBLByCKSBLIDCommand method
		/// <summary>
		/// Builds, once, the command that looks up a row by its NVarChar(20) identifier.
		/// </summary>
		private SqlCommand GetLoadCKSBLByCKSBLIDCommand()
		{
			if( loadByIDCommand == null )
			{
				loadByIDCommand = new SqlCommand( "RENRILIASpecial.dbo.GetCKSBLByCKSBLID", new SqlConnection( GConfiguration.ConnectionString ) );
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add( new SqlParameter( CKSBLID_PARM, SqlDbType.NVarChar, 20) );
			}
			return loadByIDCommand;
		}
        #endregion

		#region GetInsertCommand method
		/// <summary>
		/// Builds the insert command once; SourceColumn ties each parameter to a DataRow column, so
		/// the adapter fills the values from each Added row.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if( insertCommand == null )
			{
				insertCommand = new SqlCommand( "RENRILIASpecial.dbo.InsertCKSBL", new SqlConnection( GConfiguration.ConnectionString ));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCol = insertCommand.Parameters;
				paramCol.Add( new SqlParameter( CKSBLID_PARM, SqlDbType.NVarChar, 20) );
				paramCol.Add( new SqlParameter( BLNO_PARM, SqlDbType.NVarChar, 60) );
				paramCol.Add( new SqlParameter( CREATOR_PARM, SqlDbType.NVarChar, 20) );
				paramCol.Add( new SqlParameter( CREATEDATE_PARM, SqlDbType.SmallDateTime) );
				paramCol.Add( new SqlParameter( MEMO_PARM, SqlDbType.NVarChar, 128) );
				paramCol.Add( new SqlParameter( BRANCHID_PARM, SqlDbType.NVarChar, 50) );
				paramCol.Add( new SqlParameter( ISDELETE_PARM, SqlDbType.Bit) );

				// These column names must match the CKSBL table in the DataSet, or the adapter
				// cannot read the row values.
				paramCol[CKSBLID_PARM].SourceColumn = "CKSBLID";
				paramCol[BLNO_PARM].SourceColumn = "BLNo";
				paramCol[CREATOR_PARM].SourceColumn = "Creator";
				paramCol[CREATEDATE_PARM].SourceColumn = "CreateDate";
				paramCol[MEMO_PARM].SourceColumn = "Memo";
				paramCol[BRANCHID_PARM].SourceColumn = "BranchID";
				paramCol[ISDELETE_PARM].SourceColumn = "IsDelete";
			}
			return insertCommand;
		}
		#endregion

		#region GetUpdateCommand method
		/// <summary>
		/// Same parameters and column bindings as the insert command, run for each Modified row.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if( updateCommand == null )
			{
				updateCommand = new SqlCommand( "RENRILIASpecial.dbo.UpdateCKSBL", new SqlConnection( GConfiguration.ConnectionString ) );
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCol = updateCommand.Parameters;
				paramCol.Add( new SqlParameter( CKSBLID_PARM, SqlDbType.NVarChar, 20) );
				paramCol.Add( new SqlParameter( BLNO_PARM, SqlDbType.NVarChar, 60) );
				paramCol.Add( new SqlParameter( CREATOR_PARM, SqlDbType.NVarChar, 20) );
				paramCol.Add( new SqlParameter( CREATEDATE_PARM, SqlDbType.SmallDateTime) );
				paramCol.Add( new SqlParameter( MEMO_PARM, SqlDbType.NVarChar, 128) );
				paramCol.Add( new SqlParameter( BRANCHID_PARM, SqlDbType.NVarChar, 50) );
				paramCol.Add( new SqlParameter( ISDELETE_PARM, SqlDbType.Bit) );

				paramCol[CKSBLID_PARM].SourceColumn = "CKSBLID";
				paramCol[BLNO_PARM].SourceColumn = "BLNo";
				paramCol[CREATOR_PARM].SourceColumn = "Creator";
				paramCol[CREATEDATE_PARM].SourceColumn = "CreateDate";
				paramCol[MEMO_PARM].SourceColumn = "Memo";
				paramCol[BRANCHID_PARM].SourceColumn = "BranchID";
				paramCol[ISDELETE_PARM].SourceColumn = "IsDelete";
			}
			return updateCommand;
		}
		#endregion

		#region GetDeleteCommand method
		/// <summary>
		/// Needs only the key, bound to CKSBLID, for each Deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if( deleteCommand == null )
			{
				deleteCommand = new SqlCommand( "RENRILIASpecial.dbo.DeleteCKSBL", new SqlConnection( GConfiguration.ConnectionString ) );
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection paramCol = deleteCommand.Parameters;
				paramCol.Add( new SqlParameter( CKSBLID_PARM, SqlDbType.NVarChar, 20) );

				paramCol[CKSBLID_PARM].SourceColumn = "CKSBLID";
			}
			return deleteCommand;
		}
		#endregion

		#region LoadCKSBLByCondition method
		/// <summary>
		/// The adapter opens and closes the command's connection itself during Fill, so no
		/// connection is left open here.
		/// </summary>
		public CKSBLData LoadCKSBLByCondition(string condition)
		{
			if( dsCommand == null )
			{
				throw new ObjectDisposedException( GetType().FullName );
			}

			CKSBLData cksblData = new CKSBLData();
			// SelectCommand is shared with LoadCKSBLByCKSBLID, so each load sets it again before
			// filling.
			dsCommand.SelectCommand = GetLoadCKSBLByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				// Rows go into the "CKSBL" table of the new dataset; a query that matches nothing
				// returns an empty dataset, not null.
				dsCommand.Fill( cksblData, "CKSBL");
			}
			catch( Exception ex )
			{
				string errMessage = "CKSBLs.LoadCKSBLByCondition:condition=" + condition + ex.Message.ToString();
				EventLogHelper.LogFailureAudit( errMessage );
				throw ex;
			}
			return cksblData;
		}
		#endregion
		#endregion

		#region LoadCKSBLByCKSBLID method
		/// <summary>
		/// Works like LoadCKSBLByCondition but runs the lookup-by-ID procedure, and its log message
		/// separates the ID from the error text with a colon.
		/// </summary>
		public CKSBLData LoadCKSBLByCKSBLID(string cksblID)
		{
			if( dsCommand == null )
			{
				throw new ObjectDisposedException( GetType().FullName );
			}

			CKSBLData cksblData = new CKSBLData();
			dsCommand.SelectCommand = GetLoadCKSBLByCKSBLIDCommand();
			dsCommand.SelectCommand.Parameters[CKSBLID_PARM].Value = cksblID;
			try
			{
				dsCommand.Fill( cksblData, "CKSBL");
			}
			catch( Exception ex )
			{
				string errMessage = "CKSBLs:LoadCKSBLByCKSBLID:cksblID=" + cksblID + ":" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit( errMessage );
				throw ex;
			}
			return cksblData;
		}
		#endregion

		#region UpdateCKSBL


		/// <summary>
		/// Saves pending inserts, updates and deletes of the "CKSBL" table on the commands' own
		/// connections, without a shared transaction.
		/// </summary>
		public bool UpdateCKSBL( DataSet cksblData )
		{
			if( dsCommand == null )
			{
				throw new ObjectDisposedException( GetType().FullName );
			}

			// The adapter picks one of these three commands for each row, based on its RowState.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();

			try
			{
				dsCommand.Update(cksblData, "CKSBL");
			}
			catch( Exception ex )
			{
				string errMessage = "CKSBLs:UpdateCKSBL:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit( errMessage );
				throw ex;
			}
			// If rows still carry errors after the save, their errors are cleared and false is
			// returned; otherwise the dataset's changes are accepted and true is returned.
			if( cksblData.HasErrors )
			{
				foreach( DataRow dr in cksblData.Tables["CKSBL"].GetErrors() )
					dr.ClearErrors();
				return false;
			}
			else
			{
				cksblData.AcceptChanges();
				return true;
			}
		}

		/// <summary>
		/// Runs the same save inside the caller's transaction; conn must be the connection that tx
		/// belongs to. Committing or rolling back stays with the caller.
		/// </summary>
		public bool UpdateCKSBL( DataSet cksblData, SqlTransaction tx, SqlConnection conn )
		{
			if( dsCommand == null )
			{
				throw new ObjectDisposedException( GetType().FullName );
			}
			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			// All three commands are pointed at the caller's connection and transaction, so every
			// row change in this save is part of tx.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;
			dsCommand.DeleteCommand.Transaction=tx;
			try
			{
				dsCommand.Update(cksblData, "CKSBL");
			}
			catch( Exception ex )
			{
				string errMessage = "CKSBLs:UpdateCKSBL:" + ex.Message.ToString();
				EventLogHelper.LogFailureAudit( errMessage );
				throw ex;
			}
			finally
			{
				// Runs on success and on failure, so later calls to either UpdateCKSBL never reuse
				// the caller's connection or a finished transaction.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}
				// Returns true whenever Update completes without an exception; row errors are not
				// checked here as they are in the other overload.
				return true;
		}

		#endregion

	}
}
