/*
 * Reads and saves quote discount rows through SQL Server stored procedures, all driven by one
 * SqlDataAdapter that lives until Dispose. Each public method first checks that the adapter still
 * exists, then plugs lazily built, cached commands into it. The loads set SelectCommand and Fill a
 * new QUALAROQuoteDiscountData, while the saves set the insert, update and delete commands and let
 * Update choose one per changed row. Each cached command owns a connection built from
 * GConfiguration.ConnectionString, except while the transactional save lends it the caller's
 * connection. Failures are logged through EventLogHelper and rethrown.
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
	/// One instance keeps shared adapter state: each load swaps SelectCommand and each save swaps
	/// the write commands, so calls on one instance must not overlap. Dispose it to release the
	/// connections its cached commands own.
	/// </summary>
	public class QUALAROQuoteDiscounts : IDisposable
	{
		private const string CKSQUOTEDISCOUNTID_PARM = "@QUALAROQuoteDiscountID";
		private const string CKSQUOTEID_PARM = "@QUALAROQuoteID";
		private const string APPLYID_PARM = "@ApplyID";
		private const string APPLYDATE_PARM = "@ApplyDate";
		private const string APPLYAUDITID_PARM = "@ApplyAuditID";
		private const string APPLYAUDITDATE_PARM = "@ApplyAuditDate";
		private const string APPLYAMOUNT20_PARM = "@ApplyAmount20";
		private const string APPLYAMOUNT40_PARM = "@ApplyAmount40";
		private const string APPLYAMOUNT40HQ_PARM = "@ApplyAmount40HQ";
		private const string APPLYAMOUNT45_PARM = "@ApplyAmount45";
		private const string CKSQUOTEDISCOUNTRESULTID_PARM = "@QUALAROQuoteDiscountResultID";
		private const string MEMO_PARM = "@Memo";

		private const string CONDITION_PARM = "@Condition";

		/// <summary>
		/// Set to null by Dispose; every public method tests for that and throws
		/// ObjectDisposedException.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Built on first use and kept, so parameters are defined once per instance; the load that
		/// ran last also sits in the adapter's SelectCommand.
		/// </summary>
		private SqlCommand loadCommand = null;
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		public QUALAROQuoteDiscounts()
		{
			dsCommand = new SqlDataAdapter();
			// Maps the default source name "Table" to QUALAROQuoteDiscount; Fill and Update also
			// pass that name, so rows are read into and saved from a table of that name.
			dsCommand.TableMappings.Add("Table", "QUALAROQuoteDiscount");
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With disposing true it releases the select command, every cached command with its
		/// connection, and the adapter, then nulls dsCommand. The select command is also one of the
		/// cached ones, so it is disposed twice, and a second Dispose finds dsCommand null and does
		/// nothing.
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

		private SqlCommand GetLoadQUALAROQuoteDiscountByConditionCommand()
		{
			if (null == loadCommand)
			{
				// Database and schema are named in full, so the procedure resolves whatever
				// default database the connection string picks. The connection stays closed here;
				// Fill opens it for the query and closes it afterwards.
				loadCommand = new SqlCommand("RENRILIASpecial.dbo.GetQUALAROQuoteDiscountByCondition", new SqlConnection(GConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The size caps what is sent: a 3000-character condition reaches the procedure cut
				// to its first 2048 characters.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}
        
		private SqlCommand GetLoadQUALAROQuoteDiscountByQUALAROQuoteDiscountIDCommand()
		{
			if (null == loadByIDCommand)
			{
				loadByIDCommand = new SqlCommand("RENRILIASpecial.dbo.GetQUALAROQuoteDiscountByQUALAROQuoteDiscountID", new SqlConnection(GConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add(new SqlParameter(CKSQUOTEDISCOUNTID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadByIDCommand;
		}
		/// <summary>
		/// Each SourceColumn names the DataTable column the adapter copies into that parameter for
		/// every Added row, so these names must match the columns of the table passed to Update.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (null == insertCommand)
			{
				insertCommand = new SqlCommand("RENRILIASpecial.dbo.InsertQUALAROQuoteDiscount", new SqlConnection(GConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters = insertCommand.Parameters;

				parameters.Add(new SqlParameter(CKSQUOTEDISCOUNTID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CKSQUOTEID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(APPLYID_PARM, SqlDbType.NVarChar, 20));
				// SmallDateTime keeps minutes only, so seconds in ApplyDate and ApplyAuditDate are
				// rounded to the nearest minute on save.
				parameters.Add(new SqlParameter(APPLYDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(APPLYAUDITID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(APPLYAUDITDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(APPLYAMOUNT20_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(APPLYAMOUNT40_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(APPLYAMOUNT40HQ_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(APPLYAMOUNT45_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(CKSQUOTEDISCOUNTRESULTID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parameters[CKSQUOTEDISCOUNTID_PARM].SourceColumn = "QUALAROQuoteDiscountID";
				parameters[CKSQUOTEID_PARM].SourceColumn = "QUALAROQuoteID";
				parameters[APPLYID_PARM].SourceColumn = "ApplyID";
				parameters[APPLYDATE_PARM].SourceColumn = "ApplyDate";
				parameters[APPLYAUDITID_PARM].SourceColumn = "ApplyAuditID";
				parameters[APPLYAUDITDATE_PARM].SourceColumn = "ApplyAuditDate";
				parameters[APPLYAMOUNT20_PARM].SourceColumn = "ApplyAmount20";
				parameters[APPLYAMOUNT40_PARM].SourceColumn = "ApplyAmount40";
				parameters[APPLYAMOUNT40HQ_PARM].SourceColumn = "ApplyAmount40HQ";
				parameters[APPLYAMOUNT45_PARM].SourceColumn = "ApplyAmount45";
				parameters[CKSQUOTEDISCOUNTRESULTID_PARM].SourceColumn = "QUALAROQuoteDiscountResultID";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand()
		{
			if (null == updateCommand)
			{
				updateCommand = new SqlCommand("RENRILIASpecial.dbo.UpdateQUALAROQuoteDiscount", new SqlConnection(GConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters = updateCommand.Parameters;

				parameters.Add(new SqlParameter(CKSQUOTEDISCOUNTID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(CKSQUOTEID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(APPLYID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(APPLYDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(APPLYAUDITID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(APPLYAUDITDATE_PARM, SqlDbType.SmallDateTime));
				parameters.Add(new SqlParameter(APPLYAMOUNT20_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(APPLYAMOUNT40_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(APPLYAMOUNT40HQ_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(APPLYAMOUNT45_PARM, SqlDbType.Decimal));
				parameters.Add(new SqlParameter(CKSQUOTEDISCOUNTRESULTID_PARM, SqlDbType.NVarChar, 20));
				parameters.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				parameters[CKSQUOTEDISCOUNTID_PARM].SourceColumn = "QUALAROQuoteDiscountID";
				parameters[CKSQUOTEID_PARM].SourceColumn = "QUALAROQuoteID";
				parameters[APPLYID_PARM].SourceColumn = "ApplyID";
				parameters[APPLYDATE_PARM].SourceColumn = "ApplyDate";
				parameters[APPLYAUDITID_PARM].SourceColumn = "ApplyAuditID";
				parameters[APPLYAUDITDATE_PARM].SourceColumn = "ApplyAuditDate";
				parameters[APPLYAMOUNT20_PARM].SourceColumn = "ApplyAmount20";
				parameters[APPLYAMOUNT40_PARM].SourceColumn = "ApplyAmount40";
				parameters[APPLYAMOUNT40HQ_PARM].SourceColumn = "ApplyAmount40HQ";
				parameters[APPLYAMOUNT45_PARM].SourceColumn = "ApplyAmount45";
				parameters[CKSQUOTEDISCOUNTRESULTID_PARM].SourceColumn = "QUALAROQuoteDiscountResultID";
				parameters[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		private SqlCommand GetDeleteCommand()
		{
			if (null == deleteCommand)
			{
				deleteCommand = new SqlCommand("RENRILIASpecial.dbo.DeleteQUALAROQuoteDiscount", new SqlConnection(GConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parameters = deleteCommand.Parameters;

				parameters.Add(new SqlParameter(CKSQUOTEDISCOUNTID_PARM, SqlDbType.NVarChar, 20));

				parameters[CKSQUOTEDISCOUNTID_PARM].SourceColumn = "QUALAROQuoteDiscountID";
			}

			return deleteCommand;
		}

		/// <summary>
		/// Fill adds the procedure's rows to table QUALAROQuoteDiscount of a new data object, so no
		/// match gives an empty table rather than null. A null condition leaves the parameter
		/// unsupplied; DBNull.Value sends SQL NULL.
		/// </summary>
		public QUALAROQuoteDiscountData LoadQUALAROQuoteDiscountByCondition(string condition)
		{
			if (null == dsCommand)
			{
				throw new ObjectDisposedException(GetType().FullName); 
			}
			QUALAROQuoteDiscountData qualaroData = new QUALAROQuoteDiscountData();
			dsCommand.SelectCommand = GetLoadQUALAROQuoteDiscountByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try 
			{
				dsCommand.Fill(qualaroData, "QUALAROQuoteDiscount");
			}
			catch(Exception ex)
			{
				// The log line joins condition and message with no separator, and the exception
				// then goes on to the caller.
				string strLogInfo="QUALAROQuoteDiscounts.LoadQUALAROQuoteDiscountByCondition:condition="+condition+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw ex;
			}
			return qualaroData;
		}

		/// <summary>
		/// Same flow as the condition load with the single ID bound; the returned table holds
		/// whatever rows the procedure gives back, possibly none.
		/// </summary>
		public QUALAROQuoteDiscountData LoadQUALAROQuoteDiscountByQUALAROQuoteDiscountID(string cksquotediscountID)
		{
			if (null == dsCommand)
			{
				throw new ObjectDisposedException(GetType().FullName); 
			}
			QUALAROQuoteDiscountData qualaroData = new QUALAROQuoteDiscountData();
			dsCommand.SelectCommand = GetLoadQUALAROQuoteDiscountByQUALAROQuoteDiscountIDCommand();
			dsCommand.SelectCommand.Parameters[CKSQUOTEDISCOUNTID_PARM].Value = cksquotediscountID;
			try 
			{
				dsCommand.Fill(qualaroData, "QUALAROQuoteDiscount");
			}
			catch(Exception ex)
			{
				string strLogInfo="QUALAROQuoteDiscounts:LoadQUALAROQuoteDiscountByQUALAROQuoteDiscountID:cksquotediscountID="+cksquotediscountID+":"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw ex;
			}
			return qualaroData;
		}
		/// <summary>
		/// Update runs the insert procedure for each Added row, update for each Modified row and
		/// delete for each Deleted row of QUALAROQuoteDiscount, so one row of each kind makes three
		/// calls. The commands use their own connections and no transaction, so when a row fails
		/// and Update throws, rows sent before it stay saved.
		/// </summary>
		public bool UpdateQUALAROQuoteDiscount(DataSet cksquotediscountData)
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
				dsCommand.Update(cksquotediscountData, "QUALAROQuoteDiscount");
			}
			catch(Exception ex)
			{
				string strLogInfo="QUALAROQuoteDiscounts:UpdateQUALAROQuoteDiscount:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw ex;
			}
			// HasErrors looks at every table, but only this table's row errors are cleared; false
			// is returned and AcceptChanges is skipped.
			if(cksquotediscountData.HasErrors) 
			{
				foreach(DataRow dr in cksquotediscountData.Tables["QUALAROQuoteDiscount"].GetErrors())
					dr.ClearErrors();
				return false;
			}
			else 
			{
				// Accepts pending changes in every table of the set, not only
				// QUALAROQuoteDiscount.
				cksquotediscountData.AcceptChanges();
				return true;
			}
		}
		/// <summary>
		/// Runs the save inside the caller's transaction: conn must be open with tx begun on it,
		/// and commit or rollback is left to the caller. It returns true whenever Update does not
		/// throw, and it neither checks HasErrors nor calls AcceptChanges. The adapter still
		/// accepts each saved row, so after a rollback those rows no longer show as changed.
		/// </summary>
		public bool UpdateQUALAROQuoteDiscount(DataSet cksquotediscountData,SqlTransaction tx,SqlConnection conn)
		{
			if (null == dsCommand)
			{
				throw new ObjectDisposedException(GetType().FullName); 
			}
			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection=conn;
			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection=conn;
			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection=conn;
			// All three commands need tx, since SqlClient will not run a command on a connection
			// with a pending transaction unless the command carries it.
			dsCommand.InsertCommand.Transaction=tx;
			dsCommand.UpdateCommand.Transaction=tx;
			dsCommand.DeleteCommand.Transaction=tx;
			try 
			{
				dsCommand.Update(cksquotediscountData, "QUALAROQuoteDiscount");
			}
			catch(Exception ex)
			{
				string strLogInfo="QUALAROQuoteDiscounts:UpdateQUALAROQuoteDiscount:"+ex.Message.ToString();
				EventLogHelper.LogFailureAudit(strLogInfo);
				throw ex;
			}
			finally
			{
				// Being in finally, this also runs when Update throws, so a later plain save never
				// finds conn and tx still set on the commands.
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
