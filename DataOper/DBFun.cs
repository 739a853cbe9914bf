/*
 * Sends every database call through one static connection and one static command built from the
 * N13 connection string, so each public method runs the same steps: open, set the text, add
 * parameters, execute, close. openConnection resets the shared command before each use, and every
 * caller closes the connection in a finally block. Reads go through Fill, which loads a DataSet
 * that can be limited to a window of rows. ExecuteScalar and ExecuteUpdate turn a SqlException
 * into null or false, while Fill lets exceptions reach the caller.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;

namespace DataOper
{
    /// <summary>
    /// 数据库操作类：全站共用一个连接和一个命令，连接字符串取自 Web.config 的 N13
    /// </summary>
    public class DBFun
    {
        public static SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["N13"].ConnectionString);
        public static SqlCommand comm = conn.CreateCommand();

        /// <summary>
        /// 打开连接，清除已结束的事务和上一条语句的参数
        /// </summary>
        public static void openConnection()
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            // Because the command is shared, the previous statement's parameters would otherwise
            // be sent along with the next one.
            comm.Transaction = null;
            comm.Parameters.Clear();
        }

        /// <summary>
        /// SQL中的@参数，按出现顺序取值
        /// </summary>
        public static SqlParameter[] Parameters(string sql, params string[] values)
        {
            // Names pair with values by occurrence, so a name used twice needs its value twice,
            // and more values than matches makes names[i] throw; example "update T set a=@a where
            // id=@id" with "x", null gives @a='x', @id=''.
            MatchCollection names = Regex.Matches(sql, @"@\w+");
            SqlParameter[] parameters = new SqlParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = new SqlParameter(names[i].Value, values[i] ?? "");
            }
            return parameters;
        }

        public static void closeConnection()
        {
            conn.Close();
        }

        /// <summary>
        /// 返回第一行第一列，数据库出错返回null
        /// </summary>
        public static object ExecuteScalar(string sql, params SqlParameter[] parameters)
        {
            try
            {
                openConnection();
                comm.CommandText = sql;
                comm.Parameters.AddRange(parameters);
                // SqlCommand.ExecuteScalar also gives null when the query returns no rows, so null
                // alone does not mean a database error.
                return comm.ExecuteScalar();
            }
            catch (SqlException)
            {
                return null;
            }
            finally
            {
                closeConnection();
            }
        }

        /// <summary>
        /// 执行增删改，有行受影响返回true，数据库出错返回false
        /// </summary>
        public static bool ExecuteUpdate(string sql, params SqlParameter[] parameters)
        {
            try
            {
                openConnection();
                comm.CommandText = sql;
                comm.Parameters.AddRange(parameters);
                // Only a positive affected-row count is success, so an update that matches no rows
                // also returns false.
                return comm.ExecuteNonQuery() > 0;
            }
            catch (SqlException)
            {
                return false;
            }
            finally
            {
                closeConnection();
            }
        }

        /// <summary>
        /// 第一行，没有行返回null
        /// </summary>
        public static DataRow GetDataRow(string sql)
        {
            DataTable dt = dataTable(sql);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public static DataTable dataTable(string sql, params SqlParameter[] parameters)
        {
            return dataSet(sql, parameters).Tables[0];
        }

        public static DataSet dataSet(string sql, params SqlParameter[] parameters)
        {
            return Fill(sql, 0, 0, parameters);
        }

        /// <summary>
        /// 分页控件当前页的行
        /// </summary>
        public static DataTable PageIndex(string sql, Wuqi.Webdiyer.AspNetPager pager)
        {
            // CurrentPageIndex is treated as 1-based: page 3 with PageSize 10 skips 20 rows and
            // keeps the next 10, while the SQL itself is not limited.
            return Fill(sql, (pager.CurrentPageIndex - 1) * pager.PageSize, pager.PageSize, new SqlParameter[0]).Tables[0];
        }

        /// <summary>
        /// 绑定下拉列表：值为第一列，文本为第二列
        /// </summary>
        public static void FillDwList(DropDownList ddl, string sql)
        {
            foreach (DataRow row in dataTable(sql).Rows)
            {
                // Items are appended, not replaced, so filling the same list twice repeats them.
                ddl.Items.Add(new ListItem(row[1].ToString(), row[0].ToString()));
            }
        }

        private static DataSet Fill(string sql, int start, int max, SqlParameter[] parameters)
        {
            DataSet ds = new DataSet();
            try
            {
                openConnection();
                comm.CommandText = sql;
                comm.Parameters.AddRange(parameters);
                // A maxRecords of 0 loads every row; there is no catch here, so a failed query
                // reaches the caller after the finally closes the connection.
                new SqlDataAdapter(comm).Fill(ds, start, max, "Table");
            }
            finally
            {
                closeConnection();
            }
            return ds;
        }
    }
}
