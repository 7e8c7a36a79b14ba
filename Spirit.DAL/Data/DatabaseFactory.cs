/*
 * Builds an IExecuteable for a connection string named in the application config, with the SQLite
 * data source resolved against the program's base directory. If that file does not exist yet, it
 * runs schema.sql from the same directory, with the existence check and the script run done under
 * one shared lock.
 */
using System;
using System.Configuration;
using System.IO;

namespace Spirit.Data
{
    public static class DatabaseFactory
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 按配置文件中的连接字符串名称创建数据库；数据库文件不存在时用schema.sql建表
        /// </summary>
        /// <param name="name">连接字符串名称</param>
        /// <returns></returns>
        public static IExecuteable CreateInstance(string name)
        {
            // An unknown name gives null from the indexer, so reading ConnectionString then throws
            // NullReferenceException.
            string cs = ConfigurationManager.ConnectionStrings[name].ConnectionString;
            var builder = new Mono.Data.Sqlite.SqliteConnectionStringBuilder(cs);
            //相对路径放在程序目录下
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, builder.DataSource);
            // Path.Combine returns an absolute DataSource unchanged, so only relative names are
            // moved; the rewritten path is what every later connection opens.
            builder.DataSource = file;
            SqliteDatabase db = new SqliteDatabase(builder.ConnectionString);
            lock (locker)
            {
                if (!File.Exists(file))
                {
                    db.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql")));
                }
            }
            return db;
        }
    }
}
