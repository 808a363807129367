// Stands in for SQL Server, which these machines lack: starts the stand-in on 127.0.0.1 and
// serves until the process is stopped.
using System;
using System.Threading;

namespace SqlServerStandIn
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: dotnet run --project stubs/SqlServer -- <port> <schema file>");
				return 2;
			}

			using (TdsServer server = new TdsServer(int.Parse(args[0]), args[1]))
			{
				server.Start();
				Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
				Thread.Sleep(Timeout.Infinite);
			}
			return 0;
		}
	}
}
