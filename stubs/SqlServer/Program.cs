// Stand-in for Microsoft SQL Server (not the product): a small TDS 7.4 server on 127.0.0.1 that
// hands the SQL to SQLite through Mono.Data.Sqlite, one database file per catalog name.
// Usage: mono SqlServer.exe [port=1433] [dataFolder=data] [user=sa] [password=123456]
using System;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            string data = args.Length > 1 ? args[1] : "data";
            string user = args.Length > 2 ? args[2] : "sa";
            string password = args.Length > 3 ? args[3] : "123456";
            TdsServer server = new TdsServer(port, data, user, password);
            server.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + server.Port + ", data in " + server.DataFolder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
