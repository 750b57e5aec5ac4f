// Replaces the SQL generation of SQL Server Compact's Entity Framework provider: turns EF command trees (queries,
// inserts, updates, deletes) into SQLite SQL, with the parameters and result types that EF expects.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Turns an Entity Framework command tree into SQLite SQL for a SqlCeCommand, where the
    /// library's generator writes SQL Server Compact SQL. Rel folds each filter, sort, skip, limit,
    /// distinct or projection into the current SELECT, and wraps that SELECT as an aliased subquery
    /// when it already has a clause that must apply first. Scalar writes expressions against the
    /// Sym bound in scope for each variable, so Bind and Unbind must pair around every use to
    /// restore outer bindings. Constants become literals in queries but numbered parameters in
    /// inserts, updates and deletes, which also write columns without an alias.
    /// </summary>
    internal sealed class SqlCeSqlGenerator
    {
        // What a bound variable stands for: an aliased row whose properties are columns, or a join whose parts are rows.
        private sealed class Sym
        {
            public string Alias, Subquery;
            public Dictionary<string, Sym> Children;
            public Dictionary<string, string> Columns;
            public string Column(string prop)
            {
                string c;
                return Columns != null && Columns.TryGetValue(prop, out c) ? c : prop;
            }
        }

        // One SELECT statement being built; an operation that can't join it wraps it as a subquery.
        private sealed class Sel
        {
            public bool Distinct, Grouped;
            public List<string> Select;
            public string From, GroupBy, OrderBy, Limit, Offset;
            public Sym Row;
            public EdmType Element;
            public readonly List<string> Where = new List<string>();
            public bool Plain { get { return Select == null && !Distinct && !Grouped && Where.Count == 0 && OrderBy == null && Limit == null && Offset == null; } }
        }

        private readonly Dictionary<string, Sym> scope = new Dictionary<string, Sym>();
        private readonly SqlCeCommand command = new SqlCeCommand { IsStoreSql = true };
        private bool dml;
        private int aliasCount;

        internal static SqlCeCommand CreateCommand(DbCommandTree tree)
        {
            var g = new SqlCeSqlGenerator();
            foreach (var p in tree.Parameters)
                g.command.Parameters.Add(new SqlCeParameter { ParameterName = p.Key, DbType = DbTypeOf(p.Value) });
            if (tree is DbQueryCommandTree) g.Query(((DbQueryCommandTree)tree).Query);
            else if (tree is DbInsertCommandTree) g.Insert((DbInsertCommandTree)tree);
            else if (tree is DbUpdateCommandTree) g.Update((DbUpdateCommandTree)tree);
            else if (tree is DbDeleteCommandTree) g.Delete((DbDeleteCommandTree)tree);
            else throw new NotSupportedException("Command tree " + tree.GetType().Name + " is not supported.");
            return g.command;
        }

        private static string Q(string name) { return "[" + name.Replace("]", "]]") + "]"; }
        private string NewAlias() { return "t" + (++aliasCount); }

        private static EdmType ElementOf(TypeUsage collection) { return ((CollectionType)collection.EdmType).TypeUsage.EdmType; }

        private static IEnumerable<EdmMember> Members(EdmType t)
        {
            if (t is RowType) return ((RowType)t).Properties;
            if (t is EntityType) return ((EntityType)t).Properties;
            if (t is ComplexType) return ((ComplexType)t).Properties;
            return new EdmMember[0];
        }

        private static Type ClrType(TypeUsage t)
        {
            var p = t.EdmType as PrimitiveType;
            return p == null ? typeof(object) : p.ClrEquivalentType;
        }

        private static DbType DbTypeOf(TypeUsage t)
        {
            var p = t.EdmType as PrimitiveType;
            if (p == null) return DbType.Object;
            switch (p.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.SByte: return DbType.SByte;
                default: return DbType.String;
            }
        }

        private Sym Bind(string name, Sym sym)
        {
            Sym old;
            scope.TryGetValue(name, out old);
            scope[name] = sym;
            return old;
        }

        private void Unbind(string name, Sym old)
        {
            if (old == null) scope.Remove(name); else scope[name] = old;
        }

        // ---------------- statements ----------------

        private void Query(DbExpression query)
        {
            var s = Rel(query);
            if (s.Select == null) s.Select = Flatten(s.Row, s.Element, null, null);
            command.CommandText = ToSql(s);
            var element = ElementOf(query.ResultType);
            command.ResultTypes = element is RowType
                ? ((RowType)element).Properties.Select(p => ClrType(p.TypeUsage)).ToArray()
                : new[] { ClrType(((CollectionType)query.ResultType.EdmType).TypeUsage) };
        }

        private static string TableOf(EntitySetBase set)
        {
            MetadataProperty p;
            if (set.MetadataProperties.TryGetValue("DefiningQuery", false, out p) && p.Value is string) return "(" + p.Value + ")";
            if (set.MetadataProperties.TryGetValue("Table", false, out p) && p.Value is string && (string)p.Value != "") return Q((string)p.Value);
            return Q(set.Name);
        }

        private Sym DmlTarget(DbExpressionBinding target) { dml = true; Bind(target.VariableName, new Sym()); return scope[target.VariableName]; }

        private void Insert(DbInsertCommandTree tree)
        {
            DmlTarget(tree.Target);
            string table = TableOf(((DbScanExpression)tree.Target.Expression).Target);
            var cols = new List<string>();
            var vals = new List<string>();
            foreach (DbSetClause c in tree.SetClauses)
            {
                cols.Add(Q(((DbPropertyExpression)c.Property).Property.Name));
                vals.Add(Scalar(c.Value));
            }
            var sql = new StringBuilder();
            sql.Append(cols.Count == 0 ? "INSERT INTO " + table + " DEFAULT VALUES" : "INSERT INTO " + table + " (" + string.Join(", ", cols) + ") VALUES (" + string.Join(", ", vals) + ")");
            if (tree.Returning != null) sql.Append(";\n" + Returning(tree.Returning, table, "rowid = last_insert_rowid()"));
            command.CommandText = sql.ToString();
        }

        private void Update(DbUpdateCommandTree tree)
        {
            DmlTarget(tree.Target);
            var scan = (DbScanExpression)tree.Target.Expression;
            string table = TableOf(scan.Target);
            var sets = new List<string>();
            foreach (DbSetClause c in tree.SetClauses)
                sets.Add(Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + Scalar(c.Value));
            if (sets.Count == 0)
            {
                string first = Q(scan.Target.ElementType.KeyMembers[0].Name);
                sets.Add(first + " = " + first);
            }
            string where = Scalar(tree.Predicate);
            string sql = "UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + where;
            if (tree.Returning != null) sql += ";\n" + Returning(tree.Returning, table, "changes() > 0 AND " + where);
            command.CommandText = sql;
        }

        private void Delete(DbDeleteCommandTree tree)
        {
            DmlTarget(tree.Target);
            command.CommandText = "DELETE FROM " + TableOf(((DbScanExpression)tree.Target.Expression).Target) + " WHERE " + Scalar(tree.Predicate);
        }

        private string Returning(DbExpression returning, string table, string where)
        {
            var row = (DbNewInstanceExpression)returning;
            var props = ((RowType)row.ResultType.EdmType).Properties;
            var cols = new List<string>();
            for (int i = 0; i < row.Arguments.Count; i++) cols.Add(Scalar(row.Arguments[i]) + " AS " + Q(props[i].Name));
            command.ResultTypes = props.Select(p => ClrType(p.TypeUsage)).ToArray();
            return "SELECT " + string.Join(", ", cols) + " FROM " + table + " WHERE " + where;
        }

        private static string ToSql(Sel s)
        {
            var sb = new StringBuilder("SELECT ");
            if (s.Distinct) sb.Append("DISTINCT ");
            sb.Append(string.Join(", ", s.Select));
            if (s.From != null) sb.Append(" FROM ").Append(s.From);
            if (s.Where.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", s.Where));
            if (s.GroupBy != null) sb.Append(" GROUP BY ").Append(s.GroupBy);
            if (s.OrderBy != null) sb.Append(" ORDER BY ").Append(s.OrderBy);
            if (s.Limit != null || s.Offset != null) sb.Append(" LIMIT ").Append(s.Limit ?? "-1");
            if (s.Offset != null) sb.Append(" OFFSET ").Append(s.Offset);
            return sb.ToString();
        }

        // Columns of a row (nested rows of a join flattened under unique names); fills 'shape' with where each went.
        private List<string> Flatten(Sym row, EdmType type, Sym shape, HashSet<string> names)
        {
            var cols = new List<string>();
            names = names ?? new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (type is PrimitiveType)
            {
                string n = Unique("C1", names);
                cols.Add(Ref(row, "") + " AS " + Q(n));
                if (shape != null) (shape.Columns = shape.Columns ?? new Dictionary<string, string>())[""] = n;
                return cols;
            }
            foreach (EdmMember m in Members(type))
            {
                if (m.TypeUsage.EdmType is PrimitiveType)
                {
                    string n = Unique(m.Name, names);
                    cols.Add(Ref(row, m.Name) + " AS " + Q(n));
                    if (shape != null) (shape.Columns = shape.Columns ?? new Dictionary<string, string>())[m.Name] = n;
                }
                else
                {
                    Sym child = row.Children != null && row.Children.ContainsKey(m.Name) ? row.Children[m.Name] : row;
                    Sym childShape = null;
                    if (shape != null) { childShape = new Sym { Alias = shape.Alias }; (shape.Children = shape.Children ?? new Dictionary<string, Sym>())[m.Name] = childShape; }
                    cols.AddRange(Flatten(child, m.TypeUsage.EdmType, childShape, names));
                }
            }
            return cols;
        }

        private static string Unique(string name, HashSet<string> names)
        {
            string n = name;
            for (int i = 1; !names.Add(n); i++) n = name + "_" + i;
            return n;
        }

        private Sel Wrap(Sel s)
        {
            string alias = NewAlias();
            var row = new Sym { Alias = alias };
            if (s.Select == null) s.Select = Flatten(s.Row, s.Element, row, null);
            else if (s.Element is PrimitiveType) row.Columns = new Dictionary<string, string> { { "", "C1" } };
            return new Sel { From = "(" + ToSql(s) + ") AS " + Q(alias), Row = row, Element = s.Element };
        }

        // ---------------- relational expressions ----------------

        private Sel Rel(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                {
                    var set = ((DbScanExpression)e).Target;
                    string alias = NewAlias();
                    return new Sel { From = TableOf(set) + " AS " + Q(alias), Row = new Sym { Alias = alias }, Element = set.ElementType };
                }
                case DbExpressionKind.Filter:
                {
                    var f = (DbFilterExpression)e;
                    var s = Rel(f.Input.Expression);
                    if (s.Select != null || s.Distinct || s.Grouped || s.Limit != null || s.Offset != null) s = Wrap(s);
                    var old = Bind(f.Input.VariableName, s.Row);
                    s.Where.Add(Scalar(f.Predicate));
                    Unbind(f.Input.VariableName, old);
                    return s;
                }
                case DbExpressionKind.Project:
                {
                    var p = (DbProjectExpression)e;
                    var s = Rel(p.Input.Expression);
                    if (s.Select != null || s.Distinct || s.Grouped) s = Wrap(s);
                    var old = Bind(p.Input.VariableName, s.Row);
                    s.Select = Projection(p.Projection);
                    Unbind(p.Input.VariableName, old);
                    s.Element = ElementOf(p.ResultType);
                    return s;
                }
                case DbExpressionKind.Sort:
                {
                    var o = (DbSortExpression)e;
                    var s = Rel(o.Input.Expression);
                    if (s.Select != null || s.Distinct || s.Grouped || s.Limit != null || s.Offset != null) s = Wrap(s);
                    var old = Bind(o.Input.VariableName, s.Row);
                    s.OrderBy = SortKeys(o.SortOrder);
                    Unbind(o.Input.VariableName, old);
                    return s;
                }
                case DbExpressionKind.Skip:
                {
                    var k = (DbSkipExpression)e;
                    var s = Rel(k.Input.Expression);
                    if (s.Select != null || s.Distinct || s.Grouped || s.Limit != null || s.Offset != null) s = Wrap(s);
                    var old = Bind(k.Input.VariableName, s.Row);
                    s.OrderBy = SortKeys(k.SortOrder);
                    Unbind(k.Input.VariableName, old);
                    s.Offset = Scalar(k.Count);
                    return s;
                }
                case DbExpressionKind.Limit:
                {
                    var l = (DbLimitExpression)e;
                    var s = Rel(l.Argument);
                    if (s.Limit != null) s = Wrap(s);
                    s.Limit = Scalar(l.Limit);
                    return s;
                }
                case DbExpressionKind.Distinct:
                {
                    var s = Rel(((DbDistinctExpression)e).Argument);
                    if (s.Distinct || s.Limit != null || s.Offset != null) s = Wrap(s);
                    if (s.Select == null) s.Select = Flatten(s.Row, s.Element, null, null);
                    s.Distinct = true;
                    return s;
                }
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                {
                    var j = (DbJoinExpression)e;
                    if (e.ExpressionKind == DbExpressionKind.FullOuterJoin) throw new NotSupportedException("SQLite has no FULL OUTER JOIN.");
                    var sym = new Sym { Children = new Dictionary<string, Sym>() };
                    string left = JoinInput(j.Left, sym, false), right = JoinInput(j.Right, sym, true);
                    var oldL = Bind(j.Left.VariableName, sym.Children[j.Left.VariableName]);
                    var oldR = Bind(j.Right.VariableName, sym.Children[j.Right.VariableName]);
                    string on = Scalar(j.JoinCondition);
                    Unbind(j.Right.VariableName, oldR);
                    Unbind(j.Left.VariableName, oldL);
                    string kind = e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : " LEFT OUTER JOIN ";
                    return new Sel { From = left + kind + right + " ON " + on, Row = sym, Element = ElementOf(e.ResultType) };
                }
                case DbExpressionKind.CrossJoin:
                {
                    var j = (DbCrossJoinExpression)e;
                    var sym = new Sym { Children = new Dictionary<string, Sym>() };
                    var parts = new List<string>();
                    for (int i = 0; i < j.Inputs.Count; i++) parts.Add(JoinInput(j.Inputs[i], sym, i > 0));
                    return new Sel { From = string.Join(" CROSS JOIN ", parts), Row = sym, Element = ElementOf(e.ResultType) };
                }
                case DbExpressionKind.GroupBy:
                {
                    var g = (DbGroupByExpression)e;
                    var s = Rel(g.Input.Expression);
                    if (s.Select != null || s.Distinct || s.Grouped || s.Limit != null || s.Offset != null) s = Wrap(s);
                    var old1 = Bind(g.Input.VariableName, s.Row);
                    var old2 = Bind(g.Input.GroupVariableName, s.Row);
                    var props = ((RowType)ElementOf(g.ResultType)).Properties;
                    var select = new List<string>();
                    var keys = new List<string>();
                    for (int i = 0; i < g.Keys.Count; i++)
                    {
                        string k = Scalar(g.Keys[i]);
                        keys.Add(k);
                        select.Add(k + " AS " + Q(props[i].Name));
                    }
                    for (int i = 0; i < g.Aggregates.Count; i++) select.Add(Aggregate(g.Aggregates[i]) + " AS " + Q(props[g.Keys.Count + i].Name));
                    Unbind(g.Input.GroupVariableName, old2);
                    Unbind(g.Input.VariableName, old1);
                    s.Select = select;
                    s.GroupBy = keys.Count > 0 ? string.Join(", ", keys) : null;
                    s.OrderBy = null;
                    s.Grouped = true;
                    s.Element = ElementOf(g.ResultType);
                    return s;
                }
                case DbExpressionKind.UnionAll:
                case DbExpressionKind.Intersect:
                case DbExpressionKind.Except:
                {
                    var b = (DbBinaryExpression)e;
                    string op = e.ExpressionKind == DbExpressionKind.UnionAll ? " UNION ALL " : e.ExpressionKind == DbExpressionKind.Intersect ? " INTERSECT " : " EXCEPT ";
                    string alias = NewAlias();
                    var row = new Sym { Alias = alias };
                    var element = ElementOf(e.ResultType);
                    string sql = "SELECT * FROM (" + SetArm(b.Left, row) + ")" + op + "SELECT * FROM (" + SetArm(b.Right, null) + ")";
                    return new Sel { From = "(" + sql + ") AS " + Q(alias), Row = row, Element = element };
                }
                case DbExpressionKind.CrossApply:
                case DbExpressionKind.OuterApply:
                {
                    // SQLite has no APPLY. A right side of at most one row (FirstOrDefault) becomes one correlated
                    // scalar subquery per column; CROSS APPLY also keeps only the rows where that row exists.
                    var ap = (DbApplyExpression)e;
                    var sym = new Sym { Children = new Dictionary<string, Sym>() };
                    string left = JoinInput(ap.Input, sym, false);
                    var old = Bind(ap.Input.VariableName, sym.Children[ap.Input.VariableName]);
                    var r = Rel(ap.Apply.Expression);
                    Unbind(ap.Input.VariableName, old);
                    if (r.Limit != "1") throw new NotSupportedException("SQLite has no APPLY; only a right side of one row is supported.");
                    var shape = new Sym { Alias = NewAlias() };
                    if (r.Select == null) r.Select = Flatten(r.Row, r.Element, shape, null);
                    else if (r.Element is PrimitiveType) shape.Columns = new Dictionary<string, string> { { "", "C1" } };
                    string sql = ToSql(r);
                    SetSubquery(shape, sql);
                    sym.Children[ap.Apply.VariableName] = shape;
                    var result = new Sel { From = left, Row = sym, Element = ElementOf(e.ResultType) };
                    if (e.ExpressionKind == DbExpressionKind.CrossApply) result.Where.Add("EXISTS (" + sql + ")");
                    return result;
                }
                default:
                    // A single value used as a collection ({1}, a new collection): one row, no table.
                    if (e is DbNewInstanceExpression && e.ResultType.EdmType is CollectionType)
                    {
                        var arms = ((DbNewInstanceExpression)e).Arguments.Select(a => "SELECT " + Scalar(a) + " AS [C1]").ToList();
                        string alias = NewAlias();
                        return new Sel { From = "(" + string.Join(" UNION ALL ", arms) + ") AS " + Q(alias), Row = new Sym { Alias = alias, Columns = new Dictionary<string, string> { { "", "C1" } } }, Element = ElementOf(e.ResultType) };
                    }
                    throw new NotSupportedException("Expression " + e.ExpressionKind + " is not supported as a collection.");
            }
        }

        private string SetArm(DbExpression arm, Sym shape)
        {
            var s = Rel(arm);
            if (s.Select == null) s.Select = Flatten(s.Row, s.Element, shape, null);
            else if (shape != null && s.Element is PrimitiveType) shape.Columns = new Dictionary<string, string> { { "", "C1" } };
            return ToSql(s);
        }

        private string JoinInput(DbExpressionBinding b, Sym join, bool right)
        {
            var s = Rel(b.Expression);
            if (s.Plain)
            {
                join.Children[b.VariableName] = s.Row;
                return right && s.Row.Children != null ? "(" + s.From + ")" : s.From;
            }
            var w = Wrap(s);
            join.Children[b.VariableName] = w.Row;
            return w.From;
        }

        private List<string> Projection(DbExpression p)
        {
            if (p.ExpressionKind == DbExpressionKind.NewInstance && p.ResultType.EdmType is RowType)
            {
                var n = (DbNewInstanceExpression)p;
                var props = ((RowType)p.ResultType.EdmType).Properties;
                var cols = new List<string>();
                for (int i = 0; i < n.Arguments.Count; i++)
                {
                    if (n.Arguments[i].ResultType.EdmType is PrimitiveType) cols.Add(Scalar(n.Arguments[i]) + " AS " + Q(props[i].Name));
                    else cols.AddRange(Flatten(Resolve(n.Arguments[i]), n.Arguments[i].ResultType.EdmType, null, null));
                }
                return cols;
            }
            if (p.ResultType.EdmType is PrimitiveType) return new List<string> { Scalar(p) + " AS [C1]" };
            return Flatten(Resolve(p), p.ResultType.EdmType, null, null);
        }

        private static bool IsString(DbExpression e) { return IsKind(e, PrimitiveTypeKind.String); }

        private static bool IsKind(DbExpression e, PrimitiveTypeKind kind)
        {
            var p = e.ResultType.EdmType as PrimitiveType;
            return p != null && p.PrimitiveTypeKind == kind;
        }

        private string SortKeys(IList<DbSortClause> keys)
        {
            return string.Join(", ", keys.Select(k => Scalar(k.Expression) + (IsString(k.Expression) ? " COLLATE NOCASE" : "") + (k.Ascending ? "" : " DESC")));
        }

        private string Aggregate(DbAggregate a)
        {
            var fa = a as DbFunctionAggregate;
            if (fa == null) throw new NotSupportedException("Aggregate " + a.GetType().Name + " is not supported.");
            string name = fa.Function.Name.ToUpperInvariant();
            if (name == "BIGCOUNT" || name == "COUNT_BIG") name = "COUNT";
            if (name == "STDEV" || name == "VAR") throw new NotSupportedException("SQLite has no " + name + ".");
            string arg = fa.Arguments.Count == 0 ? "*" : Scalar(fa.Arguments[0]);
            return name + "(" + (fa.Distinct ? "DISTINCT " : "") + arg + ")";
        }

        // ---------------- scalar expressions ----------------

        private Sym Resolve(DbExpression e)
        {
            if (e.ExpressionKind == DbExpressionKind.VariableReference)
            {
                Sym s;
                if (!scope.TryGetValue(((DbVariableReferenceExpression)e).VariableName, out s)) throw new InvalidOperationException("Unbound variable " + ((DbVariableReferenceExpression)e).VariableName);
                return s;
            }
            if (e.ExpressionKind == DbExpressionKind.Property)
            {
                var p = (DbPropertyExpression)e;
                var parent = Resolve(p.Instance);
                Sym child;
                if (parent.Children != null && parent.Children.TryGetValue(p.Property.Name, out child)) return child;
                return parent;
            }
            throw new NotSupportedException("Expression " + e.ExpressionKind + " is not supported as a row.");
        }

        private static void SetSubquery(Sym s, string sql)
        {
            s.Subquery = sql;
            if (s.Children != null) foreach (var c in s.Children.Values) SetSubquery(c, sql);
        }

        private string Ref(Sym row, string prop)
        {
            string col = Q(row.Column(prop));
            if (row.Subquery != null) return "(SELECT " + Q(row.Alias) + "." + col + " FROM (" + row.Subquery + ") AS " + Q(row.Alias) + ")";
            return dml || row.Alias == null ? col : Q(row.Alias) + "." + col;
        }

        private string Binary(DbExpression e, string op)
        {
            var a = e as DbArithmeticExpression;
            if (a != null) return "(" + Scalar(a.Arguments[0]) + op + Scalar(a.Arguments[1]) + ")";
            var b = (DbBinaryExpression)e;
            // SQL Server Compact compares text (and Guids, kept as text here) without regard to case.
            string collate = e is DbComparisonExpression && (IsString(b.Left) || IsKind(b.Left, PrimitiveTypeKind.Guid)) ? " COLLATE NOCASE" : "";
            return "(" + Scalar(b.Left) + op + Scalar(b.Right) + collate + ")";
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return dml ? Parameter(((DbConstantExpression)e).Value, e.ResultType) : Literal(((DbConstantExpression)e).Value);
                case DbExpressionKind.Null: return "NULL";
                case DbExpressionKind.ParameterReference: return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Property:
                {
                    var p = (DbPropertyExpression)e;
                    return Ref(Resolve(p.Instance), p.Property.Name);
                }
                case DbExpressionKind.VariableReference: return Ref(Resolve(e), "");
                case DbExpressionKind.Equals: return Binary(e, " = ");
                case DbExpressionKind.NotEquals: return Binary(e, " <> ");
                case DbExpressionKind.LessThan: return Binary(e, " < ");
                case DbExpressionKind.LessThanOrEquals: return Binary(e, " <= ");
                case DbExpressionKind.GreaterThan: return Binary(e, " > ");
                case DbExpressionKind.GreaterThanOrEquals: return Binary(e, " >= ");
                case DbExpressionKind.And: return Binary(e, " AND ");
                case DbExpressionKind.Or: return Binary(e, " OR ");
                case DbExpressionKind.Plus: return Binary(e, " + ");
                case DbExpressionKind.Minus: return Binary(e, " - ");
                case DbExpressionKind.Multiply: return Binary(e, " * ");
                case DbExpressionKind.Divide: return Binary(e, " / ");
                case DbExpressionKind.Modulo: return Binary(e, " % ");
                case DbExpressionKind.Not: return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.UnaryMinus: return "(-" + Scalar(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.IsNull:
                {
                    var a = ((DbIsNullExpression)e).Argument;
                    if (a.ResultType.EdmType is PrimitiveType) return "(" + Scalar(a) + " IS NULL)";
                    var row = Resolve(a);
                    return "(" + Ref(row, Members(a.ResultType.EdmType).First().Name) + " IS NULL)";
                }
                case DbExpressionKind.Like:
                {
                    var l = (DbLikeExpression)e;
                    string esc = l.Escape.ExpressionKind == DbExpressionKind.Null ? "" : " ESCAPE " + Scalar(l.Escape);
                    return "(" + Scalar(l.Argument) + " LIKE " + Scalar(l.Pattern) + esc + ")";
                }
                case DbExpressionKind.Case:
                {
                    var c = (DbCaseExpression)e;
                    var sb = new StringBuilder("CASE");
                    for (int i = 0; i < c.When.Count; i++) sb.Append(" WHEN ").Append(Scalar(c.When[i])).Append(" THEN ").Append(Scalar(c.Then[i]));
                    sb.Append(" ELSE ").Append(Scalar(c.Else)).Append(" END");
                    return sb.ToString();
                }
                case DbExpressionKind.Cast:
                {
                    var arg = ((DbCastExpression)e).Argument;
                    string type = SqliteType(e.ResultType);
                    return type == null ? Scalar(arg) : "CAST(" + Scalar(arg) + " AS " + type + ")";
                }
                case DbExpressionKind.Function: return Function((DbFunctionExpression)e);
                case DbExpressionKind.Element:
                {
                    var s = Rel(((DbElementExpression)e).Argument);
                    if (s.Select == null) s.Select = Flatten(s.Row, s.Element, null, null);
                    return "(" + ToSql(s) + ")";
                }
                case DbExpressionKind.IsEmpty:
                {
                    var s = Rel(((DbIsEmptyExpression)e).Argument);
                    if (s.Select == null) s.Select = new List<string> { "1" };
                    return "(NOT EXISTS (" + ToSql(s) + "))";
                }
                default:
                    throw new NotSupportedException("Expression " + e.ExpressionKind + " is not supported.");
            }
        }

        private static string SqliteType(TypeUsage t)
        {
            var p = t.EdmType as PrimitiveType;
            if (p == null) return null;
            switch (p.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: case PrimitiveTypeKind.Byte: case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: case PrimitiveTypeKind.Int32: case PrimitiveTypeKind.Int64: return "INTEGER";
                case PrimitiveTypeKind.Double: case PrimitiveTypeKind.Single: return "REAL";
                case PrimitiveTypeKind.Decimal: return "NUMERIC";
                case PrimitiveTypeKind.String: return "TEXT";
                case PrimitiveTypeKind.Binary: return "BLOB";
                default: return null;
            }
        }

        private string Parameter(object value, TypeUsage type)
        {
            string name = "p" + command.Parameters.Count;
            command.Parameters.Add(new SqlCeParameter { ParameterName = name, DbType = DbTypeOf(type), Value = value ?? DBNull.Value });
            return "@" + name;
        }

        internal static string Literal(object v)
        {
            if (v == null || v is DBNull) return "NULL";
            if (v is string) return "'" + ((string)v).Replace("'", "''") + "'";
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is byte[]) return "X'" + BitConverter.ToString((byte[])v).Replace("-", "") + "'";
            if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
            if (v is float) return ((float)v).ToString("R", CultureInfo.InvariantCulture);
            if (v is Guid || v is DateTime || v is DateTimeOffset || v is TimeSpan) return Literal(SqlCeCommand.StoreValue(v));
            if (v is IFormattable) return ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
            return Literal(v.ToString());
        }

        private const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";

        private string Function(DbFunctionExpression f)
        {
            var a = f.Arguments.Select(Scalar).ToList();
            string name = f.Function.Name;
            if (f.Function.NamespaceName != "Edm")
                return name + "(" + string.Join(", ", a) + ")";
            switch (name)
            {
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "Contains": return "(instr(lower(" + a[0] + "), lower(" + a[1] + ")) > 0)";
                case "StartsWith": return "(instr(lower(" + a[0] + "), lower(" + a[1] + ")) = 1)";
                case "EndsWith": return "(length(" + a[1] + ") = 0 OR lower(substr(" + a[0] + ", -length(" + a[1] + "))) = lower(" + a[1] + "))";
                case "IndexOf": return "instr(lower(" + a[1] + "), lower(" + a[0] + "))";
                case "Length": return "length(" + a[0] + ")";
                case "Substring": return "substr(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Left": return "substr(" + a[0] + ", 1, " + a[1] + ")";
                case "Right": return "substr(" + a[0] + ", -(" + a[1] + "))";
                case "ToUpper": return "upper(" + a[0] + ")";
                case "ToLower": return "lower(" + a[0] + ")";
                case "Trim": return "trim(" + a[0] + ")";
                case "LTrim": return "ltrim(" + a[0] + ")";
                case "RTrim": return "rtrim(" + a[0] + ")";
                case "Replace": return "replace(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Year": return "CAST(strftime('%Y', " + a[0] + ") AS INTEGER)";
                case "Month": return "CAST(strftime('%m', " + a[0] + ") AS INTEGER)";
                case "Day": return "CAST(strftime('%d', " + a[0] + ") AS INTEGER)";
                case "Hour": return "CAST(strftime('%H', " + a[0] + ") AS INTEGER)";
                case "Minute": return "CAST(strftime('%M', " + a[0] + ") AS INTEGER)";
                case "Second": return "CAST(strftime('%S', " + a[0] + ") AS INTEGER)";
                case "Millisecond": return "CAST(substr(strftime('%f', " + a[0] + "), 4) AS INTEGER)";
                case "DayOfYear": return "CAST(strftime('%j', " + a[0] + ") AS INTEGER)";
                case "CurrentDateTime": return Now;
                case "CurrentUtcDateTime": return "strftime('%Y-%m-%d %H:%M:%f','now')";
                case "TruncateTime": return "(date(" + a[0] + ") || ' 00:00:00.000')";
                case "CreateDateTime": return "printf('%04d-%02d-%02d %02d:%02d:%06.3f', " + string.Join(", ", a) + ")";
                case "AddYears": return AddTime(a, "years");
                case "AddMonths": return AddTime(a, "months");
                case "AddDays": return AddTime(a, "days");
                case "AddHours": return AddTime(a, "hours");
                case "AddMinutes": return AddTime(a, "minutes");
                case "AddSeconds": return AddTime(a, "seconds");
                case "DiffDays": return "CAST(julianday(date(" + a[1] + ")) - julianday(date(" + a[0] + ")) AS INTEGER)";
                case "DiffHours": return "CAST(round((julianday(" + a[1] + ") - julianday(" + a[0] + ")) * 24) AS INTEGER)";
                case "DiffMinutes": return "CAST(round((julianday(" + a[1] + ") - julianday(" + a[0] + ")) * 1440) AS INTEGER)";
                case "DiffSeconds": return "CAST(round((julianday(" + a[1] + ") - julianday(" + a[0] + ")) * 86400) AS INTEGER)";
                case "Abs": return "abs(" + a[0] + ")";
                case "Round": return a.Count > 1 ? "round(" + a[0] + ", " + a[1] + ")" : "round(" + a[0] + ")";
                case "Truncate": return "CAST(" + a[0] + " AS INTEGER)";
                case "Floor": return "(CAST(" + a[0] + " AS INTEGER) - (" + a[0] + " < CAST(" + a[0] + " AS INTEGER)))";
                case "Ceiling": return "(CAST(" + a[0] + " AS INTEGER) + (" + a[0] + " > CAST(" + a[0] + " AS INTEGER)))";
                case "BitwiseAnd": return "(" + a[0] + " & " + a[1] + ")";
                case "BitwiseOr": return "(" + a[0] + " | " + a[1] + ")";
                case "BitwiseXor": return "((" + a[0] + " | " + a[1] + ") - (" + a[0] + " & " + a[1] + "))";
                case "BitwiseNot": return "(~" + a[0] + ")";
                case "NewGuid": return SqlCeCommand.Translate("NEWID()");
                case "Count": case "BigCount": case "Sum": case "Min": case "Max": case "Avg":
                    return (name.StartsWith("B") ? "COUNT" : name.ToUpperInvariant()) + "(" + a[0] + ")";
                default:
                    throw new NotSupportedException("The function Edm." + name + " is not supported.");
            }
        }

        private static string AddTime(List<string> a, string unit)
        {
            return "strftime('%Y-%m-%d %H:%M:%f', " + a[0] + ", (" + a[1] + ") || ' " + unit + "')";
        }
    }
}
