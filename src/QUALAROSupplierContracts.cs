/*
 * Loads and saves rows of the QUALAROSupplierContract table, including a file name and binary
 * contract content, through one SqlDataAdapter and stored procedures. The procedures are called by
 * bare name, so they resolve in the database that the connection string opens. Commands are built
 * lazily, each with its own SqlConnection from GConfiguration.ConnectionString, and reused until
 * Dispose. A load points SelectCommand at a cached command and fills a new
 * QUALAROSupplierContractData. A save attaches the insert, update and delete commands and lets the
 * adapter choose one for each changed row. The second save overload borrows a caller's open
 * connection and transaction only for that call.
 */
namespace RENRILIA.Special.DataAccess
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using RENRILIA.Special.Common;
	using RENRILIA.Special.Common.Data;
	using RENRILIA.Base.Common;

	public class QUALAROSupplierContracts : IDisposable
	{
		/// <summary>
		/// These names are bound by name to the stored procedures' parameters, so renaming one here
		/// means renaming it in the procedure too.
		/// </summary>
		private const string CKSSUPPLIERCONTRACTID_PARM= "@QUALAROSupplierContractID";
		private const string CKSSUPPLIERID_PARM= "@QUALAROSupplierID";
		private const string FILENAME_PARM= "@FileName";
		private const string CONTRACTCONTENT_PARM= "@ContractContent";
		private const string MEMO_PARM= "@Memo";
		private const string CONDITION_PARM= "@Condition";

		/// <summary>
		/// Each public call reassigns this adapter's command properties, so one instance serves one
		/// caller at a time.
		/// </summary>
		private SqlDataAdapter dsCommand;
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public QUALAROSupplierContracts()
		{
			dsCommand = new SqlDataAdapter();

			// The adapter names the first result set "Table". This mapping makes Fill and Update
			// land on and read from the QUALAROSupplierContract table of the typed data set.
			dsCommand.TableMappings.Add("Table", "QUALAROSupplierContract"	);
		}

		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) 
		{
			// Setting dsCommand to null is the disposed marker that every public method checks.
			if (disposing && (dsCommand != null) )
			{
				// SelectCommand is the load command used last, or null when no load has run.
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}

				// Every cached command holds a connection of its own.
				foreach (SqlCommand command in new SqlCommand[] { loadCommand, loadByIDCommand, insertCommand, updateCommand, deleteCommand })
				{
					if (command != null)
					{
						command.Connection.Dispose();
						command.Dispose();
					}
				}
				dsCommand.Dispose();
				dsCommand = null;
			}
		}

		private SqlCommand GetLoadQUALAROSupplierContractByConditionCommand() 
		{
			// The command is created on first use and kept. The condition parameter is NVarChar
			// 2048, so SqlClient cuts longer text to its first 2048 characters.
			if ( loadCommand == null ) 
			{
				// Create Load command
				loadCommand = new SqlCommand( "GetQUALAROSupplierContractByCondition", new SqlConnection( GConfiguration.ConnectionString ) );
				loadCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				loadCommand.Parameters.Add( new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048) );

			}

			return loadCommand;
		}

		private SqlCommand GetLoadQUALAROSupplierContractByQUALAROSupplierContractIDCommand() 
		{
			// This is built once. Its ID parameter, NVarChar 20, matches the key parameter in the
			// insert, update and delete commands.
			if ( loadByIDCommand == null ) 
			{
				// Create Load command
				loadByIDCommand = new SqlCommand( "GetQUALAROSupplierContractByQUALAROSupplierContractID", new SqlConnection( GConfiguration.ConnectionString ) );
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				loadByIDCommand.Parameters.Add( new SqlParameter(CKSSUPPLIERCONTRACTID_PARM, SqlDbType.NVarChar, 20) );

			}

			return loadByIDCommand;
		}


		private SqlCommand GetInsertCommand() 
		{
			if ( insertCommand == null ) 
			{
				// Create Insert command
				insertCommand = new SqlCommand( "InsertQUALAROSupplierContract", new SqlConnection( GConfiguration.ConnectionString ) );
				insertCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				SqlParameterCollection p = insertCommand.Parameters;
				
				p.Add( new SqlParameter(CKSSUPPLIERCONTRACTID_PARM, SqlDbType.NVarChar, 20) );
				p.Add( new SqlParameter(CKSSUPPLIERID_PARM, SqlDbType.NVarChar, 20) );
				// FileName is limited to 60 characters, and SqlClient truncates longer names when
				// sending them.
				p.Add( new SqlParameter(FILENAME_PARM, SqlDbType.NVarChar, 60) );
				// The ContractContent column is sent as Image bytes. No size is set, so SqlClient
				// sizes the parameter from each value.
				p.Add( new SqlParameter(CONTRACTCONTENT_PARM, SqlDbType.Image) );
				p.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128) );
				
				// For every Added row, the adapter reads the column named here into the matching
				// parameter.
				p[CKSSUPPLIERCONTRACTID_PARM].SourceColumn  = "QUALAROSupplierContractID";
				p[CKSSUPPLIERID_PARM].SourceColumn  = "QUALAROSupplierID";
				p[FILENAME_PARM].SourceColumn  = "FileName";
				p[CONTRACTCONTENT_PARM].SourceColumn  = "ContractContent";
				p[MEMO_PARM].SourceColumn  = "Memo";
				
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand() 
		{
			if ( updateCommand == null ) 
			{
				// Create Update command
				updateCommand = new SqlCommand( "UpdateQUALAROSupplierContract", new SqlConnection( GConfiguration.ConnectionString ) );
				updateCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				SqlParameterCollection p = updateCommand.Parameters;
				
				// This list is identical to the insert list, so an update rewrites every column,
				// ContractContent included, from the row's current values.
				p.Add( new SqlParameter(CKSSUPPLIERCONTRACTID_PARM, SqlDbType.NVarChar, 20) );
				p.Add( new SqlParameter(CKSSUPPLIERID_PARM, SqlDbType.NVarChar, 20) );
				p.Add( new SqlParameter(FILENAME_PARM, SqlDbType.NVarChar, 60) );
				p.Add( new SqlParameter(CONTRACTCONTENT_PARM, SqlDbType.Image) );
				p.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128) );
				
				p[CKSSUPPLIERCONTRACTID_PARM].SourceColumn  = "QUALAROSupplierContractID";
				p[CKSSUPPLIERID_PARM].SourceColumn  = "QUALAROSupplierID";
				p[FILENAME_PARM].SourceColumn  = "FileName";
				p[CONTRACTCONTENT_PARM].SourceColumn  = "ContractContent";
				p[MEMO_PARM].SourceColumn  = "Memo";
				
			}

			return updateCommand;
		}


		private SqlCommand GetDeleteCommand() 
		{
			if ( deleteCommand == null ) 
			{
				// Create Delete command
				deleteCommand = new SqlCommand( "DeleteQUALAROSupplierContract", new SqlConnection( GConfiguration.ConnectionString ) );
				deleteCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				SqlParameterCollection p = deleteCommand.Parameters;
				
				// The key alone identifies the row to delete.
				p.Add( new SqlParameter(CKSSUPPLIERCONTRACTID_PARM, SqlDbType.NVarChar, 20) );
				
				p[CKSSUPPLIERCONTRACTID_PARM].SourceColumn  = "QUALAROSupplierContractID";
				
			}

			return deleteCommand;
		}

		public QUALAROSupplierContractData LoadQUALAROSupplierContractByCondition(string condition) 
		{
			if (dsCommand == null) 
			{
				throw new ObjectDisposedException( GetType().FullName );
			}
				// A new typed data set is made for each call, so when no rows match, its table is
				// empty.
				QUALAROSupplierContractData ckssuppliercontractData = new QUALAROSupplierContractData();

			dsCommand.SelectCommand					= GetLoadQUALAROSupplierContractByConditionCommand();
			dsCommand.SelectCommand.Parameters[ CONDITION_PARM ].Value = condition;

			try 
			{
				// Fill opens the connection when it is closed and closes it afterwards.
				dsCommand.Fill( ckssuppliercontractData, "QUALAROSupplierContract" );
			}
			catch (Exception e)
			{
				// The condition text is logged before the same exception is rethrown to the
				// caller.
				string strTemp = "QUALAROSupplierContracts.LoadQUALAROSupplierContractByCondition:condition=" +condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strTemp);
				throw(e);
			}

			return ckssuppliercontractData;
		}

		public QUALAROSupplierContractData LoadQUALAROSupplierContractByQUALAROSupplierContractID(string ckssuppliercontractID) 
		{
			if (dsCommand == null) 
			{
				throw new ObjectDisposedException( GetType().FullName );
			}
			QUALAROSupplierContractData ckssuppliercontractData = new QUALAROSupplierContractData();

			dsCommand.SelectCommand					= GetLoadQUALAROSupplierContractByQUALAROSupplierContractIDCommand();
			// A null ID leaves the parameter Value null, which SqlClient treats as not supplied.
			dsCommand.SelectCommand.Parameters[ CKSSUPPLIERCONTRACTID_PARM ].Value = ckssuppliercontractID;

			try 
			{
				dsCommand.Fill( ckssuppliercontractData, "QUALAROSupplierContract" );
			}
			catch (Exception e)
			{
				string strTemp = "QUALAROSupplierContracts:LoadQUALAROSupplierContractByQUALAROSupplierContractID:ckssuppliercontractID=" + ckssuppliercontractID + ":" +e.Message.ToString();
				EventLogHelper.LogFailureAudit(strTemp);
				throw(e);
			}

			return ckssuppliercontractData;
		}

		public bool UpdateQUALAROSupplierContract(DataSet ckssuppliercontractData) 
		{	
			if (dsCommand == null) 
			{
				throw new ObjectDisposedException( GetType().FullName );
			}

			// Update uses the insert command for Added rows, the update command for Modified rows
			// and the delete command for Deleted rows.
			dsCommand.InsertCommand		= GetInsertCommand();
			dsCommand.UpdateCommand		= GetUpdateCommand();
			dsCommand.DeleteCommand		= GetDeleteCommand();

			try 
			{
				// No transaction spans the rows, so if one row fails, the rows saved before it
				// stay saved.
				dsCommand.Update( ckssuppliercontractData, "QUALAROSupplierContract" );
			}
			catch (Exception e)
			{
				string strTemp = "QUALAROSupplierContracts:UpdateQUALAROSupplierContract:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strTemp);
				throw(e);
			}
			
			// When a row carries an error, the erroring rows are cleared and false is
			// returned with no AcceptChanges. The pending changes stay in place for a retry.
			if (ckssuppliercontractData.HasErrors) 
			{
				// Errors are cleared only in this table, although HasErrors counts every table in
				// the data set.
				foreach (DataRow dr in ckssuppliercontractData.Tables["QUALAROSupplierContract"].GetErrors())
					dr.ClearErrors();
				return false;
			}
			// AcceptChanges makes every row Unchanged and removes Deleted rows, so the next save
			// of the same data set sends nothing.
			ckssuppliercontractData.AcceptChanges();

			return true;
		}

		/// <summary>
		/// The caller owns conn and tx. conn must be open and tx must have been started on it.
		/// </summary>
		public bool UpdateQUALAROSupplierContract(DataSet ckssuppliercontractData, SqlTransaction tx, SqlConnection conn) 
		{	
			if (dsCommand == null) 
			{
				throw new ObjectDisposedException( GetType().FullName );
			}

			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			dsCommand.InsertCommand		= GetInsertCommand();
			// Connection and Transaction are replaced together because SqlClient requires a
			// command's transaction to belong to its connection.
			dsCommand.InsertCommand.Connection=conn;
			dsCommand.UpdateCommand		= GetUpdateCommand();
			dsCommand.UpdateCommand.Connection=conn;
			dsCommand.DeleteCommand		= GetDeleteCommand();
			dsCommand.DeleteCommand.Connection=conn;
			
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try 
			{
				// Update leaves conn open because it did not open it.
				dsCommand.Update( ckssuppliercontractData, "QUALAROSupplierContract" );
			}
			catch (Exception e)
			{
				string strTemp = "QUALAROSupplierContracts:UpdateQUALAROSupplierContract:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strTemp);
				throw(e);
			}
			finally
			{
				// These are restored in finally, even on failure, so later calls use the private
				// connections with no transaction.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}

			// There is no HasErrors check or AcceptChanges here, so true means only that Update
			// did not throw, and the rows keep their pending state.
			return true;
		}

	}
}
