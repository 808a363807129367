using System.Diagnostics;

namespace RENRILIA.Base.Common
{
	/// <summary>
	/// Audit log of the data-access classes. The Windows event log is not at hand, so the entries
	/// go to the application's trace listeners.
	/// </summary>
	public static class EventLogHelper
	{
		/// <summary>
		/// Writes a failure-audit entry: the message under the category "FailureAudit".
		/// </summary>
		public static void LogFailureAudit(string message)
		{
			Trace.WriteLine(message, "FailureAudit");
		}
	}
}
