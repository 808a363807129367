/*
 * Loads and saves rows of the QUALAROQuote table through stored procedures, using one
 * SqlDataAdapter that every public method shares. The three load methods each set the adapter's
 * select command from a single cached load slot, which is rebuilt whenever a different procedure
 * is asked for. The save methods attach lazily built insert, update and delete commands whose
 * parameters are bound to DataSet columns, so the adapter can route each changed row to the right
 * procedure. One save method runs on the command's own connections; the other borrows a caller's
 * connection and transaction and then restores them. Dispose releases the adapter and every
 * command connection, and afterwards every public method throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RENRILIA.Special.Common.Data;
using RENRILIA.Special.Common;
using RENRILIA.Base.Common;

namespace RENRILIA.Special.DataAccess
{
	/// <summary>
	/// QUALAROQuotes  Description:业务单表
	/// </summary>
	public class QUALAROQuotes : System.IDisposable
	{
		#region λETable 常量

		/// <summary>
		/// 报价单号
		/// </summary>
		private const string CKSQUOTEID_PARM = "@QUALAROQuoteID";
		/// <summary>
		/// 客户代号
		/// </summary>
		private const string CUSTOMERID_PARM = "@CustomerID";
		/// <summary>
		/// 客户联系人
		/// </summary>
		private const string CUSTOMERCONTACT_PARM = "@CustomerContact";
		/// <summary>
		/// 卸货港口
		/// </summary>
		private const string POD_PARM = "@POD";
		/// <summary>
		/// 装货港口
		/// </summary>
		private const string POL_PARM = "@POL";
		/// <summary>
		/// 制单日期
		/// </summary>
		private const string CKSDATETIME_PARM = "@QUALARODatetime";
		/// <summary>
		/// 业务编号
		/// </summary>
		private const string TRANSITITEMID_PARM = "@TransitItemID";
		/// <summary>
		/// 制单人
		/// </summary>
		private const string CREATOR_PARM = "@Creator";
		/// <summary>
		/// 制单日期-YYMMDD
		/// </summary>
		private const string CREATEDATE_PARM = "@CreateDate";
		/// <summary>
		/// 修改者
		/// </summary>
		private const string UPDATEID_PARM = "@UpdateID";
		/// <summary>
		/// 修改日期
		/// </summary>
		private const string UPDATEDATE_PARM = "@UpdateDate";
		/// <summary>
		/// 状态
		/// </summary>
		private const string CKSSTATUS_PARM = "@QualaroStatus";
		/// <summary>
		/// 备注
		/// </summary>
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// 查询条件
		/// </summary>
		private const string CONDITION_PARM = "@Condition";

		#endregion

		#region Ƿյݳ/ց

		/// <summary>
		/// The shared adapter for every load and save; null marks the instance as disposed, which
		/// the public methods check before any work.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter dsCommand;
		/// <summary>
		/// A single slot holds whichever load command was used last, so switching between load
		/// methods replaces it rather than keeping one command per procedure.
		/// </summary>
		private System.Data.SqlClient.SqlCommand loadCommand;
		/// <summary>
		/// The insert, update and delete commands are built once on first save and reused for the
		/// life of the instance, each with its own connection.
		/// </summary>
		private System.Data.SqlClient.SqlCommand insertCommand;
		private System.Data.SqlClient.SqlCommand updateCommand;
		private System.Data.SqlClient.SqlCommand deleteCommand;

		#endregion

		#region ιԺ,Ѻء/Ƿֺ

		/// <summary>
		/// QUALAROQuotes初始化实例、当前类的构造函数
		/// </summary>
		public QUALAROQuotes()
		{
			// The mapping sends results the adapter reads under its default source name "Table"
			// into the QUALAROQuote table of the DataSet.
			dsCommand = new SqlDataAdapter();
//			DataTableMapping is responsible for mapping the columns from the returned table 
//			to the columns configured in the dataset (always use the same column names in the database as well as the dataset)
            
			dsCommand.TableMappings.Add("Table","QUALAROQuote");

		}

		#endregion

        #region IDisposable 成员

        public void Dispose()
        {
            //			This object will be cleaned up by the Dispose method.   
            //			Therefore, you should call GC.SupressFinalize to
            //			take this object off the finalization queue 
            //			and prevent finalization code for this object
            //			from executing a second time.   
            Dispose(true);
            GC.SuppressFinalize(this);

        }

        #endregion

        #region ˽䷽

		/// <summary>
		///		Releases the resources used by the QUALAROQuotes.
		///		This allows a class to override what
		///		happens when resources are freed. 
		///	
		///		When overriding Dispose() in a derived class, 
		///		be sure to call the base class's Dispose() so resources
		///		that are held by the base class are also cleaned up. 
		/// </summary>
		/// <param name="disposing">
		///		disposing equal to true if this method is called from the Dispose method, 
		///		false if it is called from the Finalize() method.
		/// </param>
		protected virtual void Dispose( bool disposing )
		{
			
			// Release the managed resources you added in 
			// this derived class here.
			if (disposing == true)
			{
				//SQL ִ/֛
				if ( dsCommand != null )
				{
					// SelectCommand is the last load command assigned, the same object as
					// loadCommand, so its connection is disposed here and again in the loop below;
					// disposing a SqlConnection a second time has no further effect.
					if ( dsCommand.SelectCommand != null )
					{
						if ( dsCommand.SelectCommand.Connection != null )
							dsCommand.SelectCommand.Connection.Dispose();
						dsCommand.SelectCommand.Dispose();
					}
					// Every cached command holds a connection of its own.
					foreach (SqlCommand command in new SqlCommand[] { loadCommand, insertCommand, updateCommand, deleteCommand })
					{
						// A command is still null if its load or save method was never called on
						// this instance.
						if (command != null)
						{
							command.Connection.Dispose();
							command.Dispose();
						}
					}
					dsCommand.Dispose();
					// Setting the adapter to null is what makes later public calls fail with
					// ObjectDisposedException.
					dsCommand = null;
				}
			}
		}

		/// <summary>
		/// 查询条件SqlCommand
		/// </summary>
		/// <returns>返回查询条件Command</returns>
        private SqlCommand GetLoadQUALAROQuoteByConditionCommand()
		{
			// The slot is rebuilt only when it holds a different procedure. For example, calling
			// the condition load twice reuses one command, but calling the by-ID load after it
			// disposes that command and its connection and creates a new pair.
			if ( loadCommand == null || loadCommand.CommandText != "GetQUALAROQuoteByCondition" )
			{
				if (loadCommand != null)
				{
					loadCommand.Connection.Dispose();
					loadCommand.Dispose();
				}
				loadCommand = new SqlCommand("GetQUALAROQuoteByCondition",
					new SqlConnection(GConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				// The condition is passed to the procedure as text of up to 2048 characters, with
				// no parsing or checking on this side.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,
					SqlDbType.NVarChar,2048));
			}
			return loadCommand;
		}

		/// <summary>
		/// 查询条件SqlCommand
		/// </summary>
		/// <returns>返回查询条件Command</returns>
        private SqlCommand GetLoadQUALAROQuoteByConditionTopCommand()
		{
			// Shares the loadCommand slot with the other two load builders, so alternating with
			// the plain condition load rebuilds the command on every call.
			if ( loadCommand == null || loadCommand.CommandText != "GetQUALAROQuoteByConditionTop" )
			{
				if (loadCommand != null)
				{
					loadCommand.Connection.Dispose();
					loadCommand.Dispose();
				}
				loadCommand = new SqlCommand("GetQUALAROQuoteByConditionTop",
					new SqlConnection(GConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM,
					SqlDbType.NVarChar,2048));
			}
			return loadCommand;
		}

		/// <summary>
		/// 查询SqlCommand
		/// </summary>
		/// <returns>返回查询Command</returns>
        private SqlCommand GetLoadQUALAROQuoteByQUALAROQuoteIDCommand()
		{
			// Same rebuild rule as the other load builders, with the 20-character quote ID as the
			// only parameter.
			if ( loadCommand == null || loadCommand.CommandText != "GetQUALAROQuoteByQUALAROQuoteID" )
			{
				if (loadCommand != null)
				{
					loadCommand.Connection.Dispose();
					loadCommand.Dispose();
				}
				loadCommand = new SqlCommand("GetQUALAROQuoteByQUALAROQuoteID",
					new SqlConnection(GConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;
				loadCommand.Parameters.Add(new SqlParameter(CKSQUOTEID_PARM,
					SqlDbType.NVarChar,20));


			}
			return loadCommand;
		}


		/// <summary>
		/// InsertSqlCommand
		/// </summary>
		/// <returns>返回新增Command</returns>
        private SqlCommand GetInsertCommand()
		{
			// Built once and cached; the parameter list matches the thirteen columns named below.
			if ( insertCommand == null )
			{
				insertCommand = new SqlCommand("InsertQUALAROQuote",
					new SqlConnection(GConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = insertCommand.Parameters;

				parms.Add(new SqlParameter(CKSQUOTEID_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(CUSTOMERID_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(CUSTOMERCONTACT_PARM,
					SqlDbType.NVarChar,60));
				parms.Add(new SqlParameter(POD_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(POL_PARM,
					SqlDbType.NVarChar,20));
				// SmallDateTime holds dates from 1900-01-01 through 2079-06-06, rounded to the
				// minute, so a DataSet value outside that range fails when the row is saved.
				parms.Add(new SqlParameter(CKSDATETIME_PARM,
					SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(TRANSITITEMID_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(CREATOR_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(CREATEDATE_PARM,
					SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(UPDATEID_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(UPDATEDATE_PARM,
					SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(CKSSTATUS_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(MEMO_PARM,
					SqlDbType.NVarChar,128));


				// SourceColumn tells the adapter which DataSet column fills each parameter for
				// every row it inserts, so these names must match the column names of the
				// QUALAROQuote table.
				parms[CKSQUOTEID_PARM].SourceColumn="QUALAROQuoteID";
				parms[CUSTOMERID_PARM].SourceColumn="CustomerID";
				parms[CUSTOMERCONTACT_PARM].SourceColumn="CustomerContact";
				parms[POD_PARM].SourceColumn="POD";
				parms[POL_PARM].SourceColumn="POL";
				parms[CKSDATETIME_PARM].SourceColumn="QUALARODatetime";
				parms[TRANSITITEMID_PARM].SourceColumn="TransitItemID";
				parms[CREATOR_PARM].SourceColumn="Creator";
				parms[CREATEDATE_PARM].SourceColumn="CreateDate";
				parms[UPDATEID_PARM].SourceColumn="UpdateID";
				parms[UPDATEDATE_PARM].SourceColumn="UpdateDate";
				parms[CKSSTATUS_PARM].SourceColumn="QualaroStatus";
				parms[MEMO_PARM].SourceColumn="Memo";
			}

			return insertCommand;
		}

		
		/// <summary>
		/// UpdateSqlCommand
		/// </summary>
		/// <returns>返回修改Command</returns>
        private SqlCommand GetUpdateCommand()
		{
			// Carries the same thirteen parameters and column bindings as the insert command; the
			// stored procedure decides which row the quote ID selects.
			if ( updateCommand == null )
			{
				updateCommand = new SqlCommand("UpdateQUALAROQuote",
					new SqlConnection(GConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = updateCommand.Parameters;
				parms.Add(new SqlParameter(CKSQUOTEID_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(CUSTOMERID_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(CUSTOMERCONTACT_PARM,
					SqlDbType.NVarChar,60));
				parms.Add(new SqlParameter(POD_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(POL_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(CKSDATETIME_PARM,
					SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(TRANSITITEMID_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(CREATOR_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(CREATEDATE_PARM,
					SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(UPDATEID_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(UPDATEDATE_PARM,
					SqlDbType.SmallDateTime));
				parms.Add(new SqlParameter(CKSSTATUS_PARM,
					SqlDbType.NVarChar,20));
				parms.Add(new SqlParameter(MEMO_PARM,
					SqlDbType.NVarChar,128));

				parms[CKSQUOTEID_PARM].SourceColumn="QUALAROQuoteID";
				parms[CUSTOMERID_PARM].SourceColumn="CustomerID";
				parms[CUSTOMERCONTACT_PARM].SourceColumn="CustomerContact";
				parms[POD_PARM].SourceColumn="POD";
				parms[POL_PARM].SourceColumn="POL";
				parms[CKSDATETIME_PARM].SourceColumn="QUALARODatetime";
				parms[TRANSITITEMID_PARM].SourceColumn="TransitItemID";
				parms[CREATOR_PARM].SourceColumn="Creator";
				parms[CREATEDATE_PARM].SourceColumn="CreateDate";
				parms[UPDATEID_PARM].SourceColumn="UpdateID";
				parms[UPDATEDATE_PARM].SourceColumn="UpdateDate";
				parms[CKSSTATUS_PARM].SourceColumn="QualaroStatus";
				parms[MEMO_PARM].SourceColumn="Memo";

			}

			return updateCommand;
		}


		/// <summary>
		/// DeleteCommand
		/// </summary>
		/// <returns>返回Command</returns>
		private SqlCommand GetDeleteCommand()
		{
			if ( deleteCommand == null )
			{
				deleteCommand = new SqlCommand("DeleteQUALAROQuote",
					new SqlConnection(GConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection parms = deleteCommand.Parameters;

				parms.Add(new SqlParameter(CKSQUOTEID_PARM,
					SqlDbType.NVarChar,20));
				// Only the quote ID is bound, so a deleted row needs nothing but its key column.
				parms[CKSQUOTEID_PARM].SourceColumn="QUALAROQuoteID";
			}

			return deleteCommand;
		}


		#endregion

		#region 湱ѹͺˬϾ

		/// <summary>
		/// 查询，条件
		/// </summary>
		/// <param name="condition">查询条件</param>
		/// <returns>返回Table</returns>
        public QUALAROQuoteData LoadQUALAROQuoteByCondition(string condition)
		{
			// Every public method starts with this guard because Dispose nulls the adapter.
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
			
			QUALAROQuoteData ds = new QUALAROQuoteData();

            // The select command must be assigned before Fill, since the adapter holds only one
            // and another load method may have set a different one.
            dsCommand.SelectCommand = GetLoadQUALAROQuoteByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
                // Fill opens the closed connection itself and closes it again afterwards, which is
                // why no Open call appears here.
                dsCommand.Fill(ds,"QUALAROQuote");

			}
			catch(Exception e)
			{
				// The failure text carries the condition and the error message for the event log;
				// the exception is then thrown again to the caller.
				string s = "QUALAROQuotes.LoadQUALAROQuoteByCondition:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(s);
				throw e;
			}
			return ds;
        }

		/// <summary>
		/// 按条件查询前几行
		/// </summary>
		/// <param name="condition">查询条件</param>
		/// <returns>返回Table</returns>
        public QUALAROQuoteData LoadQUALAROQuoteByConditionTop(string condition)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
			
			QUALAROQuoteData ds = new QUALAROQuoteData();

			// Same flow as the plain condition load, but against the Top procedure through the
			// shared load slot.
			dsCommand.SelectCommand = GetLoadQUALAROQuoteByConditionTopCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;
			try
			{
				dsCommand.Fill(ds,"QUALAROQuote");

			}
			catch(Exception e)
			{
				string s = "QUALAROQuotes.LoadQUALAROQuoteByConditionTop:condition="+condition+e.Message.ToString();
				EventLogHelper.LogFailureAudit(s);
				throw e;
			}
			return ds;
        }


		/// <summary>
		/// 查询
		/// </summary>
		/// <param name="cksquoteID">主键</param>
		/// <returns>返回Table</returns>
        public QUALAROQuoteData LoadQUALAROQuoteByQUALAROQuoteID(string cksquoteID)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}
			
            QUALAROQuoteData ds = new QUALAROQuoteData();

			dsCommand.SelectCommand = GetLoadQUALAROQuoteByQUALAROQuoteIDCommand();
			// The key is written into the cached parameter, so its value stays there until the
			// next call overwrites it.
			dsCommand.SelectCommand.Parameters[CKSQUOTEID_PARM].Value = cksquoteID;
			try
			{
                dsCommand.Fill(ds,"QUALAROQuote");

			}
			catch(Exception e)
			{
				string s = "QUALAROQuotes:LoadQUALAROQuoteByQUALAROQuoteID:cksquoteID="+cksquoteID+":"+e.Message.ToString();
				EventLogHelper.LogFailureAudit(s);
				throw e;
			}
			return ds;
        }

        /// <summary>
        /// 更新CKSQuote表数据，包括新增、修改、删除
        /// </summary>
        /// <param name="cksquoteData"> DataSet</param>
        /// <returns>返回bool</returns>
        public bool UpdateQUALAROQuote(DataSet cksquoteData)
        {
            if (dsCommand == null)
            {
                throw new ObjectDisposedException(GetType().FullName); 
            }

            // All three commands are attached together because Update picks one per row by its
            // state: added rows use insert, modified rows update, deleted rows delete.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();
            try
            {
                // Rows whose state is Unchanged are skipped, so a DataSet with no pending changes
                // makes no database calls.
                dsCommand.Update(cksquoteData, "QUALAROQuote");
            }
            catch (Exception e)
            {
                string s = "QUALAROQuotes:UpdateQUALAROQuote:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(s);
                throw e;
            }

            // On row errors the error marks on the QUALAROQuote rows are cleared and false is
            // returned without AcceptChanges, so the pending changes stay in the DataSet for
            // another attempt.
            if (cksquoteData.HasErrors)
            {
                foreach (DataRow dr in cksquoteData.Tables["QUALAROQuote"].GetErrors())
                    dr.ClearErrors();
                return false;
            }
            else
            {
                // AcceptChanges marks every row Unchanged and drops deleted rows, so calling this
                // method again with the same DataSet writes nothing.
                cksquoteData.AcceptChanges();
                return true;
            }
        }

        /// <summary>
        /// 更新CKSQuote表数据，包括新增、修改、删除
        /// </summary>
        /// <param name="cksquoteData">DataSet</param>
        /// <param name="tx">SqlTransaction</param>
        /// <param name="conn">SqlConnection</param>
        /// <returns>返回bool</returns>
        public bool UpdateQUALAROQuote(DataSet cksquoteData, SqlTransaction tx, SqlConnection conn)
        {
            if (dsCommand == null)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            // The cached commands go back to their own connections, outside tx, once the save is done.
            SqlConnection insertConnection = GetInsertCommand().Connection;
            SqlConnection updateConnection = GetUpdateCommand().Connection;
            SqlConnection deleteConnection = GetDeleteCommand().Connection;
            // Each command is pointed at the caller's connection; conn must be the connection tx
            // was started on, or the commands cannot join the transaction.
            dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.InsertCommand.Connection = conn;
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.UpdateCommand.Connection = conn;
            dsCommand.DeleteCommand = GetDeleteCommand();
            dsCommand.DeleteCommand.Connection = conn;
            // With a local transaction pending on conn, SqlCommand requires its Transaction
            // property to be set to that transaction before it will run.
            dsCommand.InsertCommand.Transaction = tx;
            dsCommand.UpdateCommand.Transaction = tx;
            dsCommand.DeleteCommand.Transaction = tx;
            try
            {
                dsCommand.Update(cksquoteData, "QUALAROQuote");
            }
            catch (Exception e)
            {
                string s = "QUALAROQuotes:UpdateQUALAROQuote:" + e.Message.ToString();
                EventLogHelper.LogFailureAudit(s);
                throw e;
            }
            finally
            {
                // Runs on success or failure, returning each command to its saved connection and
                // clearing the transaction so later plain saves do not reuse the caller's conn or
                // tx.
                dsCommand.InsertCommand.Connection = insertConnection;
                dsCommand.UpdateCommand.Connection = updateConnection;
                dsCommand.DeleteCommand.Connection = deleteConnection;
                dsCommand.InsertCommand.Transaction = null;
                dsCommand.UpdateCommand.Transaction = null;
                dsCommand.DeleteCommand.Transaction = null;
            }

            // This overload neither checks row errors nor calls AcceptChanges, so the changes stay
            // pending and commit or rollback of tx is left to the caller.
            return true;
        }

		#endregion

	}
}
