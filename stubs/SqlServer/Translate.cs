// T-SQL → SQLite: a ScriptDom fragment is written back out from its tokens, with the nodes that SQLite
// would not understand (TOP, CONVERT/CAST, `+`, LEFT/RIGHT, DATEADD's date part, table hints, UPDATE/DELETE
// with FROM, INSERT without a column list into a table with an IDENTITY column...) rewritten.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStub;

sealed class Tx
{
    readonly IList<TSqlParserToken> T;
    readonly Engine E;
    readonly Dictionary<int, List<TSqlFragment>> special = [];
    /// Local variables (lower case, without '@') that the SQL refers to; bound as SQLite parameters.
    public readonly HashSet<string> Vars = [];

    // Words that T-SQL lets stand as plain names but SQLite reserves.
    static readonly HashSet<string> SqliteOnlyKeywords = new(["limit", "notnull", "nothing", "returning", "window", "autoincrement", "deferrable", "glob", "regexp", "indexed", "vacuum", "virtual"], StringComparer.OrdinalIgnoreCase);
    static readonly HashSet<string> DatePartFns = ["dateadd", "datediff", "datepart", "datename"];
    static readonly Dictionary<string, string> Renamed = new() { ["isnull"] = "ifnull", ["count_big"] = "count", ["ceiling"] = "ceil" };

    public Tx(Engine e, TSqlFragment root)
    {
        E = e; T = root.ScriptTokenStream;
        root.Accept(new Collector(this));
    }

    public static string Sql(Engine e, TSqlFragment f, out HashSet<string> vars)
    {
        var tx = new Tx(e, f);
        var s = tx.F(f).Trim().TrimEnd(';');
        vars = tx.Vars;
        return s;
    }

    void Add(TSqlFragment f)
    {
        if (!special.TryGetValue(f.FirstTokenIndex, out var l)) special[f.FirstTokenIndex] = l = [];
        l.Add(f);
    }

    public string F(TSqlFragment f) =>
        f == null ? "" : special.TryGetValue(f.FirstTokenIndex, out var l) && l.Contains(f) ? Special(f) : Range(f.FirstTokenIndex, f.LastTokenIndex);

    string Range(int a, int b)
    {
        var sb = new StringBuilder();
        for (int i = a; i <= b;)
        {
            if (special.TryGetValue(i, out var l) && l.Where(x => x.LastTokenIndex <= b).MaxBy(x => x.LastTokenIndex) is { } node)
            {
                sb.Append(' ').Append(Special(node)).Append(' ');
                i = node.LastTokenIndex + 1;
                continue;
            }
            var t = T[i];
            if (IsDbo(t) && i < b && T[i + 1].TokenType == TSqlTokenType.Dot) { i += 2; continue; }
            if (i > a && T[i - 1].TokenType is TSqlTokenType.Integer or TSqlTokenType.Numeric or TSqlTokenType.Real or TSqlTokenType.Money && char.IsLetter(t.Text[0])) sb.Append(' ');
            sb.Append(Tok(i));
            i++;
        }
        return sb.ToString();
    }

    static bool IsDbo(TSqlParserToken t) =>
        t.TokenType is TSqlTokenType.Identifier or TSqlTokenType.QuotedIdentifier && t.Text.Trim('[', ']', '"').Equals("dbo", StringComparison.OrdinalIgnoreCase);

    string Tok(int i)
    {
        var t = T[i];
        switch (t.TokenType)
        {
            case TSqlTokenType.SingleLineComment: return "\n";
            case TSqlTokenType.MultilineComment: return " ";
            case TSqlTokenType.UnicodeStringLiteral: return Str(t.Text[1..], i);
            case TSqlTokenType.AsciiStringLiteral: return Str(t.Text, i);
            case TSqlTokenType.QuotedIdentifier when t.Text.StartsWith('['):
                return Quote(t.Text[1..^1].Replace("]]", "]"));
            case TSqlTokenType.Variable: return Var(t.Text);
            case TSqlTokenType.Identifier when t.Text.StartsWith('#') || SqliteOnlyKeywords.Contains(t.Text): return Quote(t.Text);
            default: return t.Text;
        }
    }

    public static string Quote(string ident) => "\"" + ident.Replace("\"", "\"\"") + "\"";

    string Str(string lit, int i)
    {
        string inner = lit[1..^1].Replace("''", "'");
        int p = i - 1;
        while (p >= 0 && T[p].TokenType is TSqlTokenType.WhiteSpace or TSqlTokenType.SingleLineComment or TSqlTokenType.MultilineComment) p--;
        if (p >= 0 && T[p].TokenType == TSqlTokenType.As) return Quote(inner); // AS 'alias'
        string d = Val.DateText(inner);
        return d == inner ? lit : "'" + d + "'";
    }

    string Var(string name)
    {
        // @@ERROR and @@TRANCOUNT always give 0 here and @@FETCH_STATUS always gives -1, whereas
        // SQL Server returns the last statement's error number, the number of open transactions,
        // and 0 after a successful FETCH.
        if (name.StartsWith("@@"))
            return name.ToLowerInvariant() switch
            {
                "@@identity" => "scope_identity()", "@@rowcount" => "tsql_rowcount()", "@@error" or "@@trancount" => "0",
                "@@fetch_status" => "-1", "@@spid" => "51", "@@servername" or "@@servicename" => "'stub'",
                "@@version" => "'Microsoft SQL Server (stand-in over SQLite)'", _ => "NULL"
            };
        var v = name[1..].ToLowerInvariant();
        Vars.Add(v);
        return "@" + v;
    }

    public static string TypeName(DataTypeReference dt)
    {
        string name = dt.Name.BaseIdentifier.Value.ToLowerInvariant();
        if (dt is SqlDataTypeReference s && s.Parameters.Count > 0 && s.Parameters[0] is not MaxLiteral)
            name += "(" + string.Join(",", s.Parameters.Select(p => p.Value)) + ")";
        return name;
    }

    string Special(TSqlFragment f)
    {
        switch (f)
        {
            case BinaryExpression be:
                return $"tsql_add({F(be.FirstExpression)}, {F(be.SecondExpression)})";
            case QuerySpecification qs:
            {
                var top = qs.TopRowFilter;
                string rest = qs.OffsetClause != null ? Range(top.LastTokenIndex + 1, qs.OffsetClause.FirstTokenIndex - 1) : Range(top.LastTokenIndex + 1, qs.LastTokenIndex);
                return Range(qs.FirstTokenIndex, top.FirstTokenIndex - 1) + " " + rest + " LIMIT " + F(top.Expression);
            }
            case OffsetClause oc:
                return $" LIMIT {(oc.FetchExpression != null ? F(oc.FetchExpression) : "-1")} OFFSET {F(oc.OffsetExpression)}";
            case ConvertCall cc:
                return $"tsql_convert('{TypeName(cc.DataType)}', {F(cc.Parameter)}, {(cc.Style != null ? F(cc.Style) : "NULL")})";
            case TryConvertCall tc:
                return $"tsql_convert('{TypeName(tc.DataType)}', {F(tc.Parameter)}, {(tc.Style != null ? F(tc.Style) : "NULL")})";
            case CastCall ca:
                return $"tsql_convert('{TypeName(ca.DataType)}', {F(ca.Parameter)}, NULL)";
            case TryCastCall tca:
                return $"tsql_convert('{TypeName(tca.DataType)}', {F(tca.Parameter)}, NULL)";
            case LeftFunctionCall lf:
                return $"tsql_left({string.Join(", ", lf.Parameters.Select(F))})";
            case RightFunctionCall rf:
                return $"tsql_right({string.Join(", ", rf.Parameters.Select(F))})";
            case FunctionCall fc:
            {
                string name = fc.FunctionName.Value.ToLowerInvariant();
                if (DatePartFns.Contains(name) && fc.Parameters.Count > 0)
                    return $"{name}('{T[fc.Parameters[0].FirstTokenIndex].Text.ToLowerInvariant()}'{string.Concat(fc.Parameters.Skip(1).Select(p => ", " + F(p)))})";
                return Renamed[name] + Range(fc.FunctionName.LastTokenIndex + 1, fc.LastTokenIndex);
            }
            case NamedTableReference nt:
                return F(nt.SchemaObject) + (nt.Alias != null ? " AS " + Quote(nt.Alias.Value) : "");
            case AssignmentSetClause asc:
            {
                // SQL Server accepts a variable assignment (SET @v = expr, or SET @v = column =
                // expr) in an UPDATE's SET list. This code raises error 8016 for it instead.
                if (asc.Column == null) throw new SqlError(8016, "SET @variable = ... inside UPDATE is not supported by this stand-in");
                string col = Quote(asc.Column.MultiPartIdentifier.Identifiers[^1].Value);
                return col + " = " + Compound(asc.AssignmentKind, col, F(asc.NewValue));
            }
            case SelectSetVariable ssv:
                return Compound(ssv.AssignmentKind, Var(ssv.Variable.Name), F(ssv.Expression));
            case InsertSpecification ins:
            {
                var target = (NamedTableReference)ins.Target;
                string name = target.SchemaObject.BaseIdentifier.Value, id = E.IdentityOf(name);
                var cols = E.ColumnsOf(name).Where(c => !c.Equals(id, StringComparison.OrdinalIgnoreCase)).Select(Quote);
                return Range(ins.FirstTokenIndex, target.LastTokenIndex) + " (" + string.Join(", ", cols) + ") " + Range(target.LastTokenIndex + 1, ins.LastTokenIndex);
            }
            case UpdateSpecification us:
            {
                var (table, refName) = Target(us.Target, us.FromClause);
                string where = us.WhereClause != null ? " AND (" + F(us.WhereClause.SearchCondition) + ")" : "";
                var sets = us.SetClauses.Cast<AssignmentSetClause>().Select(a =>
                    Quote(a.Column.MultiPartIdentifier.Identifiers[^1].Value) + " = (SELECT " +
                    Compound(a.AssignmentKind, F(a.Column), F(a.NewValue)) + " " + F(us.FromClause) + $" WHERE {refName}.rowid = __t.rowid{where})");
                return $"UPDATE {Quote(table)} AS __t SET {string.Join(", ", sets)} WHERE __t.rowid IN (SELECT {refName}.rowid {F(us.FromClause)} {F(us.WhereClause)})";
            }
            case DeleteSpecification ds:
            {
                if (ds.FromClause == null) return "DELETE FROM " + F(ds.Target) + " " + F(ds.WhereClause);
                var (table, refName) = Target(ds.Target, ds.FromClause);
                return $"DELETE FROM {Quote(table)} WHERE rowid IN (SELECT {refName}.rowid {F(ds.FromClause)} {F(ds.WhereClause)})";
            }
        }
        throw new InvalidOperationException(f.GetType().Name);
    }

    /// <summary>
    /// Only =, +=, -=, *= and /= are handled. SQL Server also accepts %=, &amp;=, |= and ^=, which
    /// raise error 8016 here.
    /// </summary>
    static string Compound(AssignmentKind k, string target, string value) => k switch
    {
        AssignmentKind.Equals => value,
        AssignmentKind.AddEquals => $"tsql_add({target}, {value})",
        AssignmentKind.SubtractEquals => $"({target}) - ({value})",
        AssignmentKind.MultiplyEquals => $"({target}) * ({value})",
        AssignmentKind.DivideEquals => $"({target}) / ({value})",
        _ => throw new SqlError(8016, "this compound assignment is not supported by this stand-in")
    };

    /// The base table of UPDATE/DELETE ... FROM, and the name (alias or table) under which FROM knows it.
    static (string table, string refName) Target(TableReference target, FromClause from)
    {
        string name = ((NamedTableReference)target).SchemaObject.BaseIdentifier.Value;
        IEnumerable<NamedTableReference> All(TableReference t) => t switch
        {
            NamedTableReference n => [n],
            JoinTableReference j => All(j.FirstTableReference).Concat(All(j.SecondTableReference)),
            JoinParenthesisTableReference p => All(p.Join),
            _ => []
        };
        foreach (var n in from.TableReferences.SelectMany(All))
        {
            if (n.Alias?.Value.Equals(name, StringComparison.OrdinalIgnoreCase) == true) return (n.SchemaObject.BaseIdentifier.Value, Quote(name));
            if (n.Alias == null && n.SchemaObject.BaseIdentifier.Value.Equals(name, StringComparison.OrdinalIgnoreCase)) return (name, Quote(name));
        }
        return (name, Quote(name));
    }

    sealed class Collector(Tx tx) : TSqlFragmentVisitor
    {
        public override void Visit(BinaryExpression n) { if (n.BinaryExpressionType == BinaryExpressionType.Add) tx.Add(n); }
        public override void Visit(QuerySpecification n) { if (n.TopRowFilter != null) tx.Add(n); }
        public override void Visit(OffsetClause n) => tx.Add(n);
        public override void Visit(ConvertCall n) => tx.Add(n);
        public override void Visit(TryConvertCall n) => tx.Add(n);
        public override void Visit(CastCall n) => tx.Add(n);
        public override void Visit(TryCastCall n) => tx.Add(n);
        public override void Visit(LeftFunctionCall n) => tx.Add(n);
        public override void Visit(RightFunctionCall n) => tx.Add(n);
        public override void Visit(FunctionCall n)
        {
            var name = n.FunctionName.Value.ToLowerInvariant();
            if (n.CallTarget == null && (DatePartFns.Contains(name) || Renamed.ContainsKey(name))) tx.Add(n);
        }
        public override void Visit(NamedTableReference n) { if (n.TableHints.Count > 0) tx.Add(n); }
        public override void Visit(AssignmentSetClause n) => tx.Add(n);
        public override void Visit(SelectSetVariable n) => tx.Add(n);
        public override void Visit(InsertSpecification n)
        {
            if (n.Columns.Count == 0 && n.Target is NamedTableReference t && tx.E.IdentityOf(t.SchemaObject.BaseIdentifier.Value) != null) tx.Add(n);
        }
        public override void Visit(UpdateSpecification n) { if (n.FromClause != null) tx.Add(n); }
        public override void Visit(DeleteSpecification n) => tx.Add(n);
    }
}

/// Conversions between SQLite values (long, double, string, byte[], null) and SQL Server's types.
static class Val
{
    const string IsoFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    static readonly Regex DateLike = new(@"^\s*(\d{1,2}/\d{1,2}/\d{4}|\d{4}-\d{1,2}-\d{1,2})([ T]\d{1,2}:\d{2}(:\d{2}(\.\d{1,7})?)?\s*([AaPp][Mm])?)?\s*$");
    static readonly Regex IsoRx = new(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}\.\d{3}$");

    public static string Iso(DateTime d) => d.ToString(IsoFormat, Inv);
    public static bool IsIso(string s) => IsoRx.IsMatch(s);

    /// A string that looks like a date (M/d/yyyy or yyyy-MM-dd, optional time) becomes 'yyyy-MM-dd HH:mm:ss.fff'.
    public static string DateText(string s) =>
        s.Length <= 40 && DateLike.IsMatch(s) && DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out var d) ? Iso(d) : s;

    public static object Norm(object v) => v is DBNull ? null : v;

    public static DateTime? ToDate(object v) => Norm(v) switch
    {
        string s when DateTime.TryParseExact(s, IsoFormat, Inv, DateTimeStyles.None, out var d) => d,
        string s when DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out var d) => d,
        long l => new DateTime(1900, 1, 1).AddDays(l),
        double x => new DateTime(1900, 1, 1).AddDays(x),
        _ => null
    };

    public static long? ToLong(object v) => Norm(v) switch
    {
        long l => l,
        double d => (long)Math.Truncate(d),
        string s when long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var l) => l,
        string s when double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => (long)Math.Truncate(d),
        string s when bool.TryParse(s.Trim(), out var b) => b ? 1 : 0,
        _ => null
    };

    public static double? ToDouble(object v) => Norm(v) switch
    {
        long l => l,
        double d => d,
        string s when double.TryParse(s.Trim(), NumberStyles.Float, Inv, out var d) => d,
        _ => null
    };

    public static string ToText(object v) => Norm(v) switch
    {
        null => null,
        string s => s,
        long l => l.ToString(Inv),
        double d => d.ToString("R", Inv),
        byte[] b => "0x" + Convert.ToHexString(b),
        var o => Convert.ToString(o, Inv)
    };

    // Declared types are kept in SQLite as e.g. decimal_5_2 (SQLite's decltype API drops parentheses).
    public static string BaseType(string type)
    {
        int p = type.IndexOfAny(['(', '_']);
        return (p < 0 ? type : type[..p]).Trim().ToLowerInvariant();
    }

    static int[] TypeArgs(string type)
    {
        int p = type.IndexOfAny(['(', '_']);
        if (p < 0) return [];
        return type[(p + 1)..].TrimEnd(')').Split(',', '_').Select(x => int.TryParse(x.Trim(), out var n) ? n : -1).ToArray();
    }

    public static Col ColFor(string type, string name = "")
    {
        var a = TypeArgs(type);
        var c = new Col { Name = name };
        switch (BaseType(type))
        {
            case "int" or "integer": c.Kind = K.Int; c.Size = 4; break;
            case "bigint": c.Kind = K.Int; c.Size = 8; break;
            case "smallint": c.Kind = K.Int; c.Size = 2; break;
            case "tinyint": c.Kind = K.Int; c.Size = 1; break;
            case "bit": c.Kind = K.Bit; break;
            case "float": c.Kind = K.Float; c.Size = 8; break;
            case "real": c.Kind = K.Float; c.Size = 4; break;
            case "decimal" or "numeric" or "dec":
                c.Kind = K.Dec; c.Prec = (byte)(a.Length > 0 && a[0] is > 0 and <= 38 ? a[0] : 18); c.Scale = (byte)(a.Length > 1 && a[1] >= 0 ? a[1] : 0); break;
            case "money": c.Kind = K.Dec; c.Prec = 19; c.Scale = 4; break;
            case "smallmoney": c.Kind = K.Dec; c.Prec = 10; c.Scale = 4; break;
            case "datetime" or "smalldatetime" or "date" or "datetime2" or "datetimeoffset": c.Kind = K.Date; break;
            case "varbinary" or "binary" or "image" or "timestamp" or "rowversion": c.Kind = K.Bin; break;
            default: c.Kind = K.Str; break;
        }
        return c;
    }

    static bool IsInt(string b) => b is "int" or "integer" or "bigint" or "smallint" or "tinyint";
    static bool IsChar(string b) => b is "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext" or "sysname";

    /// The value as it is held in a variable or parameter of this declared type.
    public static object Coerce(object v, string type)
    {
        v = Norm(v);
        if (v == null || type == null) return v;
        string b = BaseType(type);
        if (IsInt(b) || b == "bit")
        {
            var l = ToLong(v) ?? throw new SqlError(245, $"Conversion failed when converting the value '{ToText(v)}' to data type {b}.");
            return b == "bit" ? (l != 0 ? 1L : 0L) : l;
        }
        var c = ColFor(type);
        if (c.Kind is K.Dec or K.Float)
        {
            var d = ToDouble(v) ?? throw new SqlError(8114, $"Error converting data type {(v is string ? "nvarchar" : "value")} to {b}.");
            return c.Kind == K.Dec ? Math.Round(d, c.Scale, MidpointRounding.AwayFromZero) : d;
        }
        if (c.Kind == K.Date)
        {
            var d = ToDate(v) ?? throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
            return Iso(b == "date" ? d.Date : d);
        }
        if (IsChar(b))
        {
            var s = ToText(v);
            var a = TypeArgs(type);
            // A character type declared without a length is never cut here. In SQL Server, a
            // DECLAREd char or varchar with no length gets a length of 1.
            return a.Length > 0 && a[0] > 0 && s.Length > a[0] ? s[..a[0]] : s;
        }
        return v;
    }

    /// CONVERT(type, v, style) / CAST(v AS type).
    public static object Convert3(object type, object v, object style)
    {
        string t = (string)type, b = BaseType(t);
        v = Norm(v);
        if (v == null) return null;
        if (IsChar(b) && style != null && Norm(style) != null && v is string s && IsIso(s) && ToDate(s) is DateTime d)
        {
            string fmt = ToLong(style) switch
            {
                1 => "MM/dd/yy", 101 => "MM/dd/yyyy", 2 => "yy.MM.dd", 102 => "yyyy.MM.dd", 3 => "dd/MM/yy", 103 => "dd/MM/yyyy",
                4 => "dd.MM.yy", 104 => "dd.MM.yyyy", 5 => "dd-MM-yy", 105 => "dd-MM-yyyy", 106 => "dd MMM yyyy", 107 => "MMM dd, yyyy",
                8 or 108 => "HH:mm:ss", 10 => "MM-dd-yy", 110 => "MM-dd-yyyy", 11 => "yy/MM/dd", 111 => "yyyy/MM/dd", 12 => "yyMMdd", 112 => "yyyyMMdd",
                20 or 120 => "yyyy-MM-dd HH:mm:ss", 23 => "yyyy-MM-dd", 126 or 127 => "yyyy-MM-ddTHH:mm:ss.fff", _ => IsoFormat
            };
            return Coerce(d.ToString(fmt, Inv), t);
        }
        if (IsChar(b) && v is double dv && dv == Math.Floor(dv) && Math.Abs(dv) < 1e15) v = ((long)dv).ToString(Inv);
        return Coerce(v, t);
    }

    /// `+`: numbers add, strings concatenate, a date plus a number adds days.
    public static object Add(object a, object b)
    {
        a = Norm(a); b = Norm(b);
        if (a == null || b == null) return null;
        if (a is string sa && b is string sb) return sa + sb;
        if (a is byte[] ba && b is byte[] bb) return ba.Concat(bb).ToArray();
        if (a is string || b is string)
        {
            string s = a as string ?? (string)b;
            object n = a is string ? b : a;
            if (IsIso(s) && ToDouble(n) is double days) return Iso(ToDate(s).Value.AddDays(days));
            // A string that does not parse as a number is joined to the number's text here, so 'a'
            // + 1 gives 'a1'. SQL Server instead converts the string to the number's type by data
            // type precedence and raises a conversion error.
            if (ToDouble(s) == null) return a is string ? s + ToText(n) : ToText(n) + s;
            if (s.Contains('.') || s.Contains('e') || s.Contains('E') || n is double) return ToDouble(s) + ToDouble(n);
            return ToLong(s) + ToLong(n);
        }
        if (a is long la && b is long lb) return la + lb;
        return ToDouble(a) + ToDouble(b);
    }

    static string Part(object p) => ((string)p).ToLowerInvariant() switch
    {
        "yy" or "yyyy" or "year" => "year", "qq" or "q" or "quarter" => "quarter", "mm" or "m" or "month" => "month",
        "dy" or "y" or "dayofyear" => "dayofyear", "dd" or "d" or "day" => "day", "wk" or "ww" or "week" => "week",
        "dw" or "w" or "weekday" => "weekday", "hh" or "hour" => "hour", "mi" or "n" or "minute" => "minute",
        "ss" or "s" or "second" => "second", "ms" or "millisecond" => "millisecond", var x => x
    };

    public static object DateAdd(object part, object n, object d)
    {
        if (ToDate(d) is not DateTime dt || ToDouble(n) is not double x) return null;
        int i = (int)Math.Truncate(x);
        return Iso(Part(part) switch
        {
            "year" => dt.AddYears(i), "quarter" => dt.AddMonths(3 * i), "month" => dt.AddMonths(i), "week" => dt.AddDays(7 * i),
            "hour" => dt.AddHours(i), "minute" => dt.AddMinutes(i), "second" => dt.AddSeconds(i), "millisecond" => dt.AddMilliseconds(i),
            _ => dt.AddDays(i)
        });
    }

    public static object DateDiff(object part, object a, object b)
    {
        if (ToDate(a) is not DateTime x || ToDate(b) is not DateTime y) return null;
        long Ticks(long unit) => y.Ticks / unit - x.Ticks / unit;
        return Part(part) switch
        {
            "year" => y.Year - x.Year,
            "quarter" => (y.Year * 4 + (y.Month - 1) / 3) - (x.Year * 4 + (x.Month - 1) / 3),
            "month" => (y.Year * 12 + y.Month) - (x.Year * 12 + x.Month),
            "week" => (long)(y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7,
            "hour" => Ticks(TimeSpan.TicksPerHour), "minute" => Ticks(TimeSpan.TicksPerMinute), "second" => Ticks(TimeSpan.TicksPerSecond),
            "millisecond" => Ticks(TimeSpan.TicksPerMillisecond),
            _ => (long)(y.Date - x.Date).TotalDays
        };
    }

    public static object DatePart(object part, object d)
    {
        if (ToDate(d) is not DateTime x) return null;
        // weekday is always DayOfWeek + 1, with Sunday as 1. This matches SQL Server only under
        // its US English default DATEFIRST of 7, because SET DATEFIRST has no effect here.
        return Part(part) switch
        {
            "year" => x.Year, "quarter" => (x.Month - 1) / 3 + 1, "month" => x.Month, "dayofyear" => x.DayOfYear,
            "week" => (x.DayOfYear + (int)new DateTime(x.Year, 1, 1).DayOfWeek - 1) / 7 + 1, "weekday" => (int)x.DayOfWeek + 1,
            "hour" => x.Hour, "minute" => x.Minute, "second" => x.Second, "millisecond" => x.Millisecond, _ => (long)x.Day
        };
    }
}
