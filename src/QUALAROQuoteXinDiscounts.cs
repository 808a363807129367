/*
 * Reads and saves rows of the QUALAROQuoteXinDiscount table through one SqlDataAdapter and stored
 * procedures named with the RENRILIASpecial database prefix. Each of the five SqlCommand fields is
 * built on first use with its own SqlConnection from GConfiguration.ConnectionString, then reused
 * for the life of the object. A load points the adapter's SelectCommand at a cached command, sets
 * its single parameter and fills a new QUALAROQuoteXinDiscountData. A save attaches the insert,
 * update and delete commands and lets the adapter pick one for each changed row. Dispose releases
 * the cached connections, and after it every public method throws ObjectDisposedException.
 */
namespace RENRILIA.Special.DataAccess
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using RENRILIA.Special.Common;
	using RENRILIA.Special.Common.Data;
	using RENRILIA.Base.Common;

	public class QUALAROQuoteXinDiscounts : IDisposable
	{
		/// <summary>
		/// SqlClient binds stored-procedure parameters by name, so each of these strings must match
		/// the procedure's parameter name exactly.
		/// </summary>
		private const string CKSQUOTEXINDISCOUNTID_PARM= "@QUALAROQuoteXinDiscountID";
		private const string CKSQUOTEID_PARM= "@QUALAROQuoteID";
		private const string COAGENTID_PARM= "@CoagentID";
		private const string FEETYPEID_PARM= "@FeeTypeID";
		private const string MONEYTYPEID_PARM= "@MoneyTypeID";
		private const string UNITPRICE_PARM= "@UnitPrice";
		private const string UNITNUMBER_PARM= "@UnitNumber";
		private const string AMOUNT_PARM= "@Amount";
		private const string MEMO_PARM= "@Memo";
		private const string UPDATEDATE_PARM= "@UpdateDate";
		private const string TODATE_PARM= "@ToDate";
		private const string FROMDATE_PARM= "@FromDate";
		private const string ISEXP_PARM= "@IsExp";
		private const string BALANCEDIRECTIONID_PARM= "@BalanceDirectionID";
		private const string CONDITION_PARM= "@Condition";

		/// <summary>
		/// Each public call reassigns this adapter's SelectCommand, InsertCommand, UpdateCommand
		/// and DeleteCommand, so calls made on one instance at the same time interfere with each
		/// other.
		/// </summary>
		private SqlDataAdapter dsCommand;
		/// <summary>
		/// Created by the matching Get...Command method below and disposed, together with its
		/// connection, in Dispose.
		/// </summary>
		private SqlCommand loadCommand;
		private SqlCommand loadByIDCommand;
		private SqlCommand insertCommand;
		private SqlCommand updateCommand;
		private SqlCommand deleteCommand;

		public QUALAROQuoteXinDiscounts()
		{
			dsCommand = new SqlDataAdapter();

			// Maps the adapter's default "Table" result set onto the QUALAROQuoteXinDiscount table,
			// for both Fill and Update.
			dsCommand.TableMappings.Add("Table", "QUALAROQuoteXinDiscount"	);
		}

		public void Dispose() 
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) 
		{
			// dsCommand set to null marks the object disposed, and the public methods test for it.
			if (disposing && (dsCommand != null) )
			{
				// SelectCommand is whichever load command ran last, or null when no load has run.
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

		private SqlCommand GetLoadQUALAROQuoteXinDiscountByConditionCommand() 
		{
			// The command is built once and later calls return the same object, so the parameter
			// Value from the previous load stays until it is overwritten.
			if ( loadCommand == null ) 
			{
				// Create Load command
				loadCommand = new SqlCommand( "RENRILIASpecial.dbo.GetQUALAROQuoteXinDiscountByCondition", new SqlConnection( GConfiguration.ConnectionString ) );
				loadCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				loadCommand.Parameters.Add( new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048) );

			}

			return loadCommand;
		}

		private SqlCommand GetLoadQUALAROQuoteXinDiscountByQUALAROQuoteXinDiscountIDCommand() 
		{
			// This follows the same lazy pattern as the condition command. The ID parameter is
			// NVarChar 20, the same size as the key parameter in the insert, update and delete
			// lists.
			if ( loadByIDCommand == null ) 
			{
				// Create Load command
				loadByIDCommand = new SqlCommand( "RENRILIASpecial.dbo.GetQUALAROQuoteXinDiscountByQUALAROQuoteXinDiscountID", new SqlConnection( GConfiguration.ConnectionString ) );
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				loadByIDCommand.Parameters.Add( new SqlParameter(CKSQUOTEXINDISCOUNTID_PARM, SqlDbType.NVarChar, 20) );

			}

			return loadByIDCommand;
		}


		private SqlCommand GetInsertCommand() 
		{
			if ( insertCommand == null ) 
			{
				// Create Insert command
				insertCommand = new SqlCommand( "RENRILIASpecial.dbo.InsertQUALAROQuoteXinDiscount", new SqlConnection( GConfiguration.ConnectionString ) );
				insertCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				SqlParameterCollection p = insertCommand.Parameters;
				
				// Parameter names, types and sizes must match InsertQUALAROQuoteXinDiscount. The
				// insert and update lists are kept identical so one row layout serves both.
				p.Add( new SqlParameter(CKSQUOTEXINDISCOUNTID_PARM, SqlDbType.NVarChar, 20) );
				p.Add( new SqlParameter(CKSQUOTEID_PARM, SqlDbType.NVarChar, 20) );
				p.Add( new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10) );
				p.Add( new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 10) );
				p.Add( new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10) );
				// No precision or scale is set on the Decimal parameters, so SqlClient takes them
				// from each value it sends.
				p.Add( new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal) );
				p.Add( new SqlParameter(UNITNUMBER_PARM, SqlDbType.Decimal) );
				p.Add( new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal) );
				p.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128) );
				// UpdateDate is the only typed date and, as SmallDateTime, is stored to the
				// minute. ToDate and FromDate below are sent as NVarChar 128 strings.
				p.Add( new SqlParameter(UPDATEDATE_PARM, SqlDbType.SmallDateTime) );
				p.Add( new SqlParameter(TODATE_PARM, SqlDbType.NVarChar, 128) );
				p.Add( new SqlParameter(FROMDATE_PARM, SqlDbType.NVarChar, 128) );
				p.Add( new SqlParameter(ISEXP_PARM, SqlDbType.NVarChar, 50) );
				p.Add( new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10) );
				
				// SourceColumn makes the adapter copy each changed row's value from the column of
				// this name into the parameter before it runs the procedure.
				p[CKSQUOTEXINDISCOUNTID_PARM].SourceColumn  = "QUALAROQuoteXinDiscountID";
				p[CKSQUOTEID_PARM].SourceColumn  = "QUALAROQuoteID";
				p[COAGENTID_PARM].SourceColumn  = "CoagentID";
				p[FEETYPEID_PARM].SourceColumn  = "FeeTypeID";
				p[MONEYTYPEID_PARM].SourceColumn  = "MoneyTypeID";
				p[UNITPRICE_PARM].SourceColumn  = "UnitPrice";
				p[UNITNUMBER_PARM].SourceColumn  = "UnitNumber";
				p[AMOUNT_PARM].SourceColumn  = "Amount";
				p[MEMO_PARM].SourceColumn  = "Memo";
				p[UPDATEDATE_PARM].SourceColumn  = "UpdateDate";
				p[TODATE_PARM].SourceColumn  = "ToDate";
				p[FROMDATE_PARM].SourceColumn  = "FromDate";
				p[ISEXP_PARM].SourceColumn  = "IsExp";
				p[BALANCEDIRECTIONID_PARM].SourceColumn  = "BalanceDirectionID";
				
			}

			return insertCommand;
		}

		private SqlCommand GetUpdateCommand() 
		{
			if ( updateCommand == null ) 
			{
				// Create Update command
				updateCommand = new SqlCommand( "RENRILIASpecial.dbo.UpdateQUALAROQuoteXinDiscount", new SqlConnection( GConfiguration.ConnectionString ) );
				updateCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				SqlParameterCollection p = updateCommand.Parameters;
				
				// This is the same list as in GetInsertCommand, so the procedure gets the row's
				// key and every other column from the row's current values.
				p.Add( new SqlParameter(CKSQUOTEXINDISCOUNTID_PARM, SqlDbType.NVarChar, 20) );
				p.Add( new SqlParameter(CKSQUOTEID_PARM, SqlDbType.NVarChar, 20) );
				p.Add( new SqlParameter(COAGENTID_PARM, SqlDbType.NVarChar, 10) );
				p.Add( new SqlParameter(FEETYPEID_PARM, SqlDbType.NVarChar, 10) );
				p.Add( new SqlParameter(MONEYTYPEID_PARM, SqlDbType.NVarChar, 10) );
				p.Add( new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal) );
				p.Add( new SqlParameter(UNITNUMBER_PARM, SqlDbType.Decimal) );
				p.Add( new SqlParameter(AMOUNT_PARM, SqlDbType.Decimal) );
				p.Add( new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128) );
				p.Add( new SqlParameter(UPDATEDATE_PARM, SqlDbType.SmallDateTime) );
				p.Add( new SqlParameter(TODATE_PARM, SqlDbType.NVarChar, 128) );
				p.Add( new SqlParameter(FROMDATE_PARM, SqlDbType.NVarChar, 128) );
				p.Add( new SqlParameter(ISEXP_PARM, SqlDbType.NVarChar, 50) );
				p.Add( new SqlParameter(BALANCEDIRECTIONID_PARM, SqlDbType.NVarChar, 10) );
				
				p[CKSQUOTEXINDISCOUNTID_PARM].SourceColumn  = "QUALAROQuoteXinDiscountID";
				p[CKSQUOTEID_PARM].SourceColumn  = "QUALAROQuoteID";
				p[COAGENTID_PARM].SourceColumn  = "CoagentID";
				p[FEETYPEID_PARM].SourceColumn  = "FeeTypeID";
				p[MONEYTYPEID_PARM].SourceColumn  = "MoneyTypeID";
				p[UNITPRICE_PARM].SourceColumn  = "UnitPrice";
				p[UNITNUMBER_PARM].SourceColumn  = "UnitNumber";
				p[AMOUNT_PARM].SourceColumn  = "Amount";
				p[MEMO_PARM].SourceColumn  = "Memo";
				p[UPDATEDATE_PARM].SourceColumn  = "UpdateDate";
				p[TODATE_PARM].SourceColumn  = "ToDate";
				p[FROMDATE_PARM].SourceColumn  = "FromDate";
				p[ISEXP_PARM].SourceColumn  = "IsExp";
				p[BALANCEDIRECTIONID_PARM].SourceColumn  = "BalanceDirectionID";
				
			}

			return updateCommand;
		}


		private SqlCommand GetDeleteCommand() 
		{
			if ( deleteCommand == null ) 
			{
				// Create Delete command
				deleteCommand = new SqlCommand( "RENRILIASpecial.dbo.DeleteQUALAROQuoteXinDiscount", new SqlConnection( GConfiguration.ConnectionString ) );
				deleteCommand.CommandType = CommandType.StoredProcedure;

				//Add parameters to the command
				SqlParameterCollection p = deleteCommand.Parameters;
				
				// The key alone identifies the row to delete.
				p.Add( new SqlParameter(CKSQUOTEXINDISCOUNTID_PARM, SqlDbType.NVarChar, 20) );
				
				p[CKSQUOTEXINDISCOUNTID_PARM].SourceColumn  = "QUALAROQuoteXinDiscountID";
				
			}

			return deleteCommand;
		}

		public QUALAROQuoteXinDiscountData LoadQUALAROQuoteXinDiscountByCondition(string condition) 
		{
			if (dsCommand == null) 
			{
				throw new ObjectDisposedException( GetType().FullName );
			}
				// A fresh typed data set is made for each call, so results never mix with earlier
				// loads. When no rows match, its table is empty.
				QUALAROQuoteXinDiscountData cksquotexindiscountData = new QUALAROQuoteXinDiscountData();

			dsCommand.SelectCommand					= GetLoadQUALAROQuoteXinDiscountByConditionCommand();
			// The parameter is NVarChar 2048, so SqlClient truncates longer text. For example, a
			// 3000-character condition reaches GetQUALAROQuoteXinDiscountByCondition as its first
			// 2048 characters.
			dsCommand.SelectCommand.Parameters[ CONDITION_PARM ].Value = condition;

			try 
			{
				// Fill opens the command's connection when it is closed and closes it again
				// afterwards, so no connection stays open between calls.
				dsCommand.Fill( cksquotexindiscountData, "QUALAROQuoteXinDiscount" );
			}
			catch (Exception e)
			{
				// The condition text and the error message are passed to the failure audit log.
				// The same exception is then rethrown, so the caller still sees the failure.
				string strTemp = "QUALAROQuoteXinDiscounts.LoadQUALAROQuoteXinDiscountByCondition:condition=" +condition + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strTemp);
				throw(e);
			}

			return cksquotexindiscountData;
		}

		public QUALAROQuoteXinDiscountData LoadQUALAROQuoteXinDiscountByQUALAROQuoteXinDiscountID(string cksquotexindiscountID) 
		{
			if (dsCommand == null) 
			{
				throw new ObjectDisposedException( GetType().FullName );
			}
			QUALAROQuoteXinDiscountData cksquotexindiscountData = new QUALAROQuoteXinDiscountData();

			dsCommand.SelectCommand					= GetLoadQUALAROQuoteXinDiscountByQUALAROQuoteXinDiscountIDCommand();
			// A null ID leaves Value null, which SqlClient treats as not supplied. The procedure
			// then uses its own default for the parameter or fails.
			dsCommand.SelectCommand.Parameters[ CKSQUOTEXINDISCOUNTID_PARM ].Value = cksquotexindiscountID;

			try 
			{
				dsCommand.Fill( cksquotexindiscountData, "QUALAROQuoteXinDiscount" );
			}
			catch (Exception e)
			{
				string strTemp = "QUALAROQuoteXinDiscounts:LoadQUALAROQuoteXinDiscountByQUALAROQuoteXinDiscountID:cksquotexindiscountID=" + cksquotexindiscountID + ":" +e.Message.ToString();
				EventLogHelper.LogFailureAudit(strTemp);
				throw(e);
			}

			return cksquotexindiscountData;
		}

		public bool UpdateQUALAROQuoteXinDiscount(DataSet cksquotexindiscountData) 
		{	
			if (dsCommand == null) 
			{
				throw new ObjectDisposedException( GetType().FullName );
			}

			// Update runs the insert command for Added rows, the update command for Modified rows
			// and the delete command for Deleted rows, and skips Unchanged rows.
			dsCommand.InsertCommand		= GetInsertCommand();
			dsCommand.UpdateCommand		= GetUpdateCommand();
			dsCommand.DeleteCommand		= GetDeleteCommand();

			try 
			{
				// No transaction spans the rows and each command opens its own connection as
				// needed, so if one row fails, the rows saved before it stay saved.
				dsCommand.Update( cksquotexindiscountData, "QUALAROQuoteXinDiscount" );
			}
			catch (Exception e)
			{
				string strTemp = "QUALAROQuoteXinDiscounts:UpdateQUALAROQuoteXinDiscount:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strTemp);
				throw(e);
			}
			
			// If any row carries an error, the erroring rows' errors are cleared and false
			// is returned. Changes are left pending because AcceptChanges is skipped.
			if (cksquotexindiscountData.HasErrors) 
			{
				// GetErrors looks only at this table, while HasErrors covers every table in the
				// data set. An error in another table therefore still returns false, but that
				// error stays set.
				foreach (DataRow dr in cksquotexindiscountData.Tables["QUALAROQuoteXinDiscount"].GetErrors())
					dr.ClearErrors();
				return false;
			}
			// AcceptChanges marks every row Unchanged and removes Deleted rows, so saving the same
			// data set again sends nothing.
			cksquotexindiscountData.AcceptChanges();

			return true;
		}

		/// <summary>
		/// For saving together with other work. The caller supplies an open conn and a tx begun on
		/// it, and commits or rolls back.
		/// </summary>
		public bool UpdateQUALAROQuoteXinDiscount(DataSet cksquotexindiscountData, SqlTransaction tx, SqlConnection conn) 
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
			// The caller's conn replaces each command's own connection. SqlClient requires a
			// command's Transaction to belong to its Connection, so both are swapped together.
			dsCommand.InsertCommand.Connection=conn;
			dsCommand.UpdateCommand		= GetUpdateCommand();
			dsCommand.UpdateCommand.Connection=conn;
			dsCommand.DeleteCommand		= GetDeleteCommand();
			dsCommand.DeleteCommand.Connection=conn;
			
			// Every command must carry tx, because SqlClient rejects a command on a connection
			// with a pending local transaction unless the command is enlisted in it.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try 
			{
				// Update leaves conn open because it did not open it. Commit or rollback is left
				// to the caller.
				dsCommand.Update( cksquotexindiscountData, "QUALAROQuoteXinDiscount" );
			}
			catch (Exception e)
			{
				string strTemp = "QUALAROQuoteXinDiscounts:UpdateQUALAROQuoteXinDiscount:" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(strTemp);
				throw(e);
			}
			finally
			{
				// The finally block restores the private connections and clears tx even when
				// Update throws. A later call of the one-argument overload then does not run
				// against conn or a finished transaction.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}

			// Unlike the one-argument overload, this one neither checks HasErrors nor calls
			// AcceptChanges. It returns true whenever Update does not throw, and the rows keep
			// their changed state.
			return true;
		}
    }
}
