// Stand-in for the Known.DLite data library: maps entities onto SQLite tables through Dapper.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dapper;
using Known.DLite.Mapping;
using Mono.Data.Sqlite;

namespace Known.DLite.Mapping
{
    public class TableAttribute : Attribute
    {
        public string Name { get; set; }
    }

    public class ColumnAttribute : Attribute
    {
        public bool IsDbGenerated { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsChangeable { get; set; }
    }
}

namespace Known.DLite
{
    public class KQuery
    {
        public T Get<T>(object[] keys)
        {
            List<PropertyInfo> columns = Columns(typeof(T), c => c.IsPrimaryKey);
            using (SqliteConnection connection = Open())
            {
                return connection.QueryFirstOrDefault<T>(Sql(typeof(T), "select * from {0} where {4}"), columns.ToDictionary(p => p.Name, p => keys[columns.IndexOf(p)]));
            }
        }

        public List<T> FindAll<T>()
        {
            using (SqliteConnection connection = Open())
            {
                return connection.Query<T>(Sql(typeof(T), "select * from {0}")).ToList();
            }
        }

        internal static SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=|DataDirectory|WebTest.db");
            connection.Open();
            return connection;
        }

        internal static List<PropertyInfo> Columns(Type type, Func<ColumnAttribute, bool> filter)
        {
            return type.GetProperties().Where(p => filter(p.GetCustomAttribute<ColumnAttribute>() ?? new ColumnAttribute())).ToList();
        }

        internal static string Sql(Type type, string format)
        {
            Func<Func<ColumnAttribute, bool>, string, string, string> join = (filter, item, separator) => string.Join(separator, Columns(type, filter).Select(p => string.Format(item, p.Name)));
            return string.Format(format, type.GetCustomAttribute<TableAttribute>().Name, join(c => !c.IsDbGenerated, "{0}", ", "), join(c => !c.IsDbGenerated, "@{0}", ", "), join(c => c.IsChangeable, "{0} = @{0}", ", "), join(c => c.IsPrimaryKey, "{0} = @{0}", " and "));
        }
    }

    public class Transaction : IDisposable
    {
        private SqliteConnection connection = KQuery.Open();
        private SqliteTransaction transaction;

        public Transaction()
        {
            transaction = connection.BeginTransaction();
        }

        public void Insert(object entity)
        {
            object id = connection.ExecuteScalar(KQuery.Sql(entity.GetType(), "insert into {0} ({1}) values ({2}); select last_insert_rowid()"), entity, transaction);
            foreach (PropertyInfo property in KQuery.Columns(entity.GetType(), c => c.IsDbGenerated))
            {
                property.SetValue(entity, Convert.ChangeType(id, property.PropertyType));
            }
        }

        public void Update(object entity)
        {
            connection.Execute(KQuery.Sql(entity.GetType(), "update {0} set {3} where {4}"), entity, transaction);
        }

        public void Delete(object entity)
        {
            connection.Execute(KQuery.Sql(entity.GetType(), "delete from {0} where {4}"), entity, transaction);
        }

        public void SubmitChanges()
        {
            transaction.Commit();
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
