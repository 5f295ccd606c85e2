// Stand-in for the SqlSugar ORM, which the NuGet registry here does not serve. It holds only the
// members PondDb calls and stores for real in the SQLite file of the connection string, through
// Mono.Data.Sqlite. Rows are read whole and the predicates run as compiled expressions over them;
// every statement takes its values as parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Mono.Data.Sqlite;

namespace SqlSugar
{
    /// <summary>
    /// Only Sqlite exists here, whereas SqlSugar's enum names many databases.
    /// </summary>
    public enum DbType { Sqlite }

    public enum InitKeyType { SystemTable, Attribute }

    public enum OrderByType { Asc, Desc }

    public enum JoinType { Inner, Left }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
        /// <summary>
        /// Not read in this stub: every statement opens its own connection and disposes of it,
        /// whatever this is set to.
        /// </summary>
        public bool IsAutoCloseConnection { get; set; }
        public InitKeyType InitKeyType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTable : Attribute
    {
        public SugarTable(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        /// <summary>
        /// Not read here, so InitTables writes no NOT NULL. SqlSugar's CodeFirst makes a column NOT
        /// NULL unless this is true.
        /// </summary>
        public bool IsNullable { get; set; }
        public string ColumnDataType { get; set; }
        public string ColumnDescription { get; set; }
        public bool IsIgnore { get; set; }
    }

    /// <summary>
    /// The join condition of Queryable&lt;T1,T2&gt;, evaluated for each pair of rows.
    /// </summary>
    public class JoinQueryInfos
    {
        /// <summary>
        /// Here the join lambda is really invoked, once for each pair of rows and once with a null
        /// right row to read JoinType. SqlSugar only parses it into SQL.
        /// </summary>
        public JoinQueryInfos(JoinType joinType, bool condition)
        {
            JoinType = joinType;
            Condition = condition;
        }

        public JoinType JoinType { get; private set; }
        public bool Condition { get; private set; }
    }

    /// <summary>
    /// Table name, stored columns and primary key of an entity type.
    /// </summary>
    internal class EntityInfo
    {
        public string Table;
        public List<PropertyInfo> Columns = new List<PropertyInfo>();
        public PropertyInfo Key;
        public bool Identity;

        public static EntityInfo Of(Type type)
        {
            var info = new EntityInfo();
            var table = type.GetCustomAttribute<SugarTable>();
            info.Table = table != null ? table.TableName : type.Name;
            foreach (var p in type.GetProperties())
            {
                var col = p.GetCustomAttribute<SugarColumn>();
                if (col != null && col.IsIgnore)
                {
                    continue;
                }
                info.Columns.Add(p);
                if (col != null && col.IsPrimaryKey)
                {
                    info.Key = p;
                    info.Identity = col.IsIdentity;
                }
            }
            return info;
        }

        public static string Quote(string name)
        {
            return "\"" + name + "\"";
        }

        public static string SqlType(PropertyInfo p)
        {
            var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
            if (t == typeof(int) || t == typeof(long) || t == typeof(bool) || t == typeof(short) || t == typeof(byte))
                return "INTEGER";
            if (t == typeof(double) || t == typeof(float) || t == typeof(decimal))
                return "DOUBLE";
            return "TEXT";
        }

        public static object ToDb(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return value;
        }

        public static object FromDb(object value, Type type)
        {
            var t = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull)
                return t.IsValueType && t == type ? Activator.CreateInstance(t) : null;
            if (t == typeof(DateTime))
                return value is DateTime ? value : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
        }
    }

    public class SqlSugarClient
    {
        private ConnectionConfig mConfig;

        public SqlSugarClient(ConnectionConfig config)
        {
            mConfig = config;
            CodeFirst = new CodeFirstProvider(this);
        }

        public CodeFirstProvider CodeFirst { get; private set; }

        internal SqliteConnection Open()
        {
            var conn = new SqliteConnection(mConfig.ConnectionString);
            conn.Open();
            return conn;
        }

        internal static SqliteCommand Command(SqliteConnection conn, string sql, IList<object> values)
        {
            var cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < values.Count; i++)
            {
                cmd.Parameters.Add(new SqliteParameter("@p" + i, EntityInfo.ToDb(values[i])));
            }
            return cmd;
        }

        internal int Execute(string sql, IList<object> values)
        {
            using (var conn = Open())
            using (var cmd = Command(conn, sql, values))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        internal List<T> ReadAll<T>() where T : new()
        {
            var info = EntityInfo.Of(typeof(T));
            var list = new List<T>();
            using (var conn = Open())
            using (var cmd = Command(conn, "SELECT * FROM " + EntityInfo.Quote(info.Table), new object[0]))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new T();
                    foreach (var p in info.Columns)
                    {
                        int i;
                        try { i = reader.GetOrdinal(p.Name); }
                        catch (IndexOutOfRangeException) { continue; }
                        p.SetValue(row, EntityInfo.FromDb(reader.GetValue(i), p.PropertyType));
                    }
                    list.Add(row);
                }
            }
            return list;
        }

        /// <summary>
        /// Loads the whole table at this call, and Where, OrderBy and the rest then run in memory,
        /// not as SQL as in SqlSugar.
        /// </summary>
        public SugarQueryable<T> Queryable<T>() where T : new()
        {
            return new SugarQueryable<T>(ReadAll<T>());
        }

        /// <summary>
        /// A left row with no match is paired with null; the join's later expressions read
        /// default values from a null right-hand entity.
        /// </summary>
        public SugarJoinQueryable<T1, T2> Queryable<T1, T2>(Expression<Func<T1, T2, JoinQueryInfos>> on) where T1 : new() where T2 : class, new()
        {
            var match = NullSafe.Compile(on);
            var right = ReadAll<T2>();
            var rows = new List<Tuple<T1, T2>>();
            foreach (var a in ReadAll<T1>())
            {
                var found = right.Where(b => match(a, b).Condition).ToList();
                if (found.Count == 0 && match(a, null).JoinType == JoinType.Left)
                {
                    rows.Add(Tuple.Create(a, (T2)null));
                }
                foreach (var b in found)
                {
                    rows.Add(Tuple.Create(a, b));
                }
            }
            return new SugarJoinQueryable<T1, T2>(rows);
        }

        public InsertCommand<T> Insertable<T>(T data)
        {
            return new InsertCommand<T>(this, new List<T> { data });
        }

        public InsertCommand<T> Insertable<T>(List<T> data)
        {
            return new InsertCommand<T>(this, data);
        }

        public UpdateCommand<T> Updateable<T>(T data) where T : new()
        {
            return new UpdateCommand<T>(this, new List<T> { data });
        }

        public UpdateCommand<T> Updateable<T>(List<T> data) where T : new()
        {
            return new UpdateCommand<T>(this, data);
        }

        public UpdateCommand<T> Updateable<T>() where T : new()
        {
            return new UpdateCommand<T>(this, null);
        }

        public DeleteCommand<T> Deleteable<T>() where T : new()
        {
            return new DeleteCommand<T>(this);
        }
    }

    public class CodeFirstProvider
    {
        private SqlSugarClient mDb;

        internal CodeFirstProvider(SqlSugarClient db)
        {
            mDb = db;
        }

        /// <summary>
        /// Creates each missing table and adds the columns an existing table lacks.
        /// </summary>
        public void InitTables(params Type[] types)
        {
            foreach (var type in types)
            {
                var info = EntityInfo.Of(type);
                var defs = new List<string>();
                foreach (var p in info.Columns)
                {
                    var col = p.GetCustomAttribute<SugarColumn>();
                    var def = EntityInfo.Quote(p.Name) + " " + (col != null && col.ColumnDataType != null ? col.ColumnDataType.ToUpper() : EntityInfo.SqlType(p));
                    if (p == info.Key)
                        def += info.Identity ? " PRIMARY KEY AUTOINCREMENT" : " PRIMARY KEY";
                    defs.Add(def);
                }
                mDb.Execute("CREATE TABLE IF NOT EXISTS " + EntityInfo.Quote(info.Table) + " (" + string.Join(", ", defs) + ")", new object[0]);

                var have = new List<string>();
                using (var conn = mDb.Open())
                using (var cmd = SqlSugarClient.Command(conn, "PRAGMA table_info(" + EntityInfo.Quote(info.Table) + ")", new object[0]))
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        have.Add(reader["name"].ToString());
                }
                for (int i = 0; i < info.Columns.Count; i++)
                {
                    if (!have.Contains(info.Columns[i].Name))
                        mDb.Execute("ALTER TABLE " + EntityInfo.Quote(info.Table) + " ADD COLUMN " + defs[i], new object[0]);
                }
            }
        }
    }

    public class SugarQueryable<T>
    {
        private List<T> mRows;

        internal SugarQueryable(List<T> rows)
        {
            mRows = rows;
        }

        public SugarQueryable<T> Where(Expression<Func<T, bool>> where)
        {
            var f = where.Compile();
            mRows = mRows.Where(f).ToList();
            return this;
        }

        /// <summary>
        /// Takes only a property name and always sorts ascending. SqlSugar appends the string to
        /// ORDER BY as SQL, so text such as "Id desc" finds no property here.
        /// </summary>
        public SugarQueryable<T> OrderBy(string field)
        {
            var p = typeof(T).GetProperty(field.Trim());
            mRows = mRows.OrderBy(r => p.GetValue(r)).ToList();
            return this;
        }

        public SugarQueryable<T> OrderBy(Expression<Func<T, object>> field, OrderByType type = OrderByType.Asc)
        {
            var f = field.Compile();
            mRows = type == OrderByType.Asc ? mRows.OrderBy(f).ToList() : mRows.OrderByDescending(f).ToList();
            return this;
        }

        public List<T> ToList()
        {
            return mRows;
        }

        public T First()
        {
            return mRows.FirstOrDefault();
        }

        public int Count()
        {
            return mRows.Count;
        }

        public Dictionary<string, object> ToDictionary(Expression<Func<T, object>> key, Expression<Func<T, object>> value)
        {
            var k = key.Compile();
            var v = value.Compile();
            var dict = new Dictionary<string, object>();
            foreach (var row in mRows)
                dict[k(row).ToString()] = v(row);
            return dict;
        }
    }

    public class SugarJoinQueryable<T1, T2>
    {
        private List<Tuple<T1, T2>> mRows;

        internal SugarJoinQueryable(List<Tuple<T1, T2>> rows)
        {
            mRows = rows;
        }

        public SugarJoinQueryable<T1, T2> Where(Expression<Func<T1, T2, bool>> where)
        {
            var f = NullSafe.Compile(where);
            mRows = mRows.Where(r => f(r.Item1, r.Item2)).ToList();
            return this;
        }

        public SugarJoinQueryable<T1, T2> OrderBy(Expression<Func<T1, T2, object>> field, OrderByType type = OrderByType.Asc)
        {
            var f = NullSafe.Compile(field);
            mRows = type == OrderByType.Asc ? mRows.OrderBy(r => f(r.Item1, r.Item2)).ToList() : mRows.OrderByDescending(r => f(r.Item1, r.Item2)).ToList();
            return this;
        }

        public SugarQueryable<TResult> Select<TResult>(Expression<Func<T1, T2, TResult>> select)
        {
            var f = NullSafe.Compile(select);
            return new SugarQueryable<TResult>(mRows.Select(r => f(r.Item1, r.Item2)).ToList());
        }
    }

    /// <summary>
    /// Rewrites a.Member into (a == null ? default : a.Member), so a joined entity that is null
    /// reads as default values.
    /// </summary>
    internal class NullSafe : ExpressionVisitor
    {
        public static TDelegate Compile<TDelegate>(Expression<TDelegate> expr)
        {
            return ((Expression<TDelegate>)new NullSafe().Visit(expr)).Compile();
        }

        protected override Expression VisitMember(MemberExpression node)
        {
            var owner = node.Expression as ParameterExpression;
            if (owner != null && !owner.Type.IsValueType)
            {
                return Expression.Condition(Expression.Equal(owner, Expression.Constant(null, owner.Type)),
                    Expression.Default(node.Type), node);
            }
            return base.VisitMember(node);
        }
    }

    public class InsertCommand<T>
    {
        private SqlSugarClient mDb;
        private List<T> mRows;

        internal InsertCommand(SqlSugarClient db, List<T> rows)
        {
            mDb = db;
            mRows = rows;
        }

        public int ExecuteCommand()
        {
            foreach (var row in mRows)
                insert(row);
            return mRows.Count;
        }

        /// <summary>
        /// The new row's identity, of the last row when several are inserted.
        /// </summary>
        public int ExecuteReturnIdentity()
        {
            int id = 0;
            foreach (var row in mRows)
                id = insert(row);
            return id;
        }

        private int insert(T row)
        {
            var info = EntityInfo.Of(typeof(T));
            var cols = info.Columns.Where(p => !(p == info.Key && info.Identity)).ToList();
            var values = cols.Select(p => p.GetValue(row)).ToList();
            var sql = "INSERT INTO " + EntityInfo.Quote(info.Table) + " (" + string.Join(", ", cols.Select(p => EntityInfo.Quote(p.Name)))
                + ") VALUES (" + string.Join(", ", cols.Select((p, i) => "@p" + i)) + ")";
            using (var conn = mDb.Open())
            {
                using (var cmd = SqlSugarClient.Command(conn, sql, values))
                    cmd.ExecuteNonQuery();
                using (var cmd = SqlSugarClient.Command(conn, "SELECT last_insert_rowid()", new object[0]))
                    return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }
    }

    public class UpdateCommand<T> where T : new()
    {
        private SqlSugarClient mDb;
        private List<T> mRows;
        private Func<T, bool> mWhere = t => true;
        private Expression<Func<T, T>> mColumns;

        internal UpdateCommand(SqlSugarClient db, List<T> rows)
        {
            mDb = db;
            mRows = rows;
        }

        public UpdateCommand<T> Where(Expression<Func<T, bool>> where)
        {
            mWhere = where.Compile();
            return this;
        }

        public UpdateCommand<T> SetColumns(Expression<Func<T, T>> columns)
        {
            mColumns = columns;
            return this;
        }

        /// <summary>
        /// Entities are written whole by primary key; SetColumns writes only its members on the
        /// rows that Where keeps.
        /// </summary>
        public int ExecuteCommand()
        {
            var info = EntityInfo.Of(typeof(T));
            var cols = info.Columns.Where(p => p != info.Key).ToList();
            var rows = mRows;
            if (mColumns != null)
            {
                var names = ((MemberInitExpression)mColumns.Body).Bindings.Select(b => b.Member.Name).ToList();
                cols = cols.Where(p => names.Contains(p.Name)).ToList();
                var set = mColumns.Compile();
                rows = new List<T>();
                foreach (var row in mDb.ReadAll<T>().Where(mWhere))
                {
                    var changed = set(row);
                    info.Key.SetValue(changed, info.Key.GetValue(row));
                    rows.Add(changed);
                }
            }
            var sql = "UPDATE " + EntityInfo.Quote(info.Table) + " SET " + string.Join(", ", cols.Select((p, i) => EntityInfo.Quote(p.Name) + " = @p" + i))
                + " WHERE " + EntityInfo.Quote(info.Key.Name) + " = @p" + cols.Count;
            int count = 0;
            foreach (var row in rows)
            {
                var values = cols.Select(p => p.GetValue(row)).ToList();
                values.Add(info.Key.GetValue(row));
                count += mDb.Execute(sql, values);
            }
            return count;
        }
    }

    public class DeleteCommand<T> where T : new()
    {
        private SqlSugarClient mDb;
        private Func<T, bool> mWhere = t => true;

        internal DeleteCommand(SqlSugarClient db)
        {
            mDb = db;
        }

        public DeleteCommand<T> Where(Expression<Func<T, bool>> where)
        {
            mWhere = where.Compile();
            return this;
        }

        /// <summary>
        /// Deletes matching rows one at a time by primary key, so the entity needs a SugarColumn
        /// key here. SqlSugar turns the Where into one DELETE statement.
        /// </summary>
        public int ExecuteCommand()
        {
            var info = EntityInfo.Of(typeof(T));
            var sql = "DELETE FROM " + EntityInfo.Quote(info.Table) + " WHERE " + EntityInfo.Quote(info.Key.Name) + " = @p0";
            int count = 0;
            foreach (var row in mDb.ReadAll<T>().Where(mWhere))
                count += mDb.Execute(sql, new List<object> { info.Key.GetValue(row) });
            return count;
        }
    }
}
