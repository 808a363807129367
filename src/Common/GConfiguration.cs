using System.Configuration;

namespace RENRILIA.Special.Common
{
	/// <summary>
	/// Settings of the data-access classes, read from the calling application's config file.
	/// </summary>
	public static class GConfiguration
	{
		/// <summary>
		/// The connection string every command is built with: appSettings key "ConnectionString".
		/// </summary>
		public static string ConnectionString
		{
			get
			{
				return ConfigurationManager.AppSettings["ConnectionString"];
			}
		}
	}
}
