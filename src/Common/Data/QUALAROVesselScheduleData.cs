using System;
using System.Data;

namespace RENRILIA.Special.Common.Data
{
	/// <summary>
	/// Typed DataSet that QUALAROVesselSchedules loads and saves: the QUALAROVesselSchedule table, one column for each
	/// parameter of InsertQUALAROVesselSchedule.
	/// </summary>
	public class QUALAROVesselScheduleData : DataSet
	{
		public QUALAROVesselScheduleData()
		{
			DataColumnCollection columns = Tables.Add("QUALAROVesselSchedule").Columns;
			columns.Add("QUALAROVesselScheduleID", typeof(string));
			columns.Add("Vessel", typeof(string));
			columns.Add("Voyage", typeof(string));
			columns.Add("POD", typeof(string));
			columns.Add("ETD", typeof(DateTime));
			columns.Add("ETA", typeof(DateTime));
			columns.Add("CLSDate", typeof(DateTime));
			columns.Add("Creator", typeof(string));
			columns.Add("CreateDate", typeof(DateTime));
			columns.Add("UpdateID", typeof(string));
			columns.Add("UpdateTime", typeof(DateTime));
			columns.Add("Memo", typeof(string));
		}
	}
}
