/*
 * Manages programmer records in N13Programmer and finds each one's department name through a
 * subquery on PGDepartmentID. Adding a programmer inserts the row, reads back the new PGID and
 * then creates a matching login through PUser.InsertPassword. Reads cover a full list, a paged
 * filtered grid with its count, name-prefix completion and exact name lookup. Bulk delete and
 * export take a comma-separated id list, which IdList turns into quoted literals for IN().
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace DataOper
{
    /// <summary>
    /// 类名：数据库操作类
    /// </summary>
    public class Programmer
    {
        //Insert并返回一个PGID主键
        private static string InsertReturnIDSql = "Insert into N13Programmer(PGName,PGAddress,PGPhone,PGDepartmentID) values('{0}','{1}','{2}','{3}') Select SCOPE_IDENTITY() as id;";
        //绑定DataGrid所有
        private static string SelectFillSql = "Select PGID,(Select DepartmentName From N13Department where N13Programmer.PGDepartmentID = DID ) as DName,PGName From N13Programmer ";
        //绑定DataGrid指定查询
        private static string SelectSql = "Select PGID,(Select DepartmentName From N13Department where N13Programmer.PGDepartmentID = DID ) as Department,PGName,PGAddress,PGPhone From N13Programmer {0} order by PGDepartmentID";
        //查询所有条数
        private static string SelectCountSql = "Select count(*) From N13Programmer {0}";
        //自动完成
        private static string AutoProgrammerNameSql = "Select top {0} PGID,(Select DepartmentName From N13Department where N13Programmer.PGDepartmentID = DID ) as DName,PGName From N13Programmer where PGName like '{1}%' ";
        //AutoComplete查询Sql
        private static string NameSelectQuerySql = "Select  PGID,(Select DepartmentName From N13Department where N13Programmer.PGDepartmentID = DID ) as DName,PGName From N13Programmer where PGName = '{0}' ";
        //删除所有Sql
        private static string DeleteAllSql = "Delete From N13Programmer where PGID in({0})";
        //修改程序员语句
        private static string UpdateSql = "Update N13Programmer SET PGDepartmentID='{0}',PGName='{1}',PGAddress='{2}',PGPhone='{3}' where PGID='{4}' ";
        //导出语句
        private static string ExcalOutSql = "Select (Select DepartmentName From N13Department where N13Programmer.PGDepartmentID = DID )  AS '部门',PGName AS '姓名',PGAddress AS '地址' ,PGPhone AS '联系方式' From N13Programmer where PGID in({0})";

        /// <summary>
        /// 插入，返回PGID
        /// </summary>
        /// <param name="PGName"></param>
        /// <param name="PGAddress"></param>
        /// <param name="PGPhone"></param>
        /// <param name="PGDepartmentID"></param>
        public static int InsertReturnID(string PGName, string PGAddress, string PGPhone, string PGDepartmentID)
        {
            // The template runs the insert and then selects SCOPE_IDENTITY(), so the scalar is the
            // identity value this insert created.
            object obj = DBFun.ExecuteScalar(string.Format(InsertReturnIDSql, SqlEscape.Text(PGName), SqlEscape.Text(PGAddress), SqlEscape.Text(PGPhone), SqlEscape.Text(PGDepartmentID)));
            // The value -1 marks failure, and it stays when the scalar is null or DBNull.
            int i = -1;
            if (!Convert.IsDBNull(obj) && obj != null)
            {
                i = Convert.ToInt32(obj);
            }
            if (i != -1)
            {
                // Creates a login named after the new id; its result is not checked, so the id is
                // returned either way.
                PUser.InsertPassword(i.ToString());
            }
            return i;
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="department"></param>
        /// <param name="PName"></param>
        /// <param name="phone"></param>
        /// <param name="address"></param>
        /// <returns>bool</returns>
        public static bool Insert(string department, string PName, string phone, string address)
        {
            // The arguments are reordered here: InsertReturnID takes name, address, phone and
            // department, while this method takes department, name, phone and address.
            int i = InsertReturnID(PName, address, phone, department);
            if (i != -1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 全部绑定
        /// </summary>
        /// <returns></returns>
        public static DataTable SelectFill()
        {
            return DBFun.dataTable(SelectFillSql);
        }

        /// <summary>
        /// 指定绑定
        /// </summary>
        /// <param name="pager"></param>
        /// <param name="where"></param>
        /// <returns>DataTable</returns>
        public static DataTable Select(Wuqi.Webdiyer.AspNetPager pager, string where)
        {
            // The where text is inserted verbatim between the table and the order by. Callers pass
            // a whole clause starting with where, or an empty string to get every row.
            return DBFun.PageIndex(string.Format(SelectSql, where), pager);
        }

        /// <summary>
        /// 查询总条数
        /// </summary>
        /// <returns></returns>
        public static int SelectCount(string where)
        {
            // Takes the same where text as Select, so the count matches the filtered grid; a null
            // scalar converts to 0.
            return Convert.ToInt32(DBFun.ExecuteScalar(string.Format(SelectCountSql,where)));
        }

        /// <summary>
        /// 自动完成，返回指定个数的
        /// </summary>
        public static DataTable AutoProgrammerName(string prefixText, int count)
        {
            // count fills top {0} and the escaped prefix is followed by %, so prefix Li with count
            // 10 returns at most 10 names starting with Li.
            return DBFun.dataTable(string.Format(AutoProgrammerNameSql, count, SqlEscape.Text(prefixText)));
        }

        /// <summary>
        /// 根据一个程序员的名字返回一个DateTable作为历史记录
        /// </summary>
        /// <param name="programmer"></param>
        /// <returns></returns>
        public static DataTable NameSelectQuery(string programmer)
        {
            // Matches the name exactly rather than by prefix, so every programmer sharing that
            // name is returned.
            return DBFun.dataTable(string.Format(NameSelectQuerySql, SqlEscape.Text(programmer)));
        }

        /// <summary>
        /// 删除人员信息，id用逗号分开
        /// </summary>
        /// <param name="pgids"></param>
        /// <returns></returns>
        public static bool DeleteAll(string pgids)
        {
            // The ids pass through IdList, so "3,4" deletes where PGID in('3','4').
            return DBFun.ExecuteUpdate(string.Format(DeleteAllSql, IdList(pgids)));
        }

        /// <summary>
        /// 把逗号分开的id转换为IN()中的字符串常量列表
        /// </summary>
        private static string IdList(string pgids)
        {
            // Null input gives null, which string.Format writes as nothing, leaving IN() empty.
            if (pgids == null)
            {
                return null;
            }
            // Empty entries are dropped, so "7,,8," yields two parts.
            string[] parts = pgids.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int k = 0; k < parts.Length; k++)
            {
                // Each id is trimmed of spaces and surrounding quotes, escaped and quoted again,
                // so " '9'" becomes '9'.
                parts[k] = "'" + SqlEscape.Text(parts[k].Trim().Trim('\'')) + "'";
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// 更改人员信息
        /// </summary>
        /// <param name="department"></param>
        /// <param name="address"></param>
        /// <param name="PGName"></param>
        /// <param name="phone"></param>
        /// <param name="pgid"></param>
        /// <returns>bool</returns>
        public static bool Update(string department, string address, string PGName, string phone, string pgid)
        {
            // The template order is department, name, address, phone, id, which differs from this
            // method's parameter order.
            return DBFun.ExecuteUpdate(string.Format(UpdateSql,SqlEscape.Text(department),SqlEscape.Text(PGName),SqlEscape.Text(address),SqlEscape.Text(phone),SqlEscape.Text(pgid)));
        }

        /// <summary>
        /// 导出指定人员信息SQL
        /// </summary>
        /// <param name="pgids"></param>
        /// <returns>DataSet</returns>
        public static DataSet ExcalOut(string pgids)
        {
            // Returns each chosen programmer's department, name, address and phone under the
            // Chinese column aliases in ExcalOutSql.
            return DBFun.dataSet(string.Format(ExcalOutSql,IdList(pgids)));
        }
    }
}
