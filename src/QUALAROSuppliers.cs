/*
 * Reads and saves supplier rows through SQL Server stored procedures, all through one
 * SqlDataAdapter kept until Dispose. Public methods check that the adapter is still there, then
 * attach lazily built, cached commands. The loads set SelectCommand and Fill a new
 * QUALAROSupplierData, and the saves set the insert, update and delete commands so Update picks
 * one per changed row. Every cached command owns a connection from
 * GConfiguration.ConnectionString, except during the transactional save, which lends it the
 * caller's connection and transaction. Errors are logged through EventLogHelper and rethrown.
 */
namespace RENRILIA.Special.DataAccess
{
	using System;
	using RENRILIA.Base.Common;
	using RENRILIA.Special.Common;
	using RENRILIA.Special.Common.Data;
	using System.Data;
	using System.Data.SqlClient;

	/// <summary>
	/// The adapter and cached commands are shared by all calls on an instance, so calls must not
	/// overlap; Dispose releases the connections each command owns.
	/// </summary>
	public class QUALAROSuppliers : IDisposable
	{
		private const string CKSSUPPLIERID_PARM = "@QUALAROSupplierID";
		private const string COAGENTID_PARM = "@CoagentID";
		private const string EFFDATE_PARM = "@EffDate";
		private const string EXPDATE_PARM = "@ExpDate";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATEDATE_PARM = "@CreateDate";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATEDATE_PARM = "@UpdateDate";
		private const string MEMO_PARM = "@Memo";

		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Null only after Dispose, which is what the ObjectDisposedException checks test.
		/// </summary>
		private SqlDataAdapter dsCommand;
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		public QUALAROSuppliers()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the default source name "Table" to QUALAROSupplier; Fill and Update pass that
			// name as well, so the DataTable is called QUALAROSupplier.
			dsCommand.TableMappings.Add("Table", "QUALAROSupplier");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the select command, each cached command with its connection, and the adapter,
		/// then nulls dsCommand so later calls throw. The select command is one of the cached load
		/// commands, so it gets disposed twice.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}

			if (null != dsCommand)
			{
				if (null != dsCommand.SelectCommand)
				{
					if (null != dsCommand.SelectCommand.Connection)
					{
						dsCommand.SelectCommand.Connection.Dispose();
					}
					dsCommand.SelectCommand.Dispose();
				}
				// Every cached command holds a connection of its own.
				foreach(SqlCommand command in new SqlCommand[] { loadCommand, loadByIDCommand, insertCommand, updateCommand, deleteCommand })
				{
					// Null entries are commands never built, such as the write commands on an
					// instance used only to load.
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

		private SqlCommand GetLoadQUALAROSupplierByConditionCommand()
		{
			if (null == loadCommand)
			{
				// The procedure name carries no database or schema, so SQL Server resolves it in
				// whatever database the connection opens on; changing the connection string's
				// database changes which procedure runs.
				loadCommand = new SqlCommand("GetQUALAROSupplierByCondition", new SqlConnection(GConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// Text longer than 2048 characters is cut to that size before it is sent.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}
        
		private SqlCommand GetLoadQUALAROSupplierByQUALAROSupplierIDCommand()
		{
			if (null == loadByIDCommand)
			{
				loadByIDCommand = new SqlCommand("GetQUALAROSupplierByQUALAROSupplierID", new SqlConnection(GConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add(new SqlParameter(CKSSUPPLIERID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadByIDCommand;
		}
		/// <summary>
		/// SourceColumn binds each parameter to a DataTable column, read afresh for every Added row
		/// during Update. A column added to the table needs a parameter here and in
		/// GetUpdateCommand.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (null == insertCommand)
			{
				insertCommand = new SqlCommand("InsertQUALAROSupplier", new SqlConnection(GConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters = insertCommand.Parameters;

				parameters.Add(new SqlParameter(CKSSUPPLIERID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 20));
				// SmallDateTime keeps whole minutes, so EffDate, ExpDate, CreateDate and
				// UpdateDate lose their seconds on save.
				parameters.Add(new SqlParameter(EFFDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(EXPDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CREATEDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(UPDATEDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parameters[CKSSUPPLIERID_PARM].SourceColumn = "QUALAROSupplierID";
				parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameters[EFFDATE_PARM].SourceColumn = "EffDate";
				parameters[EXPDATE_PARM].SourceColumn = "ExpDate";
				parameters[CREATOR_PARM].SourceColumn = "Creator";
				parameters[CREATEDATE_PARM].SourceColumn = "CreateDate";
				parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameters[UPDATEDATE_PARM].SourceColumn = "UpdateDate";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (null == updateCommand)
			{
				updateCommand = new SqlCommand("UpdateQUALAROSupplier", new SqlConnection(GConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters = updateCommand.Parameters;

				parameters.Add(new SqlParameter(CKSSUPPLIERID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(EFFDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(EXPDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CREATEDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(UPDATEDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parameters[CKSSUPPLIERID_PARM].SourceColumn = "QUALAROSupplierID";
				parameters[COAGENTID_PARM].SourceColumn = "CoagentID";
				parameters[EFFDATE_PARM].SourceColumn = "EffDate";
				parameters[EXPDATE_PARM].SourceColumn = "ExpDate";
				parameters[CREATOR_PARM].SourceColumn = "Creator";
				parameters[CREATEDATE_PARM].SourceColumn = "CreateDate";
				parameters[UPDATEID_PARM].SourceColumn = "UpdateID";
				parameters[UPDATEDATE_PARM].SourceColumn = "UpdateDate";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// Sends only the supplier key of each Deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (null == deleteCommand)
			{
				deleteCommand = new SqlCommand("DeleteQUALAROSupplier", new SqlConnection(GConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters = deleteCommand.Parameters;

				parameters.Add(new SqlParameter(CKSSUPPLIERID_PARM, SqlDbType.NVarChar, 20));

				parameters[CKSSUPPLIERID_PARM].SourceColumn = "QUALAROSupplierID";
			}

			return deleteCommand;
		}

		/// <summary>
		/// An empty result yields an empty QUALAROSupplier table, not null. A null condition leaves
		/// the parameter unsupplied, while DBNull.Value sends SQL NULL.
		/// </summary>
		public QUALAROSupplierData LoadQUALAROSupplierByCondition(string condition)
		{
			if (null == dsCommand)
			{
				throw new ObjectDisposedException(GetType().FullName); 
			}
			QUALAROSupplierData qualaroData = new QUALAROSupplierData();
			// Overwrites whatever select command the previous load left on the shared adapter.
			dsCommand.SelectCommand = GetLoadQUALAROSupplierByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try 
			{
				dsCommand.Fill(qualaroData, "QUALAROSupplier");
			}
			catch(Exception ex)
			{
				string strLogInfo="QUALAROSuppliers.LoadQUALAROSupplierByCondition:condition="+condition+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw ex;
			}
			return qualaroData;
		}

		public QUALAROSupplierData LoadQUALAROSupplierByQUALAROSupplierID(string ckssupplierID)
		{
			if (null == dsCommand)
			{
				throw new ObjectDisposedException(GetType().FullName); 
			}
			QUALAROSupplierData qualaroData = new QUALAROSupplierData();
			dsCommand.SelectCommand = GetLoadQUALAROSupplierByQUALAROSupplierIDCommand();
			dsCommand.SelectCommand.Parameters[CKSSUPPLIERID_PARM].Value = ckssupplierID;
			try 
			{
				dsCommand.Fill(qualaroData, "QUALAROSupplier");
			}
			catch(Exception ex)
			{
				string strLogInfo="QUALAROSuppliers:LoadQUALAROSupplierByQUALAROSupplierID:ckssupplierID="+ckssupplierID+":"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw ex;
			}
			return qualaroData;
		}
		/// <summary>
		/// Added rows go to the insert procedure, Modified rows to update and Deleted rows to
		/// delete, one call per row, each on that command's own connection with no transaction. If
		/// a row fails, Update throws after the earlier rows are already saved and accepted.
		/// </summary>
		public bool UpdateQUALAROSupplier(DataSet ckssupplierData)
		{
			if (null == dsCommand)
			{
				throw new ObjectDisposedException(GetType().FullName); 
			}
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.DeleteCommand = GetDeleteCommand();
			try 
			{
				dsCommand.Update(ckssupplierData, "QUALAROSupplier");
			}
			catch(Exception ex)
			{
				string strLogInfo="QUALAROSuppliers:UpdateQUALAROSupplier:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw ex;
			}
			// Only this table's row errors are cleared even though HasErrors checks every table;
			// the changes stay pending and false comes back.
			if(ckssupplierData.HasErrors) 
			{
				foreach(DataRow dr in ckssupplierData.Tables["QUALAROSupplier"].GetErrors())
					dr.ClearErrors();
				return false;
			}
			else 
			{
				// Accepts pending changes in every table of the DataSet.
				ckssupplierData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Saves within the caller's transaction: conn must be open with tx begun on it, and the
		/// caller commits or rolls back. True comes back whenever Update does not throw, and there
		/// is no HasErrors check or AcceptChanges here. The adapter still accepts each saved row,
		/// so a rollback leaves those rows looking unchanged.
		/// </summary>
		public bool UpdateQUALAROSupplier(DataSet ckssupplierData,SqlTransaction tx,SqlConnection conn)
		{
			if (null == dsCommand)
			{
				throw new ObjectDisposedException(GetType().FullName); 
			}
			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			// Update leaves an already open connection open, so conn stays usable for the caller's
			// commit.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection=conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection=conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection=conn;
			// Each command must carry tx, since SqlClient rejects a command on a connection with a
			// pending transaction that the command does not hold.
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;
			dsCommand.DeleteCommand.Transaction=tx;
			try 
			{
				dsCommand.Update(ckssupplierData, "QUALAROSupplier");
			}
			catch(Exception ex)
			{
				string strLogInfo="QUALAROSuppliers:UpdateQUALAROSupplier:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw ex;
			}
			finally
			{
				// Being in finally, this runs even when Update throws, so a later plain save never
				// reuses conn or a finished tx.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}
			return true;
		}
	}
}
