/*
 * Reads and saves truck bill rows through SQL Server stored procedures, using one SqlDataAdapter
 * that all methods share. A load points the adapter's SelectCommand at a cached query command,
 * sets its single parameter and fills a new TruckBillData table named "TruckBill". A save hands
 * the adapter cached insert, update and delete commands, and Update runs the right one for each
 * changed row. Each command is built on first use with its own SqlConnection from
 * GConfiguration.ConnectionString and reused for the life of the instance. Dispose frees those
 * connections and commands and nulls the adapter, after which each load and save method throws
 * ObjectDisposedException.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.Common;
using RENRILIA.Special.Common;
using RENRILIA.Special.Common.Data;

namespace RENRILIA.Special.DataAccess
{
	/// <summary>
	/// All methods swap commands on the one shared adapter and its cached commands, so an instance
	/// should serve one caller at a time: two overlapping calls would overwrite each other's
	/// SelectCommand or connection.
	/// </summary>
	public class TruckBills : IDisposable
	{
		public TruckBills()
		{
			dsCommand = new SqlDataAdapter();
			#region TableMapping
			// Maps the adapter's default source table name "Table" to the dataset table
			// "TruckBill", which is the table every Fill and Update here reads or writes.
			dsCommand.TableMappings.Add("Table", "TruckBill");
			#endregion
		}

		#region 变量名常量
		/// <summary>
		/// Parameter names used both when building the commands and when setting values; each must
		/// match the stored procedure's parameter name exactly, spelling included.
		/// </summary>
		private const string TRUCKBILLID_PARM = "@TruckBillID";
		private const string TRUCKBILLNO_PARM = "@TruckBillNo";
		private const string CUSTOMERID_PARM = "@CustomerID";
		private const string CUSTOMERCONTACT_PARM = "@CustomerContact";
		private const string CUSTOMERTEL_PARM = "@CustomerTel";
		private const string CUSTOMERFAX_PARM = "@CustomerFax";
		private const string CUSTOMERMOBILE_PARM = "@CustomerMobile";
		private const string CUSTOMERADDRESS_PARM = "@CustomerAddress";
		private const string TRUCKBRAND_PARM = "@TruckBrand";
		private const string TRUCKMODEL_PARM = "@TruckModel";
		private const string ORIGIN_PARM = "@Origin";
		private const string DESTINATION_PARM = "@Destination";
		private const string TRUCKQUANTITY_PARM = "@TruckQuantity";
		private const string UNITPRICE_PARM = "@UnitPrice";
		private const string OTHERPRICE_PARM = "@OtherPrice";
		private const string PAYMODE_PARM = "@PayMode";
		private const string TAXINVOICE_PARM = "@TaxInvoice";
		private const string ISPAYED_PARM = "@IsPayed";
		private const string TRUCKERID_PARM = "@TruckerID";
		private const string TRUCKERCONTACT_PARM = "@TruckerContact";
		private const string TRUCKERTEL_PARM = "@TruckerTel";
		private const string TRUCKERFAX_PARM = "@TruckerFax";
		private const string TRUCKERMOBILE_PARM = "@TruckerMobile";
		private const string TRUCKERADDRESS_PARM = "@TruckerAddress";
		private const string DRIVERNAME_PARM = "@DriverName";
		private const string DRIVERIDNUMBER_PARM = "@DriverIDNumber";
		private const string TRUCKBRANDNUMBER_PARM = "@TruckBrandNumber";
		private const string DRIVERTEL_PARM = "@DriverTel";
		private const string ORIGINCONTACT_PARM = "@OriginContact";
		private const string ORIGINMOBILE_PARM = "@OriginMobile";
		private const string ORIGINTEL_PARM = "@OriginTel";
		private const string DESTINATIONCONTACT_PARM = "@DestinationContact";
		private const string DESTINATIONMOBILE_PARM = "@DestinationMobile";
		private const string DESTINATIONTEL_PARM = "@DestinationTel";
		private const string FREIGHTTOTAL_PARM = "@FreightTotal";
		private const string ISRECEIVEBILL_PARM = "@IsReceiveBill";
		private const string CREATOR_PARM = "@Creator";
		private const string CREATETIME_PARM = "@CreateTime";
		private const string UPDATEID_PARM = "@UpdateID";
		private const string UPDATETIME_PARM = "@UpdateTime";
		private const string TRUCKBILLSTATUSID_PARM = "@TruckBillStatusID";
		private const string MEMO_PARM = "@Memo";
		/// <summary>
		/// Used only by the condition query. It is the sole parameter that command declares.
		/// </summary>
		private const string CONDITION_PARM = "@Condition";



		#endregion

		// Local DataAdapter variables
		private SqlDataAdapter dsCommand = null;

		// Local Command variables
		private SqlCommand loadCommand = null;
		/// <summary>
		/// Each cached command stays null until its builder first runs, and is then kept. Dispose
		/// also reads null as "never built" and skips it.
		/// </summary>
		private SqlCommand loadByIDCommand = null;
		private SqlCommand insertCommand = null;
		private SqlCommand updateCommand = null;
		private SqlCommand deleteCommand = null;

		#region IDisposable Members
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// With no finalizer in this class, only the disposing path has work to do. It releases
		/// managed ADO.NET objects only.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
				return;

			if (dsCommand != null)
			{
				// SelectCommand holds whichever load command ran last, or nothing if no load has
				// run yet.
				if (dsCommand.SelectCommand != null)
				{
					if (dsCommand.SelectCommand.Connection != null)
						dsCommand.SelectCommand.Connection.Dispose();

					dsCommand.SelectCommand.Dispose();
				}
				// Every cached command holds a connection of its own.
				foreach (SqlCommand command in new SqlCommand[] { loadCommand, loadByIDCommand, insertCommand, updateCommand, deleteCommand })
				{
					// A null entry is a command that was never built because its load or save
					// method was never called.
					if (command != null)
					{
						// By this point each command holds its own connection again, because the
						// transactional save restores it in a finally block. Otherwise this line
						// would dispose the caller's connection.
						command.Connection.Dispose();
						command.Dispose();
					}
				}
				dsCommand.Dispose();
				// A null adapter is the disposed marker that the load and save methods check
				// before doing any work.
				dsCommand = null;
			}
		}
		#endregion

		#region Member Access Methods
		/// <summary>
		/// Builds the condition query once. The connection is left closed because
		/// SqlDataAdapter.Fill opens a closed connection and closes it again afterwards.
		/// </summary>
		private SqlCommand GetLoadTruckBillByConditionCommand()
		{
			if (loadCommand == null)
			{
				loadCommand = new SqlCommand("GetTruckBillByCondition", new SqlConnection(GConfiguration.ConnectionString));
				loadCommand.CommandType = CommandType.StoredProcedure;

				// The declared size of the condition string is 2048 characters.
				loadCommand.Parameters.Add(new SqlParameter(CONDITION_PARM, SqlDbType.NVarChar, 2048));
			}

			return loadCommand;
		}
		/// <summary>
		/// Builds the single-bill query once. The bill ID is sent as an NVarChar of size 20, the
		/// same type and size the save commands use for that ID.
		/// </summary>
		private SqlCommand GetLoadTruckBillByTruckBillIDCommand()
		{
			if (loadByIDCommand == null)
			{
				loadByIDCommand = new SqlCommand("GetTruckBillByTruckBillID", new SqlConnection(GConfiguration.ConnectionString));
				loadByIDCommand.CommandType = CommandType.StoredProcedure;

				loadByIDCommand.Parameters.Add(new SqlParameter(TRUCKBILLID_PARM, SqlDbType.NVarChar, 20));
			}

			return loadByIDCommand;
		}

		/// <summary>
		/// Builds the insert command once. Each parameter gets a SourceColumn, so on Update the
		/// adapter fills it from the same-named column of each added row. A "TruckBill" table that
		/// lacks one of these columns makes Update fail.
		/// </summary>
		private SqlCommand GetInsertCommand()
		{
			if (insertCommand == null)
			{
				insertCommand = new SqlCommand("InsertTruckBill", new SqlConnection(GConfiguration.ConnectionString));
				insertCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection p = insertCommand.Parameters;

				// SqlClient matches stored procedure parameters by name, so the names and types
				// here must agree with InsertTruckBill. Declared sizes cap the text fields, for
				// example 60 for contacts and phones and 128 for addresses and the memo.
				p.Add(new SqlParameter(TRUCKBILLID_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(TRUCKBILLNO_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(CUSTOMERCONTACT_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERADDRESS_PARM, SqlDbType.NVarChar, 128));
				p.Add(new SqlParameter(TRUCKBRAND_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKMODEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(ORIGIN_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DESTINATION_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKQUANTITY_PARM, SqlDbType.Decimal));
				p.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal));
				p.Add(new SqlParameter(OTHERPRICE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(PAYMODE_PARM, SqlDbType.NVarChar, 30));
				p.Add(new SqlParameter(TAXINVOICE_PARM, SqlDbType.NVarChar, 30));
				p.Add(new SqlParameter(ISPAYED_PARM, SqlDbType.Bit));
				p.Add(new SqlParameter(TRUCKERID_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(TRUCKERCONTACT_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKERTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKERFAX_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKERMOBILE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKERADDRESS_PARM, SqlDbType.NVarChar, 128));
				p.Add(new SqlParameter(DRIVERNAME_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DRIVERIDNUMBER_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKBRANDNUMBER_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DRIVERTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(ORIGINCONTACT_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(ORIGINMOBILE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(ORIGINTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DESTINATIONCONTACT_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DESTINATIONMOBILE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DESTINATIONTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(FREIGHTTOTAL_PARM, SqlDbType.Decimal));
				p.Add(new SqlParameter(ISRECEIVEBILL_PARM, SqlDbType.Bit));
				p.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				p.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				p.Add(new SqlParameter(TRUCKBILLSTATUSID_PARM, SqlDbType.NVarChar, 10));
				p.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				// The SourceColumn values must match the DataTable's column names exactly. A
				// parameter left unmapped would be sent without a value for every row.
				p[TRUCKBILLID_PARM].SourceColumn = "TruckBillID";
				p[TRUCKBILLNO_PARM].SourceColumn = "TruckBillNo";
				p[CUSTOMERID_PARM].SourceColumn = "CustomerID";
				p[CUSTOMERCONTACT_PARM].SourceColumn = "CustomerContact";
				p[CUSTOMERTEL_PARM].SourceColumn = "CustomerTel";
				p[CUSTOMERFAX_PARM].SourceColumn = "CustomerFax";
				p[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
				p[CUSTOMERADDRESS_PARM].SourceColumn = "CustomerAddress";
				p[TRUCKBRAND_PARM].SourceColumn = "TruckBrand";
				p[TRUCKMODEL_PARM].SourceColumn = "TruckModel";
				p[ORIGIN_PARM].SourceColumn = "Origin";
				p[DESTINATION_PARM].SourceColumn = "Destination";
				p[TRUCKQUANTITY_PARM].SourceColumn = "TruckQuantity";
				p[UNITPRICE_PARM].SourceColumn = "UnitPrice";
				p[OTHERPRICE_PARM].SourceColumn = "OtherPrice";
				p[PAYMODE_PARM].SourceColumn = "PayMode";
				p[TAXINVOICE_PARM].SourceColumn = "TaxInvoice";
				p[ISPAYED_PARM].SourceColumn = "IsPayed";
				p[TRUCKERID_PARM].SourceColumn = "TruckerID";
				p[TRUCKERCONTACT_PARM].SourceColumn = "TruckerContact";
				p[TRUCKERTEL_PARM].SourceColumn = "TruckerTel";
				p[TRUCKERFAX_PARM].SourceColumn = "TruckerFax";
				p[TRUCKERMOBILE_PARM].SourceColumn = "TruckerMobile";
				p[TRUCKERADDRESS_PARM].SourceColumn = "TruckerAddress";
				p[DRIVERNAME_PARM].SourceColumn = "DriverName";
				p[DRIVERIDNUMBER_PARM].SourceColumn = "DriverIDNumber";
				p[TRUCKBRANDNUMBER_PARM].SourceColumn = "TruckBrandNumber";
				p[DRIVERTEL_PARM].SourceColumn = "DriverTel";
				p[ORIGINCONTACT_PARM].SourceColumn = "OriginContact";
				p[ORIGINMOBILE_PARM].SourceColumn = "OriginMobile";
				p[ORIGINTEL_PARM].SourceColumn = "OriginTel";
				p[DESTINATIONCONTACT_PARM].SourceColumn = "DestinationContact";
				p[DESTINATIONMOBILE_PARM].SourceColumn = "DestinationMobile";
				p[DESTINATIONTEL_PARM].SourceColumn = "DestinationTel";
				p[FREIGHTTOTAL_PARM].SourceColumn = "FreightTotal";
				p[ISRECEIVEBILL_PARM].SourceColumn = "IsReceiveBill";
				p[CREATOR_PARM].SourceColumn = "Creator";
				p[CREATETIME_PARM].SourceColumn = "CreateTime";
				p[UPDATEID_PARM].SourceColumn = "UpdateID";
				p[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				p[TRUCKBILLSTATUSID_PARM].SourceColumn = "TruckBillStatusID";
				p[MEMO_PARM].SourceColumn = "Memo";
			}

			return insertCommand;
		}

		/// <summary>
		/// Builds the update command once, with the same parameter set and mappings as the insert
		/// command. SourceVersion keeps its default of Current, so each modified row sends its
		/// current values, its TruckBillID included.
		/// </summary>
		private SqlCommand GetUpdateCommand()
		{
			if (updateCommand == null)
			{
				updateCommand = new SqlCommand("UpdateTruckBill", new SqlConnection(GConfiguration.ConnectionString));
				updateCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection p = updateCommand.Parameters;

				p.Add(new SqlParameter(TRUCKBILLID_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(TRUCKBILLNO_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERID_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(CUSTOMERCONTACT_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERFAX_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERMOBILE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(CUSTOMERADDRESS_PARM, SqlDbType.NVarChar, 128));
				p.Add(new SqlParameter(TRUCKBRAND_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKMODEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(ORIGIN_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DESTINATION_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKQUANTITY_PARM, SqlDbType.Decimal));
				p.Add(new SqlParameter(UNITPRICE_PARM, SqlDbType.Decimal));
				p.Add(new SqlParameter(OTHERPRICE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(PAYMODE_PARM, SqlDbType.NVarChar, 30));
				p.Add(new SqlParameter(TAXINVOICE_PARM, SqlDbType.NVarChar, 30));
				p.Add(new SqlParameter(ISPAYED_PARM, SqlDbType.Bit));
				p.Add(new SqlParameter(TRUCKERID_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(TRUCKERCONTACT_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKERTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKERFAX_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKERMOBILE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKERADDRESS_PARM, SqlDbType.NVarChar, 128));
				p.Add(new SqlParameter(DRIVERNAME_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DRIVERIDNUMBER_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(TRUCKBRANDNUMBER_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DRIVERTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(ORIGINCONTACT_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(ORIGINMOBILE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(ORIGINTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DESTINATIONCONTACT_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DESTINATIONMOBILE_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(DESTINATIONTEL_PARM, SqlDbType.NVarChar, 60));
				p.Add(new SqlParameter(FREIGHTTOTAL_PARM, SqlDbType.Decimal));
				p.Add(new SqlParameter(ISRECEIVEBILL_PARM, SqlDbType.Bit));
				p.Add(new SqlParameter(CREATOR_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(CREATETIME_PARM, SqlDbType.SmallDateTime));
				p.Add(new SqlParameter(UPDATEID_PARM, SqlDbType.NVarChar, 20));
				p.Add(new SqlParameter(UPDATETIME_PARM, SqlDbType.SmallDateTime));
				p.Add(new SqlParameter(TRUCKBILLSTATUSID_PARM, SqlDbType.NVarChar, 10));
				p.Add(new SqlParameter(MEMO_PARM, SqlDbType.NVarChar, 128));

				p[TRUCKBILLID_PARM].SourceColumn = "TruckBillID";
				p[TRUCKBILLNO_PARM].SourceColumn = "TruckBillNo";
				p[CUSTOMERID_PARM].SourceColumn = "CustomerID";
				p[CUSTOMERCONTACT_PARM].SourceColumn = "CustomerContact";
				p[CUSTOMERTEL_PARM].SourceColumn = "CustomerTel";
				p[CUSTOMERFAX_PARM].SourceColumn = "CustomerFax";
				p[CUSTOMERMOBILE_PARM].SourceColumn = "CustomerMobile";
				p[CUSTOMERADDRESS_PARM].SourceColumn = "CustomerAddress";
				p[TRUCKBRAND_PARM].SourceColumn = "TruckBrand";
				p[TRUCKMODEL_PARM].SourceColumn = "TruckModel";
				p[ORIGIN_PARM].SourceColumn = "Origin";
				p[DESTINATION_PARM].SourceColumn = "Destination";
				p[TRUCKQUANTITY_PARM].SourceColumn = "TruckQuantity";
				p[UNITPRICE_PARM].SourceColumn = "UnitPrice";
				p[OTHERPRICE_PARM].SourceColumn = "OtherPrice";
				p[PAYMODE_PARM].SourceColumn = "PayMode";
				p[TAXINVOICE_PARM].SourceColumn = "TaxInvoice";
				p[ISPAYED_PARM].SourceColumn = "IsPayed";
				p[TRUCKERID_PARM].SourceColumn = "TruckerID";
				p[TRUCKERCONTACT_PARM].SourceColumn = "TruckerContact";
				p[TRUCKERTEL_PARM].SourceColumn = "TruckerTel";
				p[TRUCKERFAX_PARM].SourceColumn = "TruckerFax";
				p[TRUCKERMOBILE_PARM].SourceColumn = "TruckerMobile";
				p[TRUCKERADDRESS_PARM].SourceColumn = "TruckerAddress";
				p[DRIVERNAME_PARM].SourceColumn = "DriverName";
				p[DRIVERIDNUMBER_PARM].SourceColumn = "DriverIDNumber";
				p[TRUCKBRANDNUMBER_PARM].SourceColumn = "TruckBrandNumber";
				p[DRIVERTEL_PARM].SourceColumn = "DriverTel";
				p[ORIGINCONTACT_PARM].SourceColumn = "OriginContact";
				p[ORIGINMOBILE_PARM].SourceColumn = "OriginMobile";
				p[ORIGINTEL_PARM].SourceColumn = "OriginTel";
				p[DESTINATIONCONTACT_PARM].SourceColumn = "DestinationContact";
				p[DESTINATIONMOBILE_PARM].SourceColumn = "DestinationMobile";
				p[DESTINATIONTEL_PARM].SourceColumn = "DestinationTel";
				p[FREIGHTTOTAL_PARM].SourceColumn = "FreightTotal";
				p[ISRECEIVEBILL_PARM].SourceColumn = "IsReceiveBill";
				p[CREATOR_PARM].SourceColumn = "Creator";
				p[CREATETIME_PARM].SourceColumn = "CreateTime";
				p[UPDATEID_PARM].SourceColumn = "UpdateID";
				p[UPDATETIME_PARM].SourceColumn = "UpdateTime";
				p[TRUCKBILLSTATUSID_PARM].SourceColumn = "TruckBillStatusID";
				p[MEMO_PARM].SourceColumn = "Memo";
			}

			return updateCommand;
		}

		/// <summary>
		/// Builds the delete command once. It sends only the bill ID, mapped from the TruckBillID
		/// column of each deleted row.
		/// </summary>
		private SqlCommand GetDeleteCommand()
		{
			if (deleteCommand == null)
			{
				deleteCommand = new SqlCommand("DeleteTruckBill", new SqlConnection(GConfiguration.ConnectionString));
				deleteCommand.CommandType = CommandType.StoredProcedure;

				SqlParameterCollection p = deleteCommand.Parameters;

				p.Add(new SqlParameter(TRUCKBILLID_PARM, SqlDbType.NVarChar, 20));

				p[TRUCKBILLID_PARM].SourceColumn = "TruckBillID";
			}

			return deleteCommand;
		}

		#endregion

		#region Load

		/// <summary>
		/// Runs the condition query and returns its rows in a new TruckBillData. Rows land in the
		/// "TruckBill" table, and if the procedure returns none that table is empty, not null.
		/// </summary>
		public TruckBillData LoadTruckBillByCondition(string condition)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			// A new dataset on each call keeps rows from earlier loads out of the result.
			TruckBillData truckbillData = new TruckBillData();

			// Assigning SelectCommand must come before setting the value, because the value is
			// written through the adapter's current SelectCommand.
			dsCommand.SelectCommand = GetLoadTruckBillByConditionCommand();
			dsCommand.SelectCommand.Parameters[CONDITION_PARM].Value = condition;

			try
			{
				dsCommand.Fill(truckbillData, "TruckBill");
			}
			catch (Exception e)
			{
				string errMsg = "TruckBills.LoadTruckBillByCondition:condition=" +
					condition + e.Message.ToString();
				// A failure is logged with the condition text and the error message, then thrown
				// again to the caller, so callers still see the exception.
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			}

			return truckbillData;
		}

		/// <summary>
		/// Loads the bills matching one ID into a new TruckBillData, in the same way as the
		/// condition query but with the ID as the only parameter.
		/// </summary>
		public TruckBillData LoadTruckBillByTruckBillID(string truckbillID)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			TruckBillData truckbillData = new TruckBillData();

			dsCommand.SelectCommand = GetLoadTruckBillByTruckBillIDCommand();
			dsCommand.SelectCommand.Parameters[TRUCKBILLID_PARM].Value = truckbillID;

			try
			{
				dsCommand.Fill(truckbillData, "TruckBill");
			}
			catch (Exception e)
			{
				string errMsg = "TruckBills:LoadTruckBillByTruckBillID:truckbillID="
					+ truckbillID + ":" + e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			}

			return truckbillData;
		}

		#endregion

		#region Update

		/// <summary>
		/// Saves every pending change in the dataset's "TruckBill" table on the commands' own
		/// connections. The adapter runs the insert command for Added rows, the update command for
		/// Modified rows and the delete command for Deleted rows, and skips Unchanged rows. It
		/// returns false if the dataset still reports errors afterwards, and true otherwise.
		/// </summary>
		public bool UpdateTruckBill(DataSet truckbillData)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			// All three commands are attached on each call because the transactional overload uses
			// the same cached objects.
			dsCommand.InsertCommand = GetInsertCommand();
            dsCommand.UpdateCommand = GetUpdateCommand();
            dsCommand.DeleteCommand = GetDeleteCommand();
			

			try
			{
				// A row that fails on the server throws here, because the adapter's
				// ContinueUpdateOnError stays at its default of false; the exception is logged and
				// thrown again.
				dsCommand.Update(truckbillData, "TruckBill");
			}
			catch (Exception e)
			{
				string errMsg = "TruckBills:UpdateTruckBill:"
					+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			}

			// HasErrors covers every table in the dataset, including row errors the caller set
			// before the call. For example, a row with a RowError makes this return false, and
			// that row's errors are cleared first.
			if (truckbillData.HasErrors)
			{
				// Only rows in the "TruckBill" table are cleared here, and AcceptChanges is
				// skipped, so pending changes stay in place for a retry.
				foreach (DataRow dr in truckbillData.Tables["TruckBill"].GetErrors())
					dr.ClearErrors();
				return false;
			}

			// DataSet.AcceptChanges commits pending changes in every table of the dataset, not
			// only "TruckBill", so saved rows become Unchanged and will not be sent again.
			truckbillData.AcceptChanges();
			return true;
		}


		/// <summary>
		/// Saves the "TruckBill" changes on the caller's connection inside the caller's
		/// transaction. The caller must open conn, must pass the transaction that belongs to it,
		/// and must commit or roll back, since this method does neither. Unlike the overload above,
		/// it skips the HasErrors check and the DataSet-wide AcceptChanges. The adapter still
		/// accepts each saved row by default.
		/// </summary>
		public bool UpdateTruckBill(DataSet truckbillData, SqlTransaction tx, SqlConnection conn)
		{
			if (dsCommand == null)
			{
				throw new ObjectDisposedException(GetType().FullName);
			}

			// The cached commands go back to their own connections, outside tx, once the save is done.
			SqlConnection insertConnection = GetInsertCommand().Connection;
			SqlConnection updateConnection = GetUpdateCommand().Connection;
			SqlConnection deleteConnection = GetDeleteCommand().Connection;
			// The getter returns the cached instance itself, so changing its Connection and
			// Transaction changes the shared command. That is why the old connections are saved
			// above and restored below.
			dsCommand.InsertCommand = GetInsertCommand();
			dsCommand.InsertCommand.Connection = conn;

			dsCommand.UpdateCommand = GetUpdateCommand();
			dsCommand.UpdateCommand.Connection = conn;

			dsCommand.DeleteCommand = GetDeleteCommand();
			dsCommand.DeleteCommand.Connection = conn;

			// When the connection has a pending transaction, SqlClient requires each command to
			// carry that transaction, or execution throws InvalidOperationException.
			dsCommand.InsertCommand.Transaction = tx;
			dsCommand.UpdateCommand.Transaction = tx;
			dsCommand.DeleteCommand.Transaction = tx;

			try
			{
				dsCommand.Update(truckbillData, "TruckBill");
			}
			catch (Exception e)
			{
				string errMsg = "TruckBills:UpdateTruckBill:"
					+ e.Message.ToString();
				EventLogHelper.LogFailureAudit(errMsg);
				throw e;
			}
			finally
			{
				// The finally block runs on success and on failure. Without it, later calls to the
				// plain overload would run on the caller's connection, possibly closed or still
				// inside the transaction, and Dispose would dispose that connection.
				dsCommand.InsertCommand.Connection = insertConnection;
				dsCommand.UpdateCommand.Connection = updateConnection;
				dsCommand.DeleteCommand.Connection = deleteConnection;
				dsCommand.InsertCommand.Transaction = null;
				dsCommand.UpdateCommand.Transaction = null;
				dsCommand.DeleteCommand.Transaction = null;
			}

			// Returns true whenever Update does not throw. Failures reach the caller only as
			// exceptions.
			return true;
		}

		#endregion
	}
}
