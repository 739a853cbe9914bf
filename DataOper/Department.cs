/*
 * Reads and edits the N13Department table. One query fills a drop-down with every department,
 * another feeds a paged grid, and the other methods delete, rename, count and add rows. Every
 * write formats escaped values into a template and runs it through DBFun.ExecuteUpdate, and its
 * boolean result is returned unchanged.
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
    /// 数据库操作类
    /// </summary>
    public class Department
    {
        //绑定DropDownList需要的Sql
        //获取顶层目录Sql
        private static string FillDepartmentSql = "Select DID,DepartmentName From N13Department ;";
        //绑定DataGrid需要的Sql
        private static string SelectDepartmentSql = "Select DID,DepartmentName From N13Department;";
        //删除语句
        private static string DeleteSql = "Delete From N13Department where DID='{0}'";
        //修改语句
        private static string UpdateSql = "Update N13Department set DepartmentName='{0}' where DID='{1}' ";
        //查询所有
        private static string SelectCountSql = "Select Count(*) From N13Department ";
        //添加语句
        private static string InsertSql = "Insert into N13Department(DepartmentName) Values('{0}'); ";
                                         

        /// <summary>
        /// 绑定Department(所有部门)
        /// </summary>
        /// <param name="ddl">下拉列表</param>
        public static void FillDepartment(DropDownList ddl)
        {
            // The drop-down receives the DID and DepartmentName of every row, with no filter or
            // ordering applied.
            DBFun.FillDwList(ddl, FillDepartmentSql);
        }

        /// <summary>
        /// 绑定Department,至DataGrid
        /// </summary>
        /// <param name="pager">分页控件</param>
        /// <returns>DataTable</returns>
        public static DataTable Select(Wuqi.Webdiyer.AspNetPager pager)
        {
            // The pager control decides which slice of all departments DBFun.PageIndex returns.
            return DBFun.PageIndex(SelectDepartmentSql, pager);
        }

        /// <summary>
        /// 删除 Department
        /// </summary>
        /// <param name="DID">DID</param>
        /// <returns>bool</returns>
        public static bool Delete(string DID)
        {
            // DID is written as a quoted string literal, so a value of 5 becomes where DID='5'.
            return DBFun.ExecuteUpdate(string.Format(DeleteSql,SqlEscape.Text(DID)));
        }

        /// <summary>
        /// 修改Department中的DepatmentName
        /// </summary>
        /// <param name="departmentName">DepartmentName</param>
        /// <param name="DID">DID</param>
        /// <returns>bool</returns>
        public static bool Update(string departmentName, string DID)
        {
            // Only DepartmentName changes, and the template puts the name in {0} and the DID in
            // {1}.
            return DBFun.ExecuteUpdate(string.Format(UpdateSql,SqlEscape.Text(departmentName), SqlEscape.Text(DID)));
        }

        /// <summary>
        /// 查询count(*)
        /// </summary>
        /// <returns></returns>
        public static int SelectCount()
        {
            // Counts every department, and Convert.ToInt32 turns the scalar into an int, so a null
            // scalar gives 0.
            return Convert.ToInt32(DBFun.ExecuteScalar(SelectCountSql));
        }

        /// <summary>
        /// 添加Department
        /// </summary>
        /// <param name="Department">DepartmentName</param>
        /// <returns></returns>
        public static bool Insert(string Department)
        {
            // Only DepartmentName is supplied, so the DID value is left to the table's own
            // definition.
            return DBFun.ExecuteUpdate(string.Format(InsertSql, SqlEscape.Text(Department)));
        }
    }
}
