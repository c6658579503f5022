// Stand-in for Microsoft SQL Server: a small TDS server over SQLite, for running and testing this site
// where SQL Server can't be had.
//
// Usage: dotnet stubs/SqlServer/bin/SqlServer.dll <port> <schema.sql>
// It loads the schema (T-SQL, GO-separated batches) into an empty in-memory SQLite database, listens on
// 127.0.0.1:<port>, prints "listening" and serves Mono's System.Data.SqlClient (TDS 7.x, no TLS).
// Tds.cs speaks the protocol, Engine.cs runs T-SQL (parsed by ScriptDom), Translate.cs turns it into SQLite SQL.
// Set SQLSTUB_TRACE=1 to print every request's SQL on stderr.
using System.Net;
using System.Net.Sockets;

namespace SqlServerStub;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2 || !int.TryParse(args[0], out var port))
        {
            Console.Error.WriteLine("usage: SqlServer <port> <schema.sql>");
            return 2;
        }
        var engine = new Engine();
        int failures = engine.LoadScript(File.ReadAllText(args[1]));
        if (failures > 0) Console.Error.WriteLine($"schema: {failures} batch(es) failed (see above)");
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new TdsSession(client, engine).Run(), 16 << 20) { IsBackground = true }.Start();
        }
    }
}
