/*
 * Reads and writes QUALAROVesselSchedule rows through stored procedures, with one SqlDataAdapter
 * doing all the database work. Each procedure's SqlCommand is built on first use with its own
 * SqlConnection from GConfiguration.ConnectionString, then cached in a field and reused on later
 * calls. The load methods swap the matching command into the adapter's SelectCommand and fill a
 * new QUALAROVesselScheduleData. The save methods give the adapter the insert, update and delete
 * commands, and it picks one for each row by that row's state. After Dispose the adapter field is
 * null, and each load or save method then throws ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RENRILIA.Special.Common;
using RENRILIA.Special.Common.Data;
using RENRILIA.Base.Common;

namespace RENRILIA.Special.DataAccess
{
    public class QUALAROVesselSchedules : IDisposable
    {
        /// <summary>
        /// Shared by every load and save call. A null value here is the only marker that the object
        /// has been disposed.
        /// </summary>
        SqlDataAdapter dsCommand = null;
        /// <summary>
        /// The five command fields stay null until their builder method first runs, so Dispose has
        /// to skip the ones never built.
        /// </summary>
        SqlCommand loadCommand = null;
        SqlCommand loadByIDCommand = null;
        SqlCommand insertCommand = null;
        SqlCommand updateCommand = null;
        SqlCommand deleteCommand = null;

        public QUALAROVesselSchedules()
        {
            this.dsCommand = new SqlDataAdapter();
            // Maps the adapter's default source table name to QUALAROVesselSchedule, so a fill or
            // update that uses that default name goes to this table.
            this.dsCommand.TableMappings.Add("Table", "QUALAROVesselSchedule");
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing false it returns without touching anything. With true it disposes the
        /// adapter, the commands and the connections the commands own.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                return;
            }

            if (this.dsCommand != null)
            {
                // SelectCommand holds whichever load command ran last, or null if no load has run
                // yet.
                if (this.dsCommand.SelectCommand != null)
                {
                    if (this.dsCommand.SelectCommand.Connection != null)
                    {
                        this.dsCommand.SelectCommand.Connection.Dispose();
                    }

                    this.dsCommand.SelectCommand.Dispose();
                }

                // Every cached command holds a connection of its own.
                foreach (SqlCommand command in new SqlCommand[] { this.loadCommand, this.loadByIDCommand, this.insertCommand, this.updateCommand, this.deleteCommand })
                {
                    if (command != null)
                    {
                        // Connection here is always the command's own cached connection, because
                        // the transactional save puts it back in its finally block. A caller's
                        // connection is never disposed by this class.
                        command.Connection.Dispose();
                        command.Dispose();
                    }
                }
                // Setting the field to null makes later load and save calls throw, and makes a
                // second Dispose do nothing.
                this.dsCommand.Dispose();
                this.dsCommand = null;
            }
        }

        #region Create SqlCommand

        /// <summary>
        /// Built once. The condition goes to the procedure as one nvarchar(2048) parameter. How the
        /// procedure reads that text is up to the procedure.
        /// </summary>
        private SqlCommand GetLoadQUALAROVesselScheduleByConditionCommand()
        {
            if (this.loadCommand == null)
            {
                this.loadCommand = new SqlCommand("GetQUALAROVesselScheduleByCondition", new SqlConnection(GConfiguration.ConnectionString));
                this.loadCommand.CommandType = CommandType.StoredProcedure;
                // CONDITION_PARM is declared further down. It is a const, so the order it appears
                // in the class does not matter.
                this.loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
            }

            return this.loadCommand;

        }

        /// <summary>
        /// These names are used both to add parameters and to look them up again by name, so each
        /// builder must use the same constant for the same parameter.
        /// </summary>
        private const string CKSVESSELSCHEDULEID_PARM = "@QUALAROVesselScheduleID";
        private const string VESSEL_PARM = "@Vessel";
        private const string VOYAGE_PARM = "@Voyage";
        private const string POD_PARM = "@POD";
        private const string ETD_PARM = "@ETD";
        private const string ETA_PARM = "@ETA";
        private const string CLSDATE_PARM = "@CLSDate";
        private const string CREATOR_PARM = "@Creator";
        private const string CREATEDATE_PARM = "@CreateDate";
        private const string UPDATEID_PARM = "@UpdateID";
        private const string UPDATETIME_PARM = "@UpdateTime";
        private const string MEMO_PARM = "@Memo";

        private SqlCommand GetLoadQUALAROVesselScheduleByQUALAROVesselScheduleIDCommand()
        {
            if (this.loadByIDCommand == null)
            {
                this.loadByIDCommand = new SqlCommand("GetQUALAROVesselScheduleByQUALAROVesselScheduleID", new SqlConnection(GConfiguration.ConnectionString));
                this.loadByIDCommand.CommandType = CommandType.StoredProcedure;
                this.loadByIDCommand.Parameters.Add(new SqlParameter(CKSVESSELSCHEDULEID_PARM, SqlDbType.NVarChar, 20));
            }

            return this.loadByIDCommand;
        }

        /// <summary>
        /// Twelve parameters match the row columns. String sizes are 20, 60 or 128 characters, and
        /// the date columns use SmallDateTime.
        /// </summary>
        private SqlCommand GetInsertCommand()
        {
            if (this.insertCommand == null)
            {
                this.insertCommand = new SqlCommand("InsertQUALAROVesselSchedule", new SqlConnection(GConfiguration.ConnectionString));
                this.insertCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection parms = this.insertCommand.Parameters;

                parms.Add(new SqlParameter(CKSVESSELSCHEDULEID_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(VESSEL_PARM, SqlDbType.NVarChar, 60));
                parms.Add(new SqlParameter(VOYAGE_PARM, SqlDbType.NVarChar, 60));
                parms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(ETD_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(ETA_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(CLSDATE_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(CREATEDATE_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));


                // SourceColumn binds each parameter to a DataRow column. During Update the adapter
                // copies that column's value from every added row into the parameter before it
                // runs the procedure.
                parms[CKSVESSELSCHEDULEID_PARM].SourceColumn = "QUALAROVesselScheduleID";
                parms[VESSEL_PARM].SourceColumn = "Vessel";
                parms[VOYAGE_PARM].SourceColumn = "Voyage";
                parms[POD_PARM].SourceColumn = "POD";
                parms[ETD_PARM].SourceColumn = "ETD";
                parms[ETA_PARM].SourceColumn = "ETA";
                parms[CLSDATE_PARM].SourceColumn = "CLSDate";
                parms[CREATOR_PARM].SourceColumn = "Creator";
                parms[CREATEDATE_PARM].SourceColumn = "CreateDate";
                parms[UPDATEID_PARM].SourceColumn = "UpdateID";
                parms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
                parms[MEMO_PARM].SourceColumn = "Memo";

            }

            return this.insertCommand;
        }

        /// <summary>
        /// Uses the same twelve parameters and column bindings as the insert command. The adapter
        /// runs it once for each row whose state is Modified.
        /// </summary>
        private SqlCommand GetUpdateCommand()
        {
            if (this.updateCommand == null)
            {
                this.updateCommand = new SqlCommand("UpdateQUALAROVesselSchedule", new SqlConnection(GConfiguration.ConnectionString));
                this.updateCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection parms = this.updateCommand.Parameters;

                parms.Add(new SqlParameter(CKSVESSELSCHEDULEID_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(VESSEL_PARM, SqlDbType.NVarChar, 60));
                parms.Add(new SqlParameter(VOYAGE_PARM, SqlDbType.NVarChar, 60));
                parms.Add(new SqlParameter(POD_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(ETD_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(ETA_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(CLSDATE_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(CREATEDATE_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 20));
                parms.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
                parms.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));


                parms[CKSVESSELSCHEDULEID_PARM].SourceColumn = "QUALAROVesselScheduleID";
                parms[VESSEL_PARM].SourceColumn = "Vessel";
                parms[VOYAGE_PARM].SourceColumn = "Voyage";
                parms[POD_PARM].SourceColumn = "POD";
                parms[ETD_PARM].SourceColumn = "ETD";
                parms[ETA_PARM].SourceColumn = "ETA";
                parms[CLSDATE_PARM].SourceColumn = "CLSDate";
                parms[CREATOR_PARM].SourceColumn = "Creator";
                parms[CREATEDATE_PARM].SourceColumn = "CreateDate";
                parms[UPDATEID_PARM].SourceColumn = "UpdateID";
                parms[UPDATETIME_PARM].SourceColumn = "UpdateTime";
                parms[MEMO_PARM].SourceColumn = "Memo";

            }

            return this.updateCommand;
        }

        /// <summary>
        /// Only the schedule ID is bound. The adapter runs this command once for each row marked
        /// Deleted.
        /// </summary>
        private SqlCommand GetDeleteCommand()
        {
            if (this.deleteCommand == null)
            {
                this.deleteCommand = new SqlCommand("DeleteQUALAROVesselSchedule", new SqlConnection(GConfiguration.ConnectionString));
                this.deleteCommand.CommandType = CommandType.StoredProcedure;
                SqlParameterCollection parms = this.deleteCommand.Parameters;

                parms.Add(new SqlParameter(CKSVESSELSCHEDULEID_PARM, SqlDbType.NVarChar, 20));

                parms[CKSVESSELSCHEDULEID_PARM].SourceColumn = "QUALAROVesselScheduleID";

            }

            return this.deleteCommand;
        }

        #endregion

        #region DB operate method

        private const string CONDITION_PARM = "@Condition";

        /// <summary>
        /// Returns a new data set holding whatever the procedure returns for this condition. If
        /// nothing matches, the table is empty. A database error is logged and then thrown again.
        /// </summary>
        public QUALAROVesselScheduleData LoadQUALAROVesselScheduleByCondition(string condition)
        {
            if (this.dsCommand == null)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            QUALAROVesselScheduleData data = new QUALAROVesselScheduleData();
            // Both load methods share the adapter's single SelectCommand slot, so each call puts
            // its own command back in before it fills.
            this.dsCommand.SelectCommand = GetLoadQUALAROVesselScheduleByConditionCommand();
            this.dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

            try
            {
                // Fill opens the command's connection if it is closed and closes it again
                // afterwards, so no connection stays open between calls.
                this.dsCommand.Fill(data, "QUALAROVesselSchedule");
            }
            catch (Exception ex)
            {
                string msg = "QUALAROVesselSchedules.LoadQUALAROVesselScheduleByCondition:condition=" + condition + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(msg);
                throw ex;
            }

            return data;
        }

        /// <summary>
        /// Works the same way as the condition load, but passes one nvarchar(20) ID parameter to
        /// the by-ID procedure.
        /// </summary>
        public QUALAROVesselScheduleData LoadQUALAROVesselScheduleByQUALAROVesselScheduleID(string cksvesselscheduleID)
        {
            if (this.dsCommand == null)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            QUALAROVesselScheduleData data = new QUALAROVesselScheduleData();
            this.dsCommand.SelectCommand = GetLoadQUALAROVesselScheduleByQUALAROVesselScheduleIDCommand();
            this.dsCommand.SelectCommand.Parameters[CKSVESSELSCHEDULEID_PARM].Value = cksvesselscheduleID;

            try
            {
                this.dsCommand.Fill(data, "QUALAROVesselSchedule");
            }
            catch (Exception ex)
            {
                string msg = "QUALAROVesselSchedules:LoadQUALAROVesselScheduleByQUALAROVesselScheduleID:cksvesselscheduleID=" + cksvesselscheduleID + ":" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(msg);
                throw ex;
            }

            return data;
        }

        /// <summary>
        /// Saves every pending change in the QUALAROVesselSchedule table, with each command on its
        /// own connection. It returns false, without accepting the DataSet's changes, when rows
        /// still carry errors after the update.
        /// </summary>
        public bool UpdateQUALAROVesselSchedule(DataSet cksvesselscheduleData)
        {
            if (this.dsCommand == null)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            this.dsCommand.InsertCommand = GetInsertCommand();
            this.dsCommand.UpdateCommand = GetUpdateCommand();
            this.dsCommand.DeleteCommand = GetDeleteCommand();
            try
            {
                // Rows are handled one by one by RowState: Added runs insert, Modified runs
                // update, Deleted runs delete, and Unchanged rows are skipped.
                this.dsCommand.Update(cksvesselscheduleData, "QUALAROVesselSchedule");
            }
            catch (Exception ex)
            {
                string msg = "QUALAROVesselSchedules:UpdateQUALAROVesselSchedule:" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(msg);
                throw ex;
            }

            // HasErrors checks the whole DataSet, but the loop below clears errors only on rows of
            // the QUALAROVesselSchedule table.
            if (cksvesselscheduleData.HasErrors)
            {
                foreach (DataRow dr in cksvesselscheduleData.Tables["QUALAROVesselSchedule"].GetErrors())
                    dr.ClearErrors();
                return false;
            }

            // AcceptChanges resets every row state to Unchanged, so saving the same DataSet again
            // does nothing until it is edited.
            cksvesselscheduleData.AcceptChanges();
            return true;
        }

        /// <summary>
        /// Runs the same save on the caller's open connection and transaction, so it can be part of
        /// a larger unit of work. Commit, rollback and closing conn are left to the caller. It
        /// returns true whenever Update does not throw.
        /// </summary>
        public bool UpdateQUALAROVesselSchedule(DataSet cksvesselscheduleData, SqlTransaction tx, SqlConnection conn)
        {
            if (this.dsCommand == null)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            // The cached commands go back to their own connections, outside tx, once the save is done.
            SqlConnection insertConnection = GetInsertCommand().Connection;
            SqlConnection updateConnection = GetUpdateCommand().Connection;
            SqlConnection deleteConnection = GetDeleteCommand().Connection;
            //连接数据库
            this.dsCommand.InsertCommand = GetInsertCommand();
            // ADO.NET requires a command's Transaction to belong to that command's Connection, so
            // each command gets both conn and tx.
            this.dsCommand.InsertCommand.Connection = conn;
            this.dsCommand.UpdateCommand = GetUpdateCommand();
            this.dsCommand.UpdateCommand.Connection = conn;
            this.dsCommand.DeleteCommand = GetDeleteCommand();
            this.dsCommand.DeleteCommand.Connection = conn;

            //指定操作的事务
            this.dsCommand.InsertCommand.Transaction = tx;
            this.dsCommand.UpdateCommand.Transaction = tx;
            this.dsCommand.DeleteCommand.Transaction = tx;

            //执行事务Update
            try
            {
                // Running inside tx means a failure here can be rolled back together with the
                // caller's other work.
                this.dsCommand.Update(cksvesselscheduleData, "QUALAROVesselSchedule");
            }
            catch (Exception ex)
            {
                string msg = "QUALAROVesselSchedules:UpdateQUALAROVesselSchedule:" + ex.Message.ToString();
                EventLogHelper.LogFailureAudit(msg);
                throw ex;
            }
            finally
            {
                // The finally block runs on success and on failure alike. It puts back the cached
                // connections and clears tx, so later calls to the plain save, and Dispose, do not
                // touch the caller's connection or a finished transaction.
                this.dsCommand.InsertCommand.Connection = insertConnection;
                this.dsCommand.UpdateCommand.Connection = updateConnection;
                this.dsCommand.DeleteCommand.Connection = deleteConnection;
                this.dsCommand.InsertCommand.Transaction = null;
                this.dsCommand.UpdateCommand.Transaction = null;
                this.dsCommand.DeleteCommand.Transaction = null;
            }
            return true;
        }

        #endregion
    }
}
