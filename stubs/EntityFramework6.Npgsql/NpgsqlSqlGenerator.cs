// Stand-in for the EF6 PostgreSQL provider (EntityFramework6.Npgsql), which is not served: the SQL generator.
// It turns EF6 command trees (queries, inserts, updates, deletes, function calls) into PostgreSQL text; every
// constant of a tree becomes a typed command parameter. Each relational node adds its clause to the SELECT being
// built when SQL's clause order allows it, else the SELECT so far becomes a subquery (PostgreSQL flattens them).
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using NpgsqlTypes;

namespace Npgsql
{
    internal sealed class NpgsqlSqlGenerator
    {
        // How a value is reached in SQL: a scalar expression (Sql), or a row of named members (entities, join rows).
        sealed class Ref
        {
            public readonly string Sql;
            public readonly List<KeyValuePair<string, Ref>> Members;
            public Ref(string sql) { Sql = sql; }
            public Ref(IEnumerable<KeyValuePair<string, Ref>> members) { Members = members.ToList(); }
            public Ref this[string name] => Members.First(m => m.Key == name).Value;
        }

        // A SELECT being built. Elem reaches the element of its result: through the FROM clause, or, once
        // Projected, as the expressions of the select list.
        sealed class Sel
        {
            public string From, GroupBy, OrderBy, Offset, Limit;
            public readonly List<string> Where = new List<string>();
            public bool Distinct, Projected, IsJoin;
            public Ref Elem;
            public bool Bare => Where.Count == 0 && GroupBy == null && OrderBy == null && Offset == null && Limit == null && !Distinct && !Projected;
        }

        readonly NpgsqlCommand _cmd;
        readonly Dictionary<string, Ref> _vars = new Dictionary<string, Ref>();
        int _aliases, _params;

        NpgsqlSqlGenerator(NpgsqlCommand cmd) { _cmd = cmd; }

        public static string Generate(DbCommandTree tree, NpgsqlCommand cmd)
        {
            var g = new NpgsqlSqlGenerator(cmd);
            switch (tree)
            {
                case DbQueryCommandTree q:
                    var s = g.Rel(q.Query);
                    return g.Render(s, Columns(s.Elem));
                case DbInsertCommandTree i:
                    var sets = i.SetClauses.Cast<DbSetClause>().ToList();
                    var table = g.DmlTarget(i.Target);
                    return "INSERT INTO " + table + (sets.Count == 0 ? " DEFAULT VALUES" :
                        " (" + string.Join(", ", sets.Select(c => Q(((DbPropertyExpression)c.Property).Property.Name))) +
                        ") VALUES (" + string.Join(", ", sets.Select(c => g.Sql(c.Value))) + ")") + g.Returning(i.Returning);
                case DbUpdateCommandTree u:
                    table = g.DmlTarget(u.Target);
                    return "UPDATE " + table + " SET " + string.Join(", ", u.SetClauses.Cast<DbSetClause>()
                        .Select(c => Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + g.Sql(c.Value))) +
                        " WHERE " + g.Sql(u.Predicate) + g.Returning(u.Returning);
                case DbDeleteCommandTree d:
                    table = g.DmlTarget(d.Target);
                    return "DELETE FROM " + table + " WHERE " + g.Sql(d.Predicate);
                case DbFunctionCommandTree f:
                    return "SELECT * FROM " + FunctionName(f.EdmFunction) + "(" + string.Join(", ", f.EdmFunction.Parameters.Select(p => "@" + p.Name)) + ")";
                default:
                    throw new NotSupportedException("Npgsql provider: command tree " + tree.CommandTreeKind);
            }
        }

        static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        static string FunctionName(EdmFunction f) => (string.IsNullOrEmpty(f.Schema) ? "" : Q(f.Schema) + ".") + Q(f.StoreFunctionNameAttribute ?? f.Name);

        static string TableName(EntitySetBase set) => set.DefiningQuery != null ? "(" + set.DefiningQuery + ")"
            : (string.IsNullOrEmpty(set.Schema) ? "" : Q(set.Schema) + ".") + Q(set.Table ?? set.Name);

        static IEnumerable<EdmProperty> Properties(EdmType t) => ((StructuralType)t).Members.OfType<EdmProperty>();

        static EdmType ElementType(TypeUsage collection) => ((CollectionType)collection.EdmType).TypeUsage.EdmType;

        // Columns of alias whose names are the properties of the row/entity type t.
        static Ref Columns(string alias, EdmType t) => new Ref(Properties(t).Select(p => Pair(p.Name, new Ref(alias + "." + Q(p.Name)))));

        static KeyValuePair<string, Ref> Pair(string name, Ref r) => new KeyValuePair<string, Ref>(name, r);

        string Alias() => Q("t" + ++_aliases);

        // DML trees name their columns without an alias.
        string DmlTarget(DbExpressionBinding target)
        {
            var set = ((DbScanExpression)target.Expression).Target;
            _vars[target.VariableName] = new Ref(Properties(set.ElementType).Select(p => Pair(p.Name, new Ref(Q(p.Name)))));
            return TableName(set);
        }

        // EF reads store-generated values back by column name.
        string Returning(DbExpression returning) =>
            returning == null ? "" : " RETURNING " + string.Join(", ", Columns(RefOf(returning)).Select(c => c.Value + " AS " + Q(c.Key)));

        // ---- relational nodes -> Sel ----

        Sel Rel(DbExpression e)
        {
            switch (e)
            {
                case DbScanExpression scan:
                    var alias = Alias();
                    return new Sel { From = TableName(scan.Target) + " AS " + alias, Elem = Columns(alias, scan.Target.ElementType) };
                case DbFilterExpression f:
                    var s = Input(f.Input, x => x.Projected || x.Offset != null || x.Limit != null);
                    s.Where.Add(Sql(f.Predicate));
                    return s;
                case DbProjectExpression p:
                    s = Input(p.Input, x => x.Projected);
                    s.Elem = RefOf(p.Projection);
                    s.Projected = true;
                    return s;
                case DbSortExpression o:
                    // after a projection the sort goes outside it, so that the ORDER BY stays in the outermost SELECT
                    s = Input(o.Input, x => x.Projected || x.Offset != null || x.Limit != null);
                    s.OrderBy = Order(o.SortOrder);
                    return s;
                case DbSkipExpression k:
                    s = Input(k.Input, x => x.Projected || x.Offset != null || x.Limit != null);
                    s.OrderBy = Order(k.SortOrder);
                    s.Offset = "OFFSET " + Sql(k.Count);
                    return s;
                case DbLimitExpression l:
                    s = Rel(l.Argument);
                    if (s.Limit != null) s = Wrap(s);
                    // WITH TIES keeps the rows that tie with the last one on the ORDER BY keys
                    s.Limit = l.WithTies ? "FETCH FIRST (" + Sql(l.Limit) + ") ROWS WITH TIES" : "LIMIT " + Sql(l.Limit);
                    return s;
                case DbDistinctExpression d:
                    s = Rel(d.Argument);
                    if (s.OrderBy != null || s.Offset != null || s.Limit != null) s = Wrap(s);
                    s.Distinct = s.Projected = true;
                    return s;
                case DbGroupByExpression g:
                    s = Rel(g.Input.Expression);
                    if (s.Projected || s.OrderBy != null || s.Offset != null || s.Limit != null) s = Wrap(s);
                    _vars[g.Input.VariableName] = _vars[g.Input.GroupVariableName] = s.Elem;
                    var keys = g.Keys.Select(Sql).ToList();
                    var row = Properties(ElementType(g.ResultType)).ToList();
                    if (keys.Count > 0) s.GroupBy = string.Join(", ", keys);
                    s.Elem = new Ref(keys.Select((k, i) => Pair(row[i].Name, new Ref(k)))
                        .Concat(g.Aggregates.Select((a, i) => Pair(row[keys.Count + i].Name, new Ref(Aggregate(a))))));
                    s.Projected = true;
                    return s;
                case DbJoinExpression j:
                    var left = JoinInput(j.Left);
                    var right = JoinInput(j.Right);
                    var op = j.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : j.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT JOIN " : " FULL JOIN ";
                    return Joined(left + op + right + " ON " + Sql(j.JoinCondition), j.Left, j.Right);
                case DbCrossJoinExpression c:
                    return Joined(string.Join(" CROSS JOIN ", c.Inputs.Select(JoinInput).ToList()), c.Inputs.ToArray());
                case DbApplyExpression a:
                    // CROSS/OUTER APPLY: the applied side may name the input's variable, hence LATERAL
                    left = JoinInput(a.Input);
                    s = Wrap(Rel(a.Apply.Expression));
                    _vars[a.Apply.VariableName] = s.Elem;
                    return Joined(left + (a.ExpressionKind == DbExpressionKind.CrossApply ? " CROSS JOIN LATERAL " + s.From : " LEFT JOIN LATERAL " + s.From + " ON TRUE"), a.Input, a.Apply);
                case DbUnionAllExpression _:
                case DbIntersectExpression _:
                case DbExceptExpression _:
                    var b = (DbBinaryExpression)e;
                    var l1 = Rel(b.Left);
                    var r1 = Rel(b.Right);
                    var names = Columns(l1.Elem).Select(c => c.Key).ToList();
                    var setOp = e is DbUnionAllExpression ? " UNION ALL " : e is DbIntersectExpression ? " INTERSECT " : " EXCEPT ";
                    return Subquery("(" + Render(l1, Columns(l1.Elem)) + ")" + setOp + "(" + Render(r1, Columns(r1.Elem).Select((c, i) => new KeyValuePair<string, string>(names[i], c.Value))) + ")", l1.Elem, names);
                case DbNewInstanceExpression n when n.ResultType.EdmType is CollectionType:
                    // a literal set, such as EF's one-row table under whole-set aggregates
                    if (n.Arguments.Count == 0) throw new NotSupportedException("Npgsql provider: empty collection constructor");
                    var rows = n.Arguments.Select(RefOf).ToList();
                    names = Columns(rows[0]).Select(c => c.Key).ToList();
                    return Subquery(string.Join(" UNION ALL ", rows.Select(r => Render(new Sel { Elem = r }, Columns(r).Select((c, i) => new KeyValuePair<string, string>(names[i], c.Value))))), rows[0], names);
                case DbFunctionExpression fn when fn.ResultType.EdmType is CollectionType:
                    // a composable table-valued function
                    alias = Alias();
                    return new Sel { From = FunctionName(fn.Function) + "(" + string.Join(", ", fn.Arguments.Select(Sql)) + ") AS " + alias, Elem = Columns(alias, ElementType(fn.ResultType)) };
                default:
                    throw new NotSupportedException("Npgsql provider: relational expression " + e.ExpressionKind);
            }
        }

        Sel Input(DbExpressionBinding b, Func<Sel, bool> mustWrap)
        {
            var s = Rel(b.Expression);
            if (mustWrap(s)) s = Wrap(s);
            _vars[b.VariableName] = s.Elem;
            return s;
        }

        // A join operand: a bare table or join as it is, anything else as a subquery.
        string JoinInput(DbExpressionBinding b)
        {
            var s = Rel(b.Expression);
            if (!s.Bare) s = Wrap(s);
            _vars[b.VariableName] = s.Elem;
            return s.IsJoin ? "(" + s.From + ")" : s.From;
        }

        Sel Joined(string from, params DbExpressionBinding[] inputs) =>
            new Sel { From = from, IsJoin = true, Elem = new Ref(inputs.Select(i => Pair(i.VariableName, _vars[i.VariableName]))) };

        Sel Wrap(Sel s)
        {
            var cols = Columns(s.Elem);
            return Subquery(Render(s, cols), s.Elem, cols.Select(c => c.Key).ToList());
        }

        // (sql) AS alias, whose columns are the leaves of shape under the given names.
        Sel Subquery(string sql, Ref shape, List<string> names)
        {
            var alias = Alias();
            int i = 0;
            Ref Rebind(Ref r) => r.Members == null ? new Ref(alias + "." + Q(names[i++])) : new Ref(r.Members.Select(m => Pair(m.Key, Rebind(m.Value))));
            return new Sel { From = "(" + sql + ") AS " + alias, Elem = Rebind(shape) };
        }

        // The leaves of a Ref with unique column names (a member's own name where it is free).
        static List<KeyValuePair<string, string>> Columns(Ref r)
        {
            var cols = new List<KeyValuePair<string, string>>();
            void Walk(Ref x, string name)
            {
                if (x.Members != null) { foreach (var m in x.Members) Walk(m.Value, m.Key); return; }
                if (name.Length > 50) name = name.Substring(0, 50);
                var unique = name;
                for (int n = 1; cols.Any(c => c.Key == unique); n++) unique = name + "_" + n;
                cols.Add(new KeyValuePair<string, string>(unique, x.Sql));
            }
            Walk(r, "C1");
            return cols;
        }

        string Render(Sel s, IEnumerable<KeyValuePair<string, string>> cols) =>
            "SELECT " + (s.Distinct ? "DISTINCT " : "") + string.Join(", ", cols.Select(c => c.Value + " AS " + Q(c.Key))) +
            (s.From == null ? "" : " FROM " + s.From) +
            (s.Where.Count == 0 ? "" : " WHERE " + string.Join(" AND ", s.Where)) +
            (s.GroupBy == null ? "" : " GROUP BY " + s.GroupBy) +
            (s.OrderBy == null ? "" : " ORDER BY " + s.OrderBy) +
            (s.Offset == null ? "" : " " + s.Offset) +
            (s.Limit == null ? "" : " " + s.Limit);

        string Render(Sel s) => Render(s, Columns(s.Elem));

        // NULLs sort first ascending and last descending, as on SQL Server.
        string Order(IEnumerable<DbSortClause> keys) =>
            string.Join(", ", keys.Select(k => Sql(k.Expression) + (k.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST")));

        string Aggregate(DbAggregate a)
        {
            if (!(a is DbFunctionAggregate fa)) throw new NotSupportedException("Npgsql provider: aggregate " + a.GetType().Name);
            var name = fa.Function.Name;
            var arg = fa.Arguments[0];
            string sql;
            if ((name == "Count" || name == "BigCount") && !fa.Distinct && arg is DbConstantExpression) sql = "COUNT(*)";
            else sql = (name == "BigCount" ? "COUNT" : name.ToUpperInvariant()) + "(" + (fa.Distinct ? "DISTINCT " : "") + Sql(arg) + ")";
            // COUNT gives int8, SUM of int4 gives int8 and of int8 numeric, AVG of integers numeric: back to EF's type
            return name == "Min" || name == "Max" ? sql : "CAST(" + sql + " AS " + TypeName(fa.ResultType) + ")";
        }

        // ---- values ----

        Ref RefOf(DbExpression e)
        {
            switch (e)
            {
                case DbVariableReferenceExpression v:
                    return _vars[v.VariableName];
                case DbPropertyExpression p:
                    return RefOf(p.Instance)[p.Property.Name];
                case DbNewInstanceExpression n when n.ResultType.EdmType is RowType row:
                    return new Ref(row.Properties.Select((p, i) => Pair(p.Name, RefOf(n.Arguments[i]))));
                default:
                    return new Ref(Sql(e));
            }
        }

        string Sql(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression c:
                    return c.Value is bool b ? (b ? "TRUE" : "FALSE") : AddParameter(c.ResultType, c.Value);
                case DbNullExpression _:
                    return "CAST(NULL AS " + TypeName(e.ResultType) + ")";
                case DbParameterReferenceExpression p:
                    return "@" + p.ParameterName;
                case DbVariableReferenceExpression _:
                case DbPropertyExpression _:
                    return RefOf(e).Sql ?? throw new NotSupportedException("Npgsql provider: a row where a value is expected: " + e.ExpressionKind);
                case DbElementExpression el when !(el.ResultType.EdmType is RowType):
                    // a scalar subquery (EF gives the value type even where the input is a one-column row)
                    return "(" + Render(Rel(el.Argument)) + ")";
                case DbComparisonExpression c:
                    var op = e.ExpressionKind switch
                    {
                        DbExpressionKind.Equals => " = ", DbExpressionKind.NotEquals => " <> ", DbExpressionKind.LessThan => " < ",
                        DbExpressionKind.LessThanOrEquals => " <= ", DbExpressionKind.GreaterThan => " > ", _ => " >= "
                    };
                    return "(" + Sql(c.Left) + op + Sql(c.Right) + ")";
                case DbAndExpression a:
                    return "(" + Sql(a.Left) + " AND " + Sql(a.Right) + ")";
                case DbOrExpression o:
                    return "(" + Sql(o.Left) + " OR " + Sql(o.Right) + ")";
                case DbNotExpression n:
                    return n.Argument is DbIsEmptyExpression notEmpty ? "(EXISTS (" + Render(Rel(notEmpty.Argument)) + "))" : "(NOT " + Sql(n.Argument) + ")";
                case DbIsEmptyExpression empty:
                    return "(NOT EXISTS (" + Render(Rel(empty.Argument)) + "))";
                case DbIsNullExpression n:
                    return "(" + Sql(n.Argument) + " IS NULL)";
                case DbLikeExpression l:
                    // ILIKE: SQL Server's default collation compares case-insensitively, and the program's searches expect that
                    return "(" + Sql(l.Argument) + " ILIKE " + Sql(l.Pattern) + " ESCAPE " +
                        (l.Escape is DbConstantExpression esc ? "'" + ((string)esc.Value).Replace("'", "''") + "'" : l.Escape is DbNullExpression ? "''" : Sql(l.Escape)) + ")";
                case DbInExpression i:
                    return i.List.Count == 0 ? "FALSE" : "(" + Sql(i.Item) + " IN (" + string.Join(", ", i.List.Select(Sql)) + "))";
                case DbCaseExpression c:
                    return "CASE" + string.Concat(c.When.Select((w, i) => " WHEN " + Sql(w) + " THEN " + Sql(c.Then[i]))) + " ELSE " + Sql(c.Else) + " END";
                case DbCastExpression c:
                    // SQL Server truncates fractions when casting to an integer type; PostgreSQL would round
                    var arg = Sql(c.Argument);
                    if (IsInteger(Kind(c.ResultType)) && Kind(c.Argument.ResultType) is var from && (from == PrimitiveTypeKind.Decimal || from == PrimitiveTypeKind.Double || from == PrimitiveTypeKind.Single))
                        arg = "trunc(" + arg + ")";
                    return "CAST(" + arg + " AS " + TypeName(c.ResultType) + ")";
                case DbArithmeticExpression a:
                    if (e.ExpressionKind == DbExpressionKind.UnaryMinus) return "(-" + Sql(a.Arguments[0]) + ")";
                    var aop = e.ExpressionKind switch
                    {
                        DbExpressionKind.Plus => " + ", DbExpressionKind.Minus => " - ", DbExpressionKind.Multiply => " * ",
                        DbExpressionKind.Divide => " / ", _ => " % "
                    };
                    return "(" + Sql(a.Arguments[0]) + aop + Sql(a.Arguments[1]) + ")";
                case DbFunctionExpression f:
                    return Function(f);
                default:
                    throw new NotSupportedException("Npgsql provider: expression " + e.ExpressionKind);
            }
        }

        string Function(DbFunctionExpression f)
        {
            var a = f.Arguments.Select(Sql).ToList();
            var fn = f.Function;
            if (fn.NamespaceName != "Edm")
                return (fn.BuiltInAttribute ? fn.StoreFunctionNameAttribute ?? fn.Name : FunctionName(fn)) + (fn.NiladicFunctionAttribute ? "" : "(" + string.Join(", ", a) + ")");
            string Diff(string unit, int seconds) =>
                "CAST(EXTRACT(EPOCH FROM date_trunc('" + unit + "', " + a[1] + ") - date_trunc('" + unit + "', " + a[0] + ")) / " + seconds + " AS int4)";
            switch (fn.Name)
            {
                // strings; the searches compare case-insensitively, as SQL Server's default collation does
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "Contains": return "(strpos(lower(" + a[0] + "), lower(" + a[1] + ")) > 0)";
                case "StartsWith": return "(strpos(lower(" + a[0] + "), lower(" + a[1] + ")) = 1)";
                case "EndsWith": return "(right(lower(" + a[0] + "), length(" + a[1] + ")) = lower(" + a[1] + "))";
                case "IndexOf": return "strpos(lower(" + a[1] + "), lower(" + a[0] + "))";
                case "Length": return "length(" + a[0] + ")";
                case "Substring": return "substr(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "ToLower": return "lower(" + a[0] + ")";
                case "ToUpper": return "upper(" + a[0] + ")";
                case "Trim": return "btrim(" + a[0] + ")";
                case "LTrim": return "ltrim(" + a[0] + ")";
                case "RTrim": return "rtrim(" + a[0] + ")";
                case "Replace": return "replace(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Left": return "left(" + a[0] + ", CAST(" + a[1] + " AS int4))";
                case "Right": return "right(" + a[0] + ", CAST(" + a[1] + " AS int4))";
                case "Reverse": return "reverse(" + a[0] + ")";
                // dates (timestamp without time zone)
                case "Year": case "Month": case "Day": case "Hour": case "Minute": case "DayOfYear":
                    return "CAST(EXTRACT(" + (fn.Name == "DayOfYear" ? "DOY" : fn.Name.ToUpperInvariant()) + " FROM " + a[0] + ") AS int4)";
                case "Second": return "CAST(trunc(EXTRACT(SECOND FROM " + a[0] + ")) AS int4)";
                case "Millisecond": return "(CAST(trunc(EXTRACT(MILLISECONDS FROM " + a[0] + ")) AS int4) % 1000)";
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "CurrentUtcDateTime": return "(now() AT TIME ZONE 'UTC')";
                case "CurrentDateTimeOffset": return "now()";
                case "TruncateTime": return "date_trunc('day', " + a[0] + ")";
                case "CreateDateTime": return "make_timestamp(" + string.Join(", ", a) + ")";
                case "AddYears": case "AddMonths": case "AddDays": case "AddHours": case "AddMinutes": case "AddSeconds": case "AddMilliseconds": case "AddMicroseconds":
                    return "(" + a[0] + " + " + a[1] + " * INTERVAL '1 " + fn.Name.Substring(3, fn.Name.Length - 4) + "')";
                case "DiffYears": return "CAST(EXTRACT(YEAR FROM " + a[1] + ") - EXTRACT(YEAR FROM " + a[0] + ") AS int4)";
                case "DiffMonths": return "CAST((EXTRACT(YEAR FROM " + a[1] + ") - EXTRACT(YEAR FROM " + a[0] + ")) * 12 + EXTRACT(MONTH FROM " + a[1] + ") - EXTRACT(MONTH FROM " + a[0] + ") AS int4)";
                case "DiffDays": return "(CAST(" + a[1] + " AS date) - CAST(" + a[0] + " AS date))";
                case "DiffHours": return Diff("hour", 3600);
                case "DiffMinutes": return Diff("minute", 60);
                case "DiffSeconds": return Diff("second", 1);
                // numbers
                case "Abs": return "abs(" + a[0] + ")";
                case "Ceiling": return "ceil(" + a[0] + ")";
                case "Floor": return "floor(" + a[0] + ")";
                case "Power": return "power(" + a[0] + ", " + a[1] + ")";
                case "Round": return a.Count == 1 ? "round(" + a[0] + ")" : "CAST(round(CAST(" + a[0] + " AS numeric), " + a[1] + ") AS " + TypeName(f.ResultType) + ")";
                case "Truncate": return "CAST(trunc(CAST(" + a[0] + " AS numeric), " + a[1] + ") AS " + TypeName(f.ResultType) + ")";
                case "BitwiseAnd": return "(" + a[0] + " & " + a[1] + ")";
                case "BitwiseOr": return "(" + a[0] + " | " + a[1] + ")";
                case "BitwiseXor": return "(" + a[0] + " # " + a[1] + ")";
                case "BitwiseNot": return "(~" + a[0] + ")";
                case "NewGuid": return "gen_random_uuid()";
                default: throw new NotSupportedException("Npgsql provider: canonical function Edm." + fn.Name);
            }
        }

        // ---- types and parameters ----

        static PrimitiveTypeKind Kind(TypeUsage t) =>
            t.EdmType is EnumType en ? en.UnderlyingType.PrimitiveTypeKind : ((PrimitiveType)t.EdmType).PrimitiveTypeKind;

        static bool IsInteger(PrimitiveTypeKind k) =>
            k == PrimitiveTypeKind.Byte || k == PrimitiveTypeKind.SByte || k == PrimitiveTypeKind.Int16 || k == PrimitiveTypeKind.Int32 || k == PrimitiveTypeKind.Int64;

        static string TypeName(TypeUsage t) => NpgsqlProviderManifest.StoreTypeName(Kind(t));

        internal static NpgsqlDbType DbType(TypeUsage t)
        {
            switch (Kind(t))
            {
                case PrimitiveTypeKind.Boolean: return NpgsqlDbType.Boolean;
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return NpgsqlDbType.Smallint;
                case PrimitiveTypeKind.Int32: return NpgsqlDbType.Integer;
                case PrimitiveTypeKind.Int64: return NpgsqlDbType.Bigint;
                case PrimitiveTypeKind.Single: return NpgsqlDbType.Real;
                case PrimitiveTypeKind.Double: return NpgsqlDbType.Double;
                case PrimitiveTypeKind.Decimal: return NpgsqlDbType.Numeric;
                case PrimitiveTypeKind.String: return NpgsqlDbType.Text;
                case PrimitiveTypeKind.DateTime: return NpgsqlDbType.Timestamp;
                case PrimitiveTypeKind.DateTimeOffset: return NpgsqlDbType.TimestampTz;
                case PrimitiveTypeKind.Time: return NpgsqlDbType.Time;
                case PrimitiveTypeKind.Guid: return NpgsqlDbType.Uuid;
                case PrimitiveTypeKind.Binary: return NpgsqlDbType.Bytea;
                default: throw new NotSupportedException("Npgsql provider: no parameter type for " + t);
            }
        }

        string AddParameter(TypeUsage type, object value)
        {
            string name;
            do name = "p" + _params++; while (_cmd.Parameters.Contains(name));
            if (value is Enum) value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            if (value is byte || value is sbyte) value = Convert.ToInt16(value);
            _cmd.Parameters.Add(new NpgsqlParameter(name, DbType(type)) { Value = value });
            return "@" + name;
        }
    }
}
