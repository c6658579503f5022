// Runs T-SQL: ScriptDom parses it; control flow (DECLARE/SET/IF/WHILE/EXEC/RETURN/TRY) and stored procedures
// are interpreted here; every query or data change is translated (Translate.cs) and run by SQLite.
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStub;

sealed class SqlError(int number, string message) : Exception(message)
{
    public readonly int Number = number;
}

/// Per-connection state; reset when a pooled connection is reused.
sealed class Conn
{
    public bool NoCount;
    public long? Identity;
    public long RowCount;
    public void Reset() { NoCount = false; Identity = null; RowCount = 0; }
}

sealed class RpcParam { public string Name; public string Type; public object Value; public bool Output; }
sealed class Var { public string Type; public object Value; }
sealed class ProcDef { public string Name; public IList<ProcedureParameter> Params; public IList<TSqlStatement> Body; }
/// A table or view: Base is the table that holds the rows, Identity the IDENTITY column as this object names it.
sealed class ObjInfo { public string Name, Base, Identity; public bool IsView; }
record Arg(string Name, object Value, bool Output);

sealed class Scope
{
    public readonly Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    public bool InProc, NoCount, FmtOnly;
    public int Flow;        // 1 break, 2 continue, 3 return
    public int ReturnValue;
}

sealed class Engine
{
    readonly SqliteConnection db = new("Data Source=:memory:");
    readonly Dictionary<string, ProcDef> procs = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, ObjInfo> objects = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, TSqlScript> parsed = [];
    Conn cur = new();
    int depth;     // procedure / dynamic SQL nesting, limited to 32 as in SQL Server
    long viewRows; // rows written through views (INSTEAD OF triggers count them; SQLite's changes() does not)
    TdsWriter w = new();

    public Engine()
    {
        db.Open();
        db.CreateCollation("tsql", (a, b) => string.Compare(a.TrimEnd(), b.TrimEnd(), StringComparison.OrdinalIgnoreCase));
        db.CreateFunction("getdate", () => Val.Iso(DateTime.Now));
        db.CreateFunction("sysdatetime", () => Val.Iso(DateTime.Now));
        db.CreateFunction("getutcdate", () => Val.Iso(DateTime.UtcNow));
        db.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
        db.CreateFunction("scope_identity", () => cur.Identity);
        db.CreateFunction("tsql_rowcount", () => cur.RowCount);
        db.CreateFunction("tsql_viewrow", () => ++viewRows);
        db.CreateFunction<object, object, object>("tsql_add", Val.Add, true);
        db.CreateFunction<object, object, object, object>("tsql_convert", Val.Convert3, true);
        db.CreateFunction<object, object, object, object>("dateadd", Val.DateAdd, true);
        db.CreateFunction<object, object, object, object>("datediff", Val.DateDiff, true);
        db.CreateFunction<object, object, object>("datepart", Val.DatePart, true);
        // DATENAME here gives the part's number as text, e.g. "1" for the month of a January date,
        // whereas SQL Server gives the name "January".
        db.CreateFunction<object, object, object>("datename", (p, d) => Val.ToText(Val.DatePart(p, d)), true);
        db.CreateFunction<object, object>("year", d => Val.DatePart("year", d), true);
        db.CreateFunction<object, object>("month", d => Val.DatePart("month", d), true);
        db.CreateFunction<object, object>("day", d => Val.DatePart("day", d), true);
        db.CreateFunction<object, object>("len", s => Val.ToText(s) is string t ? (long)t.TrimEnd().Length : null, true);
        // Every non-binary value counts two bytes per character in this stub; SQL Server counts
        // one byte per character for char and varchar, so DATALENGTH('abc') is 3 there and 6 here.
        db.CreateFunction<object, object>("datalength", s => Val.Norm(s) switch { null => null, byte[] b => (long)b.Length, var o => (long)Val.ToText(o).Length * 2 }, true);
        // A negative length is clamped to 0 and gives an empty string here, where SQL Server's
        // LEFT and RIGHT raise an invalid length error.
        db.CreateFunction<object, object, object>("tsql_left", (s, n) => Val.ToText(s) is string t && Val.ToLong(n) is long k ? t[..(int)Math.Clamp(k, 0, t.Length)] : null, true);
        db.CreateFunction<object, object, object>("tsql_right", (s, n) => Val.ToText(s) is string t && Val.ToLong(n) is long k ? t[(t.Length - (int)Math.Clamp(k, 0, t.Length))..] : null, true);
        // A negative count gives an empty string here; SQL Server's REPLICATE returns NULL.
        db.CreateFunction<object, object, object>("replicate", (s, n) => Val.ToText(s) is string t && Val.ToLong(n) is long k ? string.Concat(Enumerable.Repeat(t, (int)Math.Max(k, 0))) : null, true);
        // Likewise a negative SPACE count gives an empty string here, where SQL Server returns
        // NULL.
        db.CreateFunction<object, object>("space", n => Val.ToLong(n) is long k ? new string(' ', (int)Math.Max(k, 0)) : null, true);
        db.CreateFunction<object, object>("isnumeric", s => Val.ToDouble(s) != null ? 1L : 0L, true);
        db.CreateFunction("charindex", (object[] a) =>
        {
            if (Val.ToText(a[0]) is not string find || Val.ToText(a[1]) is not string s) return null;
            int start = a.Length > 2 && Val.ToLong(a[2]) is long st && st > 1 ? (int)Math.Min(st - 1, s.Length) : 0;
            return (object)(long)(s.IndexOf(find, start, StringComparison.OrdinalIgnoreCase) + 1);
        }, true);
        db.CreateFunction("object_id", (object[] a) =>
        {
            string n = Val.ToText(a[0])?.Split('.')[^1].Trim('[', ']');
            // The id is a hash of the lower-cased name, not a stored object id. .NET randomizes
            // string hashes per process, so the same object gets a different id in another run. A
            // second (object type) argument is ignored, while SQL Server filters by it.
            return n != null && (objects.ContainsKey(n) || procs.ContainsKey(n)) ? (object)(long)(n.ToLowerInvariant().GetHashCode() & 0x7FFFFFFF) : null;
        });
    }

    // ---- entry points ----

    public int LoadScript(string text)
    {
        int failures = 0;
        foreach (var batch in Regex.Split(text, @"^\s*GO\s*(?:--.*)?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            if (string.IsNullOrWhiteSpace(batch)) continue;
            lock (this)
            {
                cur = new Conn(); w = new TdsWriter();
                try { RunText(batch, new Scope()); }
                catch (Exception e)
                {
                    failures++;
                    Console.Error.WriteLine($"schema error: {(e is SqlError ? "" : e.GetType().Name + ": ")}{e.Message}\n  in batch: {batch.Trim()[..Math.Min(batch.Trim().Length, 300)]}");
                }
            }
        }
        return failures;
    }

    public void ExecBatch(string sql, Conn conn, TdsWriter writer)
    {
        lock (this)
        {
            cur = conn; w = writer;
            var sc = new Scope { NoCount = conn.NoCount };
            try
            {
                RunText(sql, sc);
                w.FinishBatch(0);
            }
            catch (Exception e)
            {
                Fail(e);
                w.FinishBatch(2);
            }
            conn.NoCount = sc.NoCount;
        }
    }

    public void ExecRpc(string name, List<RpcParam> ps, Conn conn, TdsWriter writer)
    {
        lock (this)
        {
            cur = conn; w = writer;
            try
            {
                var args = ps.Select(p => new Arg(p.Name, p.Value, p.Output)).ToList();
                string bare = BareName(name);
                Dictionary<string, object> outs;
                int status = 0;
                if (bare.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) outs = ExecuteSql(args, conn.NoCount);
                else if (bare.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase)) { conn.Reset(); outs = []; }
                else
                {
                    var pd = procs.GetValueOrDefault(bare) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
                    status = CallProc(pd, args, conn.NoCount, out outs);
                }
                w.ReturnStatus(status);
                for (int i = 0; i < ps.Count; i++)
                    if (ps[i].Output && outs.TryGetValue(Key(ps[i].Name), out var v))
                        w.ReturnValue(i, ps[i].Name, Val.ColFor(ps[i].Type ?? "nvarchar"), v);
                w.Done(0xFE, 0, 0, 0, more: false);
            }
            catch (Exception e)
            {
                Fail(e);
                w.Done(0xFE, 2, 0, 0, more: false);
            }
        }
    }

    void Fail(Exception e)
    {
        var err = e as SqlError ?? new SqlError(50000, e.GetType().Name + ": " + e.Message);
        if (e is not SqlError) Console.Error.WriteLine("stand-in: " + e);
        w.Error(err.Number, err.Message);
    }

    static string BareName(string name) => name.Split('.')[^1].Trim('[', ']', '"');
    static string Key(string name) => (name ?? "").TrimStart('@').ToLowerInvariant();

    // ---- parsing and control flow ----

    TSqlScript Parse(string sql)
    {
        if (parsed.TryGetValue(sql, out var s)) return s;
        var frag = new TSql160Parser(true).Parse(new StringReader(sql), out var errors);
        if (errors.Count > 0) throw new SqlError(errors[0].Number == 46010 ? 102 : errors[0].Number, errors[0].Message + $" (line {errors[0].Line})");
        if (parsed.Count > 2000) parsed.Clear();
        return parsed[sql] = (TSqlScript)frag;
    }

    void RunText(string sql, Scope sc)
    {
        var script = Parse(sql);
        Nested(() => { foreach (var b in script.Batches) { Run(b.Statements, sc); sc.Flow = 0; } });
    }

    void Nested(Action a)
    {
        if (depth >= 32) throw new SqlError(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32).");
        depth++;
        try { a(); } finally { depth--; }
    }

    void Run(IList<TSqlStatement> list, Scope sc)
    {
        foreach (var s in list)
        {
            Exec(s, sc);
            if (sc.Flow != 0) return;
        }
    }

    void Exec(TSqlStatement s, Scope sc)
    {
        switch (s)
        {
            case BeginEndBlockStatement b: Run(b.StatementList.Statements, sc); break;
            case DeclareVariableStatement d:
                foreach (var v in d.Declarations)
                {
                    string type = Tx.TypeName(v.DataType);
                    sc.Vars[Key(v.VariableName.Value)] = new Var { Type = type, Value = v.Value != null ? Val.Coerce(Eval(v.Value, sc), type) : null };
                }
                break;
            case SetVariableStatement sv:
            {
                if (sv.Expression == null) throw new SqlError(8016, "this SET statement is not supported by this stand-in");
                var v = Variable(sc, sv.Variable.Name);
                v.Value = Val.Coerce(Eval(sv.Expression, sc, sv.AssignmentKind, sv.Variable.Name), v.Type);
                break;
            }
            case IfStatement i:
                if (Cond(i.Predicate, sc)) Exec(i.ThenStatement, sc);
                else if (i.ElseStatement != null) Exec(i.ElseStatement, sc);
                break;
            case WhileStatement wh:
                for (int n = 0; Cond(wh.Predicate, sc); n++)
                {
                    // SQL Server sets no such limit; here a loop past a million passes stops with
                    // error 50000.
                    if (n > 1_000_000) throw new SqlError(50000, "WHILE loop ran more than a million times");
                    Exec(wh.Statement, sc);
                    if (sc.Flow == 1) { sc.Flow = 0; break; }
                    if (sc.Flow == 2) sc.Flow = 0;
                    if (sc.Flow == 3) break;
                }
                break;
            case BreakStatement: sc.Flow = 1; break;
            case ContinueStatement: sc.Flow = 2; break;
            case ReturnStatement r:
                sc.ReturnValue = r.Expression != null ? (int)(Val.ToLong(Eval(r.Expression, sc)) ?? 0) : 0;
                sc.Flow = 3;
                break;
            case TryCatchStatement tc:
                try { Run(tc.TryStatements.Statements, sc); }
                catch (SqlError) { Run(tc.CatchStatements.Statements, sc); }
                break;
            case RaiseErrorStatement re:
                // Severity 10 or less is dropped silently here, while SQL Server sends it to the
                // client as an informational message. Arguments after the state are not
                // substituted into %d or %s placeholders, and a numeric message id is not looked
                // up.
                if ((Val.ToLong(Eval(re.SecondParameter, sc)) ?? 16) > 10)
                    throw new SqlError(50000, Val.ToText(Eval(re.FirstParameter, sc)) ?? "");
                break;
            case ThrowStatement th:
                // THROW with no arguments inside CATCH rethrows the caught error in SQL Server; in
                // this stub it raises error 50000 with the text "error".
                throw new SqlError(th.ErrorNumber != null ? (int)(Val.ToLong(Eval(th.ErrorNumber, sc)) ?? 50000) : 50000, th.Message != null ? Val.ToText(Eval(th.Message, sc)) : "error");
            // Only NOCOUNT and FMTONLY are acted on; other options such as ANSI_NULLS or
            // XACT_ABORT are accepted but have no effect here, unlike SQL Server.
            case PredicateSetStatement ps:
                if (ps.Options.HasFlag(SetOptions.NoCount)) sc.NoCount = ps.IsOn;
                if (ps.Options.HasFlag(SetOptions.FmtOnly)) sc.FmtOnly = ps.IsOn;
                break;
            case ExecuteStatement es: Execute(es, sc); break;
            case SelectStatement sel: Select(sel, sc); break;
            case ProcedureStatementBody pb:
            {
                string name = pb.ProcedureReference.Name.BaseIdentifier.Value;
                if (pb is CreateProcedureStatement && procs.ContainsKey(name)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
                procs[name] = new ProcDef { Name = name, Params = pb.Parameters, Body = pb.StatementList?.Statements ?? [] };
                break;
            }
            case CreateTableStatement ct: CreateTable(ct); Done(sc, 0, 0, 0); break;
            case CreateViewStatement cv: CreateView(cv); Done(sc, 0, 0, 0); break;
            case DropObjectsStatement drop:
                foreach (var o in drop.Objects)
                {
                    string name = o.BaseIdentifier.Value;
                    if (drop is DropProcedureStatement) { if (!procs.Remove(name) && !drop.IsIfExists) throw new SqlError(3701, $"Cannot drop the procedure '{name}', because it does not exist."); continue; }
                    string kind = drop is DropViewStatement ? "VIEW" : drop is DropTableStatement ? "TABLE" : throw new SqlError(8016, "this DROP is not supported by this stand-in");
                    if (!objects.ContainsKey(name) && !drop.IsIfExists) throw new SqlError(3701, $"Cannot drop the {kind.ToLowerInvariant()} '{name}', because it does not exist or you do not have permission.");
                    Sqlite($"DROP {kind} IF EXISTS {Tx.Quote(name)}");
                    if (kind == "TABLE") Sqlite("DELETE FROM sqlite_sequence WHERE name = " + Lit(name));
                    objects.Remove(name);
                }
                break;
            case TruncateTableStatement tt:
            {
                string name = tt.TableName.BaseIdentifier.Value;
                Sqlite($"DELETE FROM {Tx.Quote(name)}");
                // Deleting the sequence row makes the next identity 1 even when CREATE TABLE gave
                // another seed; SQL Server's TRUNCATE restarts at the declared seed.
                Sqlite("DELETE FROM sqlite_sequence WHERE name = " + Lit(name));
                break;
            }
            case AlterTableAddTableElementStatement at:
                if (at.Definition.TableConstraints.Any(k => k is DefaultConstraintDefinition))
                    throw new SqlError(8016, "ALTER TABLE ... ADD DEFAULT ... FOR is not supported by this stand-in: write DEFAULT in CREATE TABLE");
                foreach (var cd in at.Definition.ColumnDefinitions)
                    Sqlite($"ALTER TABLE {Tx.Quote(at.SchemaObjectName.BaseIdentifier.Value)} ADD COLUMN {ColumnSql(cd, false)}");
                break;
            // All of these are accepted and do nothing in this stub: ROLLBACK undoes no change,
            // PRINT sends no message, CREATE INDEX builds no index (so a UNIQUE index is not
            // enforced), and GOTO does not jump.
            case CreateIndexStatement or AlterTableConstraintModificationStatement or PrintStatement or SetIdentityInsertStatement
                or BeginTransactionStatement or CommitTransactionStatement or RollbackTransactionStatement or SaveTransactionStatement
                or UseStatement or SetTransactionIsolationLevelStatement or SetCommandStatement or GoToStatement or LabelStatement:
                break;
            case InsertStatement or UpdateStatement or DeleteStatement: Dml(s, sc); break;
            default: throw new SqlError(8016, $"{s.GetType().Name} is not supported by this stand-in");
        }
    }

    Var Variable(Scope sc, string name) =>
        sc.Vars.GetValueOrDefault(Key(name)) ?? throw new SqlError(137, $"Must declare the scalar variable \"{name}\".");

    // ---- running SQL in SQLite ----

    SqliteCommand Command(string sql, HashSet<string> vars, Scope sc)
    {
        var c = db.CreateCommand();
        c.CommandText = sql;
        foreach (var v in vars)
        {
            c.Parameters.AddWithValue("@" + v, Variable(sc, "@" + v).Value ?? DBNull.Value);
        }
        return c;
    }

    static SqlError Map(SqliteException e)
    {
        string m = e.Message.Replace("SQLite Error " + e.SqliteErrorCode + ": ", "").Trim('\'', ' ', '.');
        if (m.StartsWith("no such table: ")) return new SqlError(208, $"Invalid object name '{m[15..]}'.");
        if (m.StartsWith("no such column: ")) return new SqlError(207, $"Invalid column name '{m[16..]}'.");
        if (m.StartsWith("UNIQUE constraint failed")) return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE constraint: cannot insert duplicate key (" + m + ").");
        if (m.StartsWith("NOT NULL constraint failed: ")) return new SqlError(515, $"Cannot insert the value NULL into column '{m[28..]}'; column does not allow nulls. INSERT fails.");
        return new SqlError(50000, m);
    }

    void Sqlite(string sql)
    {
        using var c = db.CreateCommand();
        c.CommandText = sql;
        try { c.ExecuteNonQuery(); }
        catch (SqliteException e) { throw Map(e); }
    }

    static string Lit(string s) => "'" + s.Replace("'", "''") + "'";

    object Scalar(string sql, HashSet<string> vars, Scope sc)
    {
        using var c = Command(sql, vars, sc);
        try { return Val.Norm(c.ExecuteScalar()); }
        catch (SqliteException e) { throw Map(e); }
    }

    object Eval(ScalarExpression e, Scope sc, AssignmentKind kind = AssignmentKind.Equals, string target = null)
    {
        if (e == null) return null;
        if (e is NullLiteral) return null;
        if (kind == AssignmentKind.Equals && e is StringLiteral sl) return sl.Value;
        if (kind == AssignmentKind.Equals && e is IntegerLiteral il && long.TryParse(il.Value, out var l)) return l;
        if (kind == AssignmentKind.Equals && e is VariableReference vr) return Variable(sc, vr.Name).Value;
        var sql = Tx.Sql(this, e, out var vars);
        if (kind != AssignmentKind.Equals)
        {
            string t = "@" + Key(target);
            vars.Add(Key(target));
            sql = kind switch
            {
                AssignmentKind.AddEquals => $"tsql_add({t}, ({sql}))", AssignmentKind.SubtractEquals => $"{t} - ({sql})",
                AssignmentKind.MultiplyEquals => $"{t} * ({sql})", AssignmentKind.DivideEquals => $"{t} / ({sql})",
                _ => throw new SqlError(8016, "this compound assignment is not supported by this stand-in")
            };
        }
        return Scalar("SELECT " + sql, vars, sc);
    }

    bool Cond(BooleanExpression p, Scope sc)
    {
        var sql = Tx.Sql(this, p, out var vars);
        return Val.ToLong(Scalar($"SELECT CASE WHEN {sql} THEN 1 ELSE 0 END", vars, sc)) == 1;
    }

    void Done(Scope sc, int status, int curCmd, long count) => w.Done(sc.InProc ? 0xFF : 0xFD, status, curCmd, count);

    void Dml(TSqlStatement s, Scope sc)
    {
        var sql = Tx.Sql(this, s, out var vars);
        long n;
        viewRows = 0;
        using (var c = Command(sql, vars, sc))
        {
            try { n = c.ExecuteNonQuery() + viewRows; }
            catch (SqliteException e) { throw Map(e); }
        }
        cur.RowCount = n;
        // SCOPE_IDENTITY here is the base table's highest sequence value, kept per connection
        // rather than per scope. An insert inside a called procedure therefore changes what the
        // caller reads afterwards, whereas SQL Server keeps the caller's own last insert.
        if (s is InsertStatement ins && n > 0 && ins.InsertSpecification.Target is NamedTableReference t
            && objects.GetValueOrDefault(t.SchemaObject.BaseIdentifier.Value) is { } o && objects.GetValueOrDefault(o.Base)?.Identity != null)
        {
            using var c = db.CreateCommand();
            c.CommandText = "SELECT seq FROM sqlite_sequence WHERE name = " + Lit(o.Base) + " COLLATE NOCASE";
            cur.Identity = Val.ToLong(c.ExecuteScalar());
        }
        Done(sc, sc.NoCount ? 0 : 0x10, s is InsertStatement ? 0xC3 : s is UpdateStatement ? 0xC5 : 0xC4, n);
    }

    void Select(SelectStatement s, Scope sc)
    {
        if (s.Into != null) throw new SqlError(8016, "SELECT ... INTO is not supported by this stand-in");
        var qs = s.QueryExpression as QuerySpecification;
        var sql = Tx.Sql(this, s, out var vars);
        var (cols, rows) = Read(sql, vars, sc, qs);
        if (qs != null && qs.SelectElements.Any(e => e is SelectSetVariable))
        {
            cur.RowCount = rows.Count;
            if (rows.Count == 0) return;
            var last = rows[^1];
            int i = 0;
            foreach (SelectSetVariable ssv in qs.SelectElements)
            {
                var v = Variable(sc, ssv.Variable.Name);
                v.Value = Val.Coerce(last[i++], v.Type);
            }
            return;
        }
        cur.RowCount = rows.Count;
        w.ColMetadata(cols);
        if (!sc.FmtOnly) foreach (var r in rows) w.Row(cols, r);
        Done(sc, sc.NoCount ? 0 : 0x10, 0xC1, sc.FmtOnly ? 0 : rows.Count);
    }

    (List<Col>, List<object[]>) Read(string sql, HashSet<string> vars, Scope sc, QuerySpecification qs)
    {
        using var c = Command(sql, vars, sc);
        try
        {
            using var r = c.ExecuteReader();
            int n = r.FieldCount;
            var rows = new List<object[]>();
            var decl = new string[n];
            while (r.Read())
            {
                if (rows.Count == 0) for (int i = 0; i < n; i++) decl[i] = r.GetDataTypeName(i);
                var row = new object[n];
                r.GetValues(row);
                rows.Add(row);
            }
            if (rows.Count == 0)
                for (int i = 0; i < n; i++)
                    try { decl[i] = r.GetDataTypeName(i); } catch (InvalidOperationException) { }
            var hints = Hints(qs, n, sc);
            var cols = new List<Col>();
            for (int i = 0; i < n; i++)
                cols.Add(Decide(hints[i].name ?? r.GetName(i), decl[i], hints[i].type, rows.Select(x => Val.Norm(x[i]))));
            return (cols, rows);
        }
        catch (SqliteException e) { throw Map(e); }
    }

    /// Names and types that the SELECT list tells: '' for an unnamed expression, CAST/CONVERT/CONCAT/variable types.
    (string name, string type)[] Hints(QuerySpecification qs, int n, Scope sc)
    {
        var result = new (string, string)[n];
        if (qs == null) return result;
        var els = qs.SelectElements;
        int star = els.ToList().FindIndex(e => e is SelectStarExpression);
        for (int j = 0; j < els.Count; j++)
        {
            int ordinal = star < 0 || j < star ? j : n - (els.Count - j);
            if (j == star || ordinal < 0 || ordinal >= n || els[j] is not SelectScalarExpression se) continue;
            string type = se.Expression switch
            {
                CastCall cc => Tx.TypeName(cc.DataType),
                ConvertCall cv => Tx.TypeName(cv.DataType),
                VariableReference v => sc.Vars.GetValueOrDefault(Key(v.Name))?.Type,
                FunctionCall f when f.FunctionName.Value.ToLowerInvariant() is "getdate" or "dateadd" or "getutcdate" or "sysdatetime" => "datetime",
                FunctionCall f when f.FunctionName.Value.ToLowerInvariant() == "concat" => "nvarchar",
                _ => null
            };
            string name = se.ColumnName == null && se.Expression is not ColumnReferenceExpression ? "" : null;
            result[ordinal] = (name, type);
        }
        return result;
    }

    static Col Decide(string name, string decl, string hint, IEnumerable<object> values)
    {
        string t = hint ?? (decl is null or "INTEGER" or "REAL" or "TEXT" or "BLOB" ? null : decl);
        if (t != null)
        {
            var c = Val.ColFor(t, name);
            bool ok = c.Kind switch
            {
                K.Int or K.Bit or K.Float or K.Dec => values.All(v => v is null || Val.ToDouble(v) != null),
                K.Date => values.All(v => v is null || Val.ToDate(v) != null),
                _ => true
            };
            if (ok && c.Kind == K.Int && c.Size < 8 && values.Any(v => v != null && Math.Abs(Val.ToLong(v).Value) > int.MaxValue)) c.Size = 8;
            if (ok) { c.Max = c.Kind == K.Str && values.Any(v => Val.ToText(v)?.Length > 4000); return c; }
        }
        // A column with no hint and no declared type, having no rows or only NULLs, is reported as
        // a 4-byte int, while SQL Server reports the expression's own type.
        var col = new Col { Name = name, Kind = K.Int, Size = 4 };
        bool str = false, real = false, bin = false, big = false;
        foreach (var v in values)
        {
            switch (v)
            {
                case string s: str = true; if (s.Length > 4000) col.Max = true; break;
                case double: real = true; break;
                case byte[]: bin = true; break;
                case long l when l is > int.MaxValue or < int.MinValue: big = true; break;
            }
        }
        if (str && values.All(v => v is null || v is string s && Val.IsIso(s))) col.Kind = K.Date; // e.g. MAX(datetime column)
        else if (str) col.Kind = K.Str;
        else if (bin) col.Kind = K.Bin;
        else if (real) { col.Kind = K.Float; col.Size = 8; }
        else if (big) col.Size = 8;
        return col;
    }

    // ---- EXEC, procedures, sp_executesql ----

    void Execute(ExecuteStatement es, Scope sc)
    {
        var spec = es.ExecuteSpecification;
        switch (spec.ExecutableEntity)
        {
            case ExecutableStringList sl:
                string sql = string.Concat(sl.Strings.Select(x => Val.ToText(Eval(x, sc))));
                RunText(sql, new Scope { InProc = sc.InProc, NoCount = sc.NoCount });
                break;
            case ExecutableProcedureReference pr:
            {
                var name = pr.ProcedureReference?.ProcedureReference?.Name?.BaseIdentifier.Value
                    ?? throw new SqlError(8016, "EXEC of a procedure named by a variable is not supported by this stand-in");
                var args = pr.Parameters.Select(p => new Arg(p.Variable?.Name, Eval(p.ParameterValue, sc), p.IsOutput)).ToList();
                Dictionary<string, object> outs;
                int status = 0;
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) outs = ExecuteSql(args, sc.NoCount);
                else
                {
                    var pd = procs.GetValueOrDefault(name) ?? throw new SqlError(2812, $"Could not find stored procedure '{name}'.");
                    status = CallProc(pd, args, sc.NoCount, out outs);
                }
                for (int i = 0; i < args.Count; i++)
                    if (args[i].Output && pr.Parameters[i].ParameterValue is VariableReference vr && outs.TryGetValue(args[i].Name != null ? Key(args[i].Name) : "#" + i, out var v))
                    {
                        var target = Variable(sc, vr.Name);
                        target.Value = Val.Coerce(v, target.Type);
                    }
                if (spec.Variable != null) Variable(sc, spec.Variable.Name).Value = (long)status;
                break;
            }
            default: throw new SqlError(8016, "this EXEC form is not supported by this stand-in");
        }
    }

    int CallProc(ProcDef pd, List<Arg> args, bool noCount, out Dictionary<string, object> outs)
    {
        var sc = new Scope { InProc = true, NoCount = noCount };
        int pos = 0;
        var positional = new Dictionary<string, string>();
        foreach (var a in args)
        {
            if (string.IsNullOrEmpty(a.Name) && pos < pd.Params.Count) positional["#" + pos] = Key(pd.Params[pos].VariableName.Value);
            // Positional arguments may follow named ones here and take the next unused position;
            // SQL Server rejects a positional argument after a named one.
            var p = string.IsNullOrEmpty(a.Name)
                ? (pos < pd.Params.Count ? pd.Params[pos++] : throw new SqlError(8144, $"Procedure or function {pd.Name} has too many arguments specified."))
                : pd.Params.FirstOrDefault(x => Key(x.VariableName.Value) == Key(a.Name)) ?? throw new SqlError(8145, $"@{Key(a.Name)} is not a parameter for procedure {pd.Name}.");
            string type = Tx.TypeName(p.DataType);
            sc.Vars[Key(p.VariableName.Value)] = new Var { Type = type, Value = Val.Coerce(a.Value, type) };
        }
        foreach (var p in pd.Params)
        {
            if (sc.Vars.ContainsKey(Key(p.VariableName.Value))) continue;
            if (p.Value == null) throw new SqlError(201, $"Procedure or function '{pd.Name}' expects parameter '{p.VariableName.Value}', which was not supplied.");
            string type = Tx.TypeName(p.DataType);
            sc.Vars[Key(p.VariableName.Value)] = new Var { Type = type, Value = Val.Coerce(Eval(p.Value, new Scope()), type) };
        }
        Nested(() => Run(pd.Body, sc));
        outs = pd.Params.Where(p => p.Modifier == ParameterModifier.Output).ToDictionary(p => Key(p.VariableName.Value), p => sc.Vars[Key(p.VariableName.Value)].Value);
        foreach (var (k, name) in positional) if (outs.TryGetValue(name, out var v)) outs[k] = v;
        return sc.ReturnValue;
    }

    /// sp_executesql @stmt, @params, @p1 = v1, ...
    Dictionary<string, object> ExecuteSql(List<Arg> args, bool noCount)
    {
        if (args.Count == 0 || Val.ToText(args[0].Value) is not string stmt) throw new SqlError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
        var decls = new List<(string name, string type)>();
        if (args.Count > 1 && Val.ToText(args[1].Value) is string d)
        {
            int depth = 0, start = 0;
            for (int i = 0; i <= d.Length; i++)
            {
                if (i < d.Length && d[i] == '(') depth++;
                if (i < d.Length && d[i] == ')') depth--;
                if (i < d.Length && (d[i] != ',' || depth > 0)) continue;
                var part = Regex.Replace(d[start..i].Trim(), @"\s+(output|out)$", "", RegexOptions.IgnoreCase);
                start = i + 1;
                var m = Regex.Match(part, @"^(@\S+)\s+(.+)$");
                if (m.Success) decls.Add((Key(m.Groups[1].Value), m.Groups[2].Value.Trim()));
            }
        }
        var sc = new Scope { InProc = true, NoCount = noCount };
        int pos = 0;
        var positional = new Dictionary<string, string>();
        foreach (var a in args.Skip(2))
        {
            if (string.IsNullOrEmpty(a.Name) && pos < decls.Count) positional["#" + (pos + 2)] = decls[pos].name;
            string key = string.IsNullOrEmpty(a.Name) ? (pos < decls.Count ? decls[pos++].name : throw new SqlError(8144, "sp_executesql: too many arguments specified.")) : Key(a.Name);
            string type = decls.FirstOrDefault(x => x.name == key).type;
            sc.Vars[key] = new Var { Type = type, Value = Val.Coerce(a.Value, type) };
        }
        foreach (var (name, type) in decls)
            if (!sc.Vars.ContainsKey(name)) throw new SqlError(8178, $"The parameterized query '({args[1].Value})' expects the parameter '@{name}', which was not supplied.");
        RunText(stmt, sc);
        var outs = sc.Vars.ToDictionary(x => x.Key, x => x.Value.Value);
        foreach (var (k, name) in positional) outs[k] = outs[name];
        return outs;
    }

    // ---- schema: tables and views ----

    public string IdentityOf(string name) => objects.GetValueOrDefault(name)?.Identity;

    public List<string> ColumnsOf(string name)
    {
        using var c = db.CreateCommand();
        c.CommandText = $"PRAGMA table_info({Tx.Quote(name)})";
        using var r = c.ExecuteReader();
        var cols = new List<string>();
        while (r.Read()) cols.Add(r.GetString(1));
        return cols;
    }

    string ColumnSql(ColumnDefinition cd, bool primaryKey)
    {
        if (cd.ComputedColumnExpression != null)
            return $"{Tx.Quote(cd.ColumnIdentifier.Value)} AS ({Tx.Sql(this, cd.ComputedColumnExpression, out _)})";
        string type = cd.DataType != null ? Tx.TypeName(cd.DataType) : "nvarchar";
        var sql = Tx.Quote(cd.ColumnIdentifier.Value) + " ";
        if (cd.IdentityOptions != null) sql += "integer PRIMARY KEY AUTOINCREMENT";
        else
        {
            sql += type.Replace('(', '_').Replace(',', '_').TrimEnd(')');
            // SQLite lets a PRIMARY KEY column that is not an integer identity hold NULL unless
            // NOT NULL is also written; SQL Server always makes primary key columns NOT NULL.
            if (primaryKey) sql += " PRIMARY KEY";
        }
        foreach (var k in cd.Constraints)
        {
            if (k is NullableConstraintDefinition { Nullable: false }) sql += " NOT NULL";
            if (k is UniqueConstraintDefinition { IsPrimaryKey: false }) sql += " UNIQUE";
        }
        if (Val.ColFor(type).Kind == K.Str && cd.IdentityOptions == null) sql += " COLLATE tsql";
        if (cd.DefaultConstraint != null) sql += $" DEFAULT ({Tx.Sql(this, cd.DefaultConstraint.Expression, out _)})";
        return sql;
    }

    void CreateTable(CreateTableStatement ct)
    {
        string name = ct.SchemaObjectName.BaseIdentifier.Value;
        // Unlike a SQL Server #temp table, which belongs to one session, this table is seen by
        // every connection and lasts until it is dropped or created again.
        if (name.StartsWith('#') && objects.Remove(name)) Sqlite($"DROP TABLE {Tx.Quote(name)}"); // #temp: a plain table, replaced when made again
        if (objects.ContainsKey(name)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        var defs = ct.Definition.ColumnDefinitions;
        var identity = defs.FirstOrDefault(c => c.IdentityOptions != null);
        var parts = new List<string>();
        var tablePk = ct.Definition.TableConstraints.OfType<UniqueConstraintDefinition>().FirstOrDefault(u => u.IsPrimaryKey);
        var pkCols = tablePk?.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers[^1].Value).ToList() ?? [];
        foreach (var cd in defs)
        {
            bool colPk = cd.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey);
            if (colPk && identity != null && cd != identity) parts.Add(ColumnSql(cd, false).Replace(" COLLATE", " UNIQUE COLLATE"));
            else parts.Add(ColumnSql(cd, colPk && identity == null));
        }
        bool pkIsIdentity = identity != null && pkCols.Count == 1 && pkCols[0].Equals(identity.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase);
        if (pkCols.Count > 0 && !pkIsIdentity)
            parts.Add((identity != null ? "UNIQUE (" : "PRIMARY KEY (") + string.Join(", ", pkCols.Select(Tx.Quote)) + ")");
        foreach (var u in ct.Definition.TableConstraints.OfType<UniqueConstraintDefinition>().Where(u => !u.IsPrimaryKey))
            parts.Add("UNIQUE (" + string.Join(", ", u.Columns.Select(c => Tx.Quote(c.Column.MultiPartIdentifier.Identifiers[^1].Value))) + ")");
        Sqlite($"CREATE TABLE {Tx.Quote(name)} (\n  {string.Join(",\n  ", parts)}\n)");
        // Only the seed is applied; the increment is ignored and ids rise by 1, so IDENTITY(100,
        // 10) gives 100, 101, … here and 100, 110, … in SQL Server.
        if (identity?.IdentityOptions.IdentitySeed != null && Val.ToLong(Eval(identity.IdentityOptions.IdentitySeed, new Scope())) is long seed && seed != 1)
            Sqlite($"INSERT INTO sqlite_sequence (name, seq) VALUES ({Lit(name)}, {seed - 1})");
        objects[name] = new ObjInfo { Name = name, Base = name, Identity = identity?.ColumnIdentifier.Value };

        // SQL Server converts what is written to a typed column ('True' into bit, '12/01/2026' into datetime,
        // 87.555 into decimal(5,2)); these triggers do the same for values that are not yet in canonical form.
        var conds = new List<string>();
        var sets = new List<string>();
        foreach (var cd in defs.Where(c => c != identity && c.DataType != null))
        {
            string type = Tx.TypeName(cd.DataType), n = "NEW." + Tx.Quote(cd.ColumnIdentifier.Value);
            var col = Val.ColFor(type);
            string cond = col.Kind switch
            {
                K.Int => $"typeof({n}) NOT IN ('integer', 'null')",
                K.Bit => $"typeof({n}) NOT IN ('integer', 'null') OR {n} NOT IN (0, 1)",
                K.Float => $"typeof({n}) = 'text'",
                K.Dec => $"typeof({n}) = 'text' OR (typeof({n}) = 'real' AND {n} <> round({n}, {col.Scale}))",
                K.Date => $"typeof({n}) IN ('integer', 'real') OR (typeof({n}) = 'text' AND {n} NOT GLOB '[0-9][0-9][0-9][0-9]-[0-9][0-9]-[0-9][0-9] [0-9][0-9]:[0-9][0-9]:[0-9][0-9].[0-9][0-9][0-9]')",
                _ => null
            };
            if (cond == null) continue;
            conds.Add("(" + cond + ")");
            sets.Add($"{Tx.Quote(cd.ColumnIdentifier.Value)} = tsql_convert('{type}', {Tx.Quote(cd.ColumnIdentifier.Value)}, NULL)");
        }
        if (conds.Count == 0) return;
        foreach (var ev in new[] { "INSERT", "UPDATE" })
            Sqlite($"CREATE TRIGGER {Tx.Quote(name + "__fix" + ev)} AFTER {ev} ON {Tx.Quote(name)} WHEN {string.Join(" OR ", conds)} BEGIN UPDATE {Tx.Quote(name)} SET {string.Join(", ", sets)} WHERE rowid = NEW.rowid; END");
    }

    void CreateView(CreateViewStatement cv)
    {
        string name = cv.SchemaObjectName.BaseIdentifier.Value;
        if (objects.ContainsKey(name)) throw new SqlError(2714, $"There is already an object named '{name}' in the database.");
        string cols = cv.Columns.Count > 0 ? " (" + string.Join(", ", cv.Columns.Select(c => Tx.Quote(c.Value))) + ")" : "";
        Sqlite($"CREATE VIEW {Tx.Quote(name)}{cols} AS {Tx.Sql(this, cv.SelectStatement, out _)}");
        var info = new ObjInfo { Name = name, Base = name, IsView = true };
        objects[name] = info;

        // A view that is a plain SELECT of columns FROM one table [WHERE col = literal AND ...] can be written
        // through: INSTEAD OF triggers pass the writes on to the table.
        if (cv.SelectStatement.QueryExpression is not QuerySpecification { GroupByClause: null, TopRowFilter: null, HavingClause: null } qs
            || qs.UniqueRowFilter == UniqueRowFilter.Distinct || qs.FromClause?.TableReferences is not [NamedTableReference nt]
            || objects.GetValueOrDefault(nt.SchemaObject.BaseIdentifier.Value) is not { IsView: false } table) return;
        var map = new List<(string view, string table)>();
        foreach (var el in qs.SelectElements)
        {
            if (el is SelectStarExpression) map.AddRange(ColumnsOf(table.Name).Select(c => (c, c)));
            else if (el is SelectScalarExpression { Expression: ColumnReferenceExpression cr } se && cr.MultiPartIdentifier != null)
            {
                string tc = cr.MultiPartIdentifier.Identifiers[^1].Value;
                map.Add((se.ColumnName?.Value ?? tc, tc));
            }
            else map.Add((null, null));
        }
        for (int i = 0; i < cv.Columns.Count && i < map.Count; i++) map[i] = (cv.Columns[i].Value, map[i].table);
        map.RemoveAll(m => m.view == null);
        var consts = new List<(string col, string lit)>();
        void Where(BooleanExpression b)
        {
            if (b is BooleanParenthesisExpression p) Where(p.Expression);
            else if (b is BooleanBinaryExpression { BinaryExpressionType: BooleanBinaryExpressionType.And } and) { Where(and.FirstExpression); Where(and.SecondExpression); }
            else if (b is BooleanComparisonExpression { ComparisonType: BooleanComparisonType.Equals } cmp)
            {
                var (c, l) = cmp.FirstExpression is ColumnReferenceExpression ? (cmp.FirstExpression, cmp.SecondExpression) : (cmp.SecondExpression, cmp.FirstExpression);
                if (c is ColumnReferenceExpression cr && l is Literal)
                    consts.Add((cr.MultiPartIdentifier.Identifiers[^1].Value, Tx.Sql(this, l, out _)));
            }
        }
        if (qs.WhereClause != null) Where(qs.WhereClause.SearchCondition);
        string Q(string s) => Tx.Quote(s);
        var insCols = map.Select(m => Q(m.table)).Concat(consts.Where(k => !map.Any(m => m.table.Equals(k.col, StringComparison.OrdinalIgnoreCase))).Select(k => Q(k.col)));
        // On insert, a view column left NULL takes the WHERE constant of its table column, and a
        // WHERE column the view lacks is set to its constant; SQL Server fills neither and writes
        // NULL or the column default.
        var insVals = map.Select(m => consts.FirstOrDefault(k => k.col.Equals(m.table, StringComparison.OrdinalIgnoreCase)) is { lit: not null } k
                ? $"coalesce(NEW.{Q(m.view)}, {k.lit})" : "NEW." + Q(m.view))
            .Concat(consts.Where(k => !map.Any(m => m.table.Equals(k.col, StringComparison.OrdinalIgnoreCase))).Select(k => k.lit));
        var id = map.FirstOrDefault(m => table.Identity != null && m.table.Equals(table.Identity, StringComparison.OrdinalIgnoreCase));
        string match = id.view != null ? $"{Q(id.table)} = OLD.{Q(id.view)}" : string.Join(" AND ", map.Select(m => $"{Q(m.table)} IS OLD.{Q(m.view)}"));
        match += string.Concat(consts.Select(k => $" AND {Q(k.col)} = {k.lit}"));
        string t = Q(table.Name), v = Q(name);
        Sqlite($"CREATE TRIGGER {Q(name + "__ins")} INSTEAD OF INSERT ON {v} BEGIN SELECT tsql_viewrow(); INSERT INTO {t} ({string.Join(", ", insCols)}) VALUES ({string.Join(", ", insVals)}); END");
        Sqlite($"CREATE TRIGGER {Q(name + "__upd")} INSTEAD OF UPDATE ON {v} BEGIN SELECT tsql_viewrow(); UPDATE {t} SET {string.Join(", ", map.Select(m => $"{Q(m.table)} = NEW.{Q(m.view)}"))} WHERE {match}; END");
        Sqlite($"CREATE TRIGGER {Q(name + "__del")} INSTEAD OF DELETE ON {v} BEGIN SELECT tsql_viewrow(); DELETE FROM {t} WHERE {match}; END");
        info.Base = table.Name;
        info.Identity = id.view;
    }
}
