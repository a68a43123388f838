/*
 * Static helpers that run SQL against the OLE DB connection string read from the ConnectionString
 * app setting. Each call opens its own connection, builds its command with PrepareCommand, runs it
 * once and disposes both on return, so no connection or transaction is shared between calls. The
 * three public methods differ only in how they run the command: a scalar count, a non-query row
 * count, or a DataSet filled by an adapter.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;

namespace student.DBUtility
{
    /// <summary>
    /// 数据访问基础类(基于OleDb)
    /// </summary>
    public abstract class DbHelperOleDb
    {
        //数据库连接字符串(在config的appSettings中配置ConnectionString)
        public static string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

        /// <summary>
        /// 是否存在(select count(1) ... 的结果大于0)
        /// </summary>
        public static bool Exists(string strSql, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            using (OleDbCommand cmd = PrepareCommand(connection, strSql, cmdParms))
            {
                connection.Open();
                // A null scalar converts to 0, which gives false.
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// 执行SQL语句,返回影响的记录数
        /// </summary>
        public static int ExecuteOleDb(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            using (OleDbCommand cmd = PrepareCommand(connection, SQLString, cmdParms))
            {
                connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行查询语句,返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params OleDbParameter[] cmdParms)
        {
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            using (OleDbCommand cmd = PrepareCommand(connection, SQLString, cmdParms))
            {
                DataSet ds = new DataSet();
                connection.Open();
                // Fill adds one DataTable per result set, so callers read Tables[0].
                new OleDbDataAdapter(cmd).Fill(ds);
                return ds;
            }
        }

        private static OleDbCommand PrepareCommand(OleDbConnection conn, string cmdText, OleDbParameter[] cmdParms)
        {
            OleDbCommand cmd = new OleDbCommand(cmdText, conn);
            // Because cmdParms is a params array, a call with no parameters passes an empty array
            // and nothing is added.
            foreach (OleDbParameter parm in cmdParms)
            {
                cmd.Parameters.Add(parm);
            }
            return cmd;
        }
    }
}
