/*
 * Holds SQL text and thin wrappers for the project, customer, function-log and latent-customer
 * tables, all run through the shared DBFun helper. Each class keeps its statements as static
 * strings. A method either passes the text with DBFun.Parameters values, given in the order the @
 * names appear, or puts its arguments into {0}-style slots with string.Format before handing the
 * text to DBFun. Project.Insert is the one multi-step path: it uses DBFun.conn and DBFun.comm for
 * a transaction and calls Function.getInsertFunctionSql, which reloads comm's parameters, so both
 * inserts commit or roll back together. Paged lists pair a where/order query with a count query
 * that must receive the same where text.
 */
using System;
using System.Linq;
using Wuqi.Webdiyer;
using System.Data.SqlClient;
using System.Data;
namespace DataOper
{
    /// <summary>
    /// 类名《项目信息表》N13Project SQl类
    /// </summary>
    public class Project
    {
        /// <summary>
        /// 项目插入sql语句
        /// </summary>
        private static string InsertSql = "Insert into N13Project(PStartDate,PEndDate,PLanguage,PDataServer,PURL,PIsXF,PName,UserID,PAmount,PFQAmount,PCustomerHK,ProgrammerID,FuJian)"
            + " values(@PStartDate,@PEndDate,@PLanguage,@PDataServer,@PURL,@PIsXF,@PName,@UserID,@PAmount,@PFQAmount,@PCustomerHK,@ProgrammerID,@FuJian) SELECT scope_Identity() as id;";
        /// <summary>
        /// 根据pid返回项目信息SQl
        /// </summary>
        private static string SelectIdInfoSql = "Select CONVERT(varchar(100), PStartDate, 23)as PStartDate,CONVERT(varchar(100), PEndDate, 23) as PEndDate,PLanguage,PDataServer,PURL,PIsXF,PName,Customer.UserID,Customer.UserName,Customer.PCity,Customer.Phone,Customer.QQ,"
            + "PAmount,PFQAmount,PCustomerHK,Programmer.PGID,Programmer.PGName From ((Select * From N13Project where PID='{0}') as Project left join N13Customer as Customer on Project.UserID = Customer.UserID) left join N13Programmer as Programmer on Project.ProgrammerID = Programmer.PGID";

        /// <summary>
        /// 根据pid删除项目信息sql
        /// </summary>
        private static string DeleteInfoSql = "Delete From N13Project where PID ='{0}'";

        /// <summary>
        /// 程序员查看项目信息SqlTxt
        /// </summary>
        private static string ProgrammerLookSql = "Select PID,CONVERT(varchar(100), PStartDate, 23)as PStartDate,CONVERT(varchar(100), PEndDate, 23) as PEndDate,PLanguage,PDataServer,PName,fujian From N13Project  where ProgrammerID = '{0}' Order by PID desc;";
 
        /// <summary>
        /// 项目名称查询SqlTxt
        /// </summary>
        private static string SelectProjectNameSql = "Select PID,CONVERT(varchar(100), PStartDate, 23)as PStartDate,CONVERT(varchar(100), PEndDate, 23) as PEndDate,PLanguage,PDataServer,PName,fujian From N13Project where PName =@PName";


        /// <summary>
        /// 客户查看信息SqlTXT
        /// </summary>
        private static string UserProjectSql = "Select PID,CONVERT(varchar(100), PStartDate, 23)as PStartDate,CONVERT(varchar(100), PEndDate, 23) as PEndDate,PLanguage,PDataServer,PName,fujian From N13Project  where UserID = '{0}' Order by PID desc;";

        /// <summary>
        /// 查询项目详细信息顯示頁
        /// </summary>
        private static string SelectProjectDetailsInfoSql = "SELECT * From (SELECT P.PID,CONVERT(varchar(100), PStartDate, 23)as PStartDate,CONVERT(varchar(100), PEndDate, 23) as PEndDate,PLanguage,PDataServer,PURL,PIsXF,PName,PAmount, PFQAmount,PCustomerHK,P.UserID,ProgrammerID,(select Count(*) From N13Function as F where F.PID = P.PID AND F.state = '1') as NotComplete,Customer.UserName,Customer.PCity,Customer.Phone,Customer.QQ,Programmer.PGName"
            + " FROM (N13Project as P left join N13Customer as Customer on P.UserID = Customer.UserID) left join N13Programmer as Programmer on P.ProgrammerID = Programmer.PGID) AS T {0} Order by {1} {2}";
        /// <summary>
        /// 项目总数sql
        /// </summary>
        private static string SelectProjectDetailsInfoCountSql = " select count(*)  from (SELECT  p.pid,PStartDate,PEndDate,PName, (select Count(*) From N13Function as F where F.PID = P.PID AND F.state ='1') as NotComplete FROM N13Project as P ) as T {0}";


        /// <summary>
        /// 修改项目sql
        /// </summary>
        private static string UpdateSql = "Update N13Project set PStartDate=@PStartDate,PEndDate=@PEndDate,PLanguage=@PLanguage,PDataServer=@PDataServer,PURL=@PURL,PIsXF=@PIsXF,PName=@PName,UserID=@UserID,PAmount=@PAmount,PFQAmount=@PFQAmount,PCustomerHK=@PCustomerHK,ProgrammerID=@ProgrammerID where PID =@PID";


        /// <summary>
        /// 查询续费网站Sql
        /// </summary>
        private static string SelectXFWebSql = "SELECT pid,PName,PStartDate ,datediff(day,PStartDate,dateadd(d,365*xfYear,PStartDate+(365*(xfyear-1)) )) as syDay from N13Project where PIsXF={0} and datediff(day,PStartDate,dateadd(d,365*xfYear,PStartDate+(365*(xfyear-1)) ))<{1}";


        /// <summary>
        ///续费年加1
        /// </summary>
        private static string UpdateXFYearSql = "Update N13Project set xfYear=xfYear+1 where PID =@PID";

        /// <summary>
        /// 批量删除
        /// </summary>
        private static string DeleteAllSql = "Delete From N13Project where pid in({0})";

        /// <summary>
        /// 导出Excal
        /// </summary>
        private static string ExcalOutSql = "Select * From N13Project where pid in({0}) ";

        /// <summary>
        /// 项目名称自动完成
        /// </summary>
        public static string AutoProjectNameSql = "Select top {0} PName from N13Project where PName like @PName";
        /// <summary>
        /// 项目插入返回ID
        /// </summary>
        /// <param name="PStartDate">开始日期</param>
        /// <param name="PEndDate">结束日期</param>
        /// <param name="PLanguage">语言</param>
        /// <param name="PDataServer">数据库类型</param>
        /// <param name="PURL">url</param>
        /// <param name="PIsXF">是否续费</param>
        /// <param name="PName">项目名称</param>
        /// <param name="UserID">客户ID</param>
        /// <param name="PAmount">项目金额</param>
        /// <param name="PFQAmount">翻墙金额</param>
        /// <param name="PCustomerHK">客户的回款金额</param>
        /// <param name="ProgrammerID">程序员ID</param>
        /// <param name="fujian">附件地址</param>
        /// <param name="functionContent">项目功能</param>
        /// <returns>返回项目ID</returns>
        public static int Insert(string PStartDate, string PEndDate, string PLanguage, string PDataServer, string PURL, string PIsXF, string PName, string UserID, string PAmount, string PFQAmount, string PCustomerHK, string ProgrammerID, string fujian, string functionContent)
        {
            // The transaction uses the shared static connection and command, so the connection is
            // opened first and the transaction is attached to comm before any statement runs on
            // it.
            DBFun.openConnection();
            SqlTransaction sqlTran = DBFun.conn.BeginTransaction();//开始事务
            DBFun.comm.Transaction = sqlTran;
            // Stays -1 unless the insert returns an identity; every failure path also returns -1,
            // so callers can treat a negative result as no project created.
            int pid = -1;
            try
            {
                DBFun.comm.CommandText = InsertSql;
                // Values follow the order of the @ names in InsertSql, with fujian filling
                // @FuJian; functionContent is held back for the second insert.
                DBFun.comm.Parameters.AddRange(DBFun.Parameters(InsertSql, PStartDate, PEndDate, PLanguage, PDataServer, PURL, PIsXF, PName, UserID, PAmount, PFQAmount, PCustomerHK, ProgrammerID, fujian));
                // InsertSql is an INSERT followed by SELECT scope_Identity(), so the scalar read
                // here is the PID generated by this insert.
                object obj = DBFun.comm.ExecuteScalar();
                // A DBNull or null result gives no usable ID, so either case rolls back before
                // Convert.ToInt32 is reached.
                if (!Convert.IsDBNull(obj) && obj != null)
                {
                    pid = Convert.ToInt32(obj);
                    // getInsertFunctionSql clears comm.Parameters and loads the PID, content and
                    // start date, so it must run only after the project insert has executed; the
                    // project's start date becomes the function row's FDate.
                    DBFun.comm.CommandText = Function.getInsertFunctionSql(pid.ToString(), functionContent, PStartDate);
                    // Runs on the same command and transaction, so the function row commits only
                    // together with the project row.
                    DBFun.comm.ExecuteNonQuery();
                }
                else
                {
                    sqlTran.Rollback();
                    return -1;
                }
                // Reached only after both inserts ran; an exception from either lands in the catch
                // and undoes both.
                sqlTran.Commit();

            }
            catch (Exception)
            {
                // Any exception from either statement or from the ID conversion undoes both
                // inserts; the exception itself is discarded and -1 returned.
                sqlTran.Rollback();
                return -1;
            }
            finally
            {
                // Runs on every path, including the early return after rollback, so the shared
                // connection is always closed here.
                DBFun.closeConnection();
            }
            return pid;
        }


    
        /// <summary>
        /// 根据pid返回项目信息
        /// </summary>
        /// <param name="id">项目ID</param>
        /// <returns>返回一行项目信息</returns>
        public static DataRow SelectIdInfo(string id)
        {
            // The id is placed inside the quoted PID='{0}' by string.Format. Both joins are left
            // joins, so a project whose customer or programmer row is missing still yields its row
            // with those columns null; dates come back as yyyy-mm-dd text (style 23).
            return DBFun.GetDataRow(string.Format(SelectIdInfoSql, id));
        }

        /// <summary>
        /// 项目信息删除
        /// </summary>
        /// <param name="pid">项目ID</param>
        /// <returns>true删除成功，false删除失败</returns>
        public static bool Delete(string pid)
        {
            // Removes only the N13Project row with that PID; rows in N13Function for the project
            // are not touched by this statement.
            return DBFun.ExecuteUpdate(string.Format(DeleteInfoSql, pid));
        }


        /// <summary>
        /// 查询项目信息程序员ID
        /// </summary>
        /// <param name="pgid">程序员ID</param>
        /// <returns></returns>
        public static DataTable getProgrammerLookInfo(string pgid)
        {
            // Lists the projects assigned to programmer pgid, highest PID first, which with the
            // identity key read back in Insert means newest first.
            return DBFun.dataTable(string.Format(ProgrammerLookSql, pgid));
        }


        /// <summary>
        /// 根据项目名称查询
        /// </summary>
        /// <param name="projectName"></param>
        /// <returns></returns>
        public static DataTable getProjectNameOFInfo(string projectName)
        {
            // Exact match on PName through a parameter, so there is no wildcard matching; several
            // projects sharing a name all come back.
            return DBFun.dataTable(SelectProjectNameSql, DBFun.Parameters(SelectProjectNameSql, projectName));
        }


        /// <summary>
        /// Lists the projects of customer userid in the same columns and order as
        /// getProgrammerLookInfo, highest PID first.
        /// </summary>
        public static DataTable getUserProjectInfo(string userid)
        {
            return DBFun.dataTable(string.Format(UserProjectSql, userid));
        }



        /// <summary>
        /// 查询项目详细信息顯示
        /// </summary>
        /// <param name="pager"></param>
        /// <param name="where"></param>
        /// <param name="orderColumn"></param>
        /// <param name="orderClass"></param>
        /// <returns></returns>
        public static DataTable GetProjectDetailsInfo(Wuqi.Webdiyer.AspNetPager pager, string where, string orderColumn, string orderClass)//項目添加排序條件
        {


            // where is spliced in after the derived table T and must carry its own WHERE keyword
            // or be empty; orderColumn and orderClass fill ORDER BY, e.g. "PID" and "desc". Inside
            // T, PStartDate and PEndDate are already yyyy-mm-dd text, and NotComplete counts the
            // project's N13Function rows whose state is '1'.
            return DBFun.PageIndex(string.Format(SelectProjectDetailsInfoSql, where, orderColumn, orderClass), pager);//排序條件
        }

        /// <summary>
        /// 方法名: 查询项目总数
        /// 项目详细信息顯示頁
        /// </summary>
        /// <returns></returns>
        public static int SelectProjectDetailsInfoCount(string where)
        {
            // The count query's derived table exposes only pid, PStartDate, PEndDate, PName and
            // NotComplete, so a where text shared with GetProjectDetailsInfo may reference only
            // those columns for both queries to run.
            object OBJ = DBFun.ExecuteScalar(string.Format(SelectProjectDetailsInfoCountSql, where));
            int count = 0;
            // A null or DBNull result leaves count at 0.
            if (!Convert.IsDBNull(OBJ) && OBJ != null)
            {
                count = Convert.ToInt32(OBJ);
            }
            return count;
        }

        /// <summary>
        /// 修改项目
        /// </summary>
        /// <param name="pid">项目ID</param>
        /// <returns></returns>
        public static bool Update(string startDate, string endDate, string lanauge, string server, string url, string isXF, string Pname, string CustomerID, string amount, string FQAmount, string custmerHK, string programmerID, string pid)
        {
            // Arguments are passed in the order of the @ names in UpdateSql, ending with pid for
            // @PID; every listed column is overwritten, and FuJian is not among them.
            return DBFun.ExecuteUpdate(UpdateSql, DBFun.Parameters(UpdateSql, startDate, endDate, lanauge, server, url, isXF, Pname, CustomerID, amount, FQAmount, custmerHK, programmerID, pid));
        }


        /// <summary>
        /// 查找快要续费的项目网站
        /// </summary>
        /// <param name="xfType">网站续费状态</param>
        /// <param name="MinDay">*请从上一次续费开始到今天计算*选的时间差距下面例出的参数例如续费时间是6月5日，今天是6月3日就选2</param>
        /// <returns>项目ID，项目名称，续费日期，剩余天数</returns>
        public static DataTable SelectXFWeb(string xfType,string MinDay)
        {
            // xfType fills PIsXF={0} without quotes, so it is expected to be a number such as
            // UrlXFType.XF ("1") or UrlXFType.NotXF ("0"); MinDay is the upper bound the computed
            // syDay must stay under.
            return DBFun.dataTable(string.Format(SelectXFWebSql, xfType, MinDay));
        }


        /// <summary>
        /// 续费年加1
        /// </summary>
        /// <param name="pid">项目ID</param>
        /// <returns></returns>
        public static bool UpdateXFYear(string pid)
        {
            // Each call adds exactly one to xfYear, so calling it twice for one renewal counts two
            // years; the day figures in SelectXFWeb are computed from xfYear.
            return DBFun.ExecuteUpdate(UpdateXFYearSql, DBFun.Parameters(UpdateXFYearSql, pid));
        }

        /// <summary>
        /// 批量删除项目
        /// </summary>
        /// <param name="pids">项目ID集合</param>
        /// <returns></returns>
        public static bool DeleteAll(string pids)
        {
            // pids is a comma-separated ID list placed inside in(...), e.g. "3,5,8" gives pid
            // in(3,5,8); an empty string gives in(), which SQL Server rejects.
            return DBFun.ExecuteUpdate(string.Format(DeleteAllSql, pids));
        }


        /// <summary>
        /// 导出Excal
        /// </summary>
        /// <param name="pids">信息ID集合</param>
        /// <returns></returns>
        public static DataSet ExcalOut(string pids)
        {
            // Takes the same comma-separated list as DeleteAll and returns every column of the
            // listed projects in a DataSet for export.
            return DBFun.dataSet(string.Format(ExcalOutSql, pids));
        }


        /// <summary>
        /// 项目名称自动完成
        /// </summary>
        /// <param name="prefixText">关键字</param>
        /// <param name="count">条数</param>
        /// <returns>名称</returns>
        public static DataTable AutoProjectName(string prefixText, int count)
        {
            // count fills TOP {0}, and the trailing % makes LIKE match names that start with
            // prefixText, e.g. "Web" becomes "Web%"; a % or _ in the input also acts as a
            // wildcard.
            return DBFun.dataTable(string.Format(AutoProjectNameSql, count), DBFun.Parameters(AutoProjectNameSql, prefixText + "%"));
        }
    }











    /// <summary>
    /// 类名《客户信息表》N13Customer Sql类
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// 客户信息插入并返回ID
        /// </summary>
        private static string InsertReturnIDSql = "Insert into N13Customer(UserName,PCity,Phone,QQ) values(@UserName,@PCity,@Phone,@QQ) select SCOPE_IDENTITY() AS ID;";


        /// <summary>
        /// 客户信息插入
        /// </summary>
        private static string InsertSql = "Insert into N13Customer(UserName,PCity,Phone,QQ) values(@UserName,@PCity,@Phone,@QQ);";

        /// <summary>
        /// 客户查看信息SqlTXT
        /// </summary>
        private static string FillSelectSql = "Select UserID,UserName,PCity,Phone,QQ From N13Customer Order by PCity  ";

        /// <summary>
        /// 根据客户名称查询客户SqlTxt
        /// </summary>
        private static string AutoUserNameSql = "Select top {0} UserID,UserName,PCity,Phone,QQ From N13Customer where UserName like @UserName ";

        /// <summary>
        /// 根据客户名称查询客户
        /// </summary>
        private static string NameSelectQuerySql = "Select UserID,UserName,PCity,Phone,QQ From N13Customer where UserName =@UserName";

        /// <summary>
        /// 查询客户信息数量
        /// </summary>
        private static string SelectCountSql = "Select Count(*) From N13Customer ";


        /// <summary>
        /// 批量删除
        /// </summary>
        private static string DeleteAllSql = "Delete From N13Customer where UserID in({0})";

        /// <summary>
        /// 修改客户信息
        /// </summary>
        private static string UpdateSql = "Update N13Customer set  UserName=@UserName,PCity=@PCity,Phone=@Phone,QQ=@QQ where UserID =@UserID";

        /// <summary>
        /// 导出Excal
        /// </summary>
        private static string ExcalOutSql = "Select UserName as '客户名',PCity as '省-市',Phone as '联系方式',QQ as 'QQ' From N13Customer where UserID in({0})";


        /// <summary>
        /// 添加客户信息返回ID
        /// </summary>
        /// <param name="UserName">客户姓名</param>
        /// <param name="PCity">客户城市</param>
        /// <param name="Phone">客户电话</param>
        /// <param name="QQ">客户QQ</param>
        /// <returns></returns>
        public static int InsertReturnID(string UserName, string PCity, string Phone, string QQ)
        {
            // The statement inserts and then selects SCOPE_IDENTITY(), so the scalar is the new
            // UserID.
            object obj = DBFun.ExecuteScalar(InsertReturnIDSql, DBFun.Parameters(InsertReturnIDSql, UserName, PCity, Phone, QQ));
            int identity = -1;
            // Only DBNull keeps -1; a null result passes this test, and Convert.ToInt32(null)
            // yields 0.
            if (!Convert.IsDBNull(obj))
            {
                identity = Convert.ToInt32(obj);
            }
            return identity;
        }

        /// <summary>
        /// 添加客户信息
        /// </summary>
        /// <param name="UserName">客户姓名</param>
        /// <param name="PCity">客户城市</param>
        /// <param name="Phone">客户电话</param>
        /// <param name="QQ">客户QQ</param>
        /// <returns></returns>
        public static bool Insert(string UserName, string PCity, string Phone, string QQ)
        {
            // Same insert without reading back the identity; the result is whatever
            // DBFun.ExecuteUpdate reports.
            return DBFun.ExecuteUpdate(InsertSql, DBFun.Parameters(InsertSql, UserName, PCity, Phone, QQ));


        }

        /// <summary>
        /// 客户信息查看
        /// </summary>
        /// <returns></returns>
        public static DataTable FillSelectView()
        {
            // Returns every customer ordered by PCity, without paging.
            return DBFun.dataTable(FillSelectSql);
        }


        /// <summary>
        /// 客户信息查看
        /// </summary>
        /// <returns></returns>
        public static DataTable FillSelectView(Wuqi.Webdiyer.AspNetPager pager)
        {
            // Same query, handed with the pager to DBFun.PageIndex.
            return DBFun.PageIndex(FillSelectSql, pager);
        }


        /// <summary>
        /// 客户名称自动完成
        /// </summary>
        /// <param name="prefixText">关键字匹配部门名称</param>
        /// <param name="count">条数</param>
        /// <returns></returns>
        public static DataTable AutoUserName(string prefixText, int count)
        {
            // count fills TOP {0}; the parameter is prefixText plus %, so a prefix "A" becomes
            // "A%" and matches names starting with A.
            return DBFun.dataTable(string.Format(AutoUserNameSql, count), DBFun.Parameters(AutoUserNameSql, prefixText + "%"));
        }

        /// <summary>
        /// 核查客户名称是否存在
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public static DataTable NameSelectQuery(string username)
        {            
            // Exact match on UserName; an empty table means the name is not yet used, and more
            // than one row means it already appears more than once.
            return DBFun.dataTable(NameSelectQuerySql, DBFun.Parameters(NameSelectQuerySql, username));
        }




        /// <summary>
        /// 查询客户数量
        /// </summary>
        /// <returns></returns>
        public static int SelectCount()
        {
            // COUNT(*) always returns one row, so the scalar here is never DBNull.
            return Convert.ToInt32(DBFun.ExecuteScalar(SelectCountSql));
        }

      

        /// <summary>
        /// 批量删除客户
        /// </summary>
        /// <param name="userids">客户ID</param>
        /// <returns>true成功，false失败</returns>
        public static bool DeleteAll(string userids)
        {
            // userids is a comma-separated list inside in(...), e.g. "2,7" deletes customers 2 and
            // 7; N13Project rows pointing at them are not changed by this statement.
            return DBFun.ExecuteUpdate(string.Format(DeleteAllSql, userids));
        }


        /// <summary>
        /// 修改客户信息
        /// </summary>
        /// <param name="pcity">客户城市</param>
        /// <param name="phone">客户电话</param>
        /// <param name="qq">客户QQ号</param>
        /// <param name="name">客户姓名</param>
        /// <param name="customerID">客户ID</param>
        /// <returns></returns>
        public static bool Update(string pcity, string phone, string qq, string name, string customerID)
        {
            // Values are reordered to match UpdateSql: name first, then pcity, phone, qq, and
            // customerID last for @UserID, unlike the method's own parameter order.
            return DBFun.ExecuteUpdate(UpdateSql, DBFun.Parameters(UpdateSql, name, pcity, phone, qq, customerID));
        }


        /// <summary>
        /// 导出Excal
        /// </summary>
        /// <param name="userid">用户ID集合</param>
        /// <returns></returns>
        public static DataSet ExcalOut(string userid)
        {
            // Columns are renamed to Chinese headers for the export; the ID list has the same
            // comma-separated form as DeleteAll.
            return DBFun.dataSet(string.Format(ExcalOutSql, userid));
        }

    }
    /// <summary>
    /// 类名《项目URL类型》UrlXFType 类，静态字段方便其他类引用类型
    /// </summary>
    public class UrlXFType
    {
        /// <summary>
        /// 续费值
        /// </summary>
        public static string XF = "1";

        /// <summary>
        /// 非续费值
        /// </summary>
        public static string NotXF = "0";
    }
    /// <summary>
    /// 类名《功能详细、程序日志表》N13Function SQL类
    /// </summary>
    public class Function
    {
        /// <summary>
        /// 添加功能详细SqlTXT
        /// </summary>
        private static string InsertFunctionSql = "Insert into N13Function(PID,FunctionContent,FDate) values(@PID,@FunctionContent,@FDate)";

        /// <summary>
        /// 根据PID查询功能详细SqlTXT
        /// </summary>
        private static string SelectFunctionSql = "Select FID,FunctionContent, CONVERT(varchar(100), FDate, 23)as FDate,state From N13Function where PID='{0}'";

        /// <summary>
        /// 程序员查看项目信息SqlTXT
        /// </summary>
        private static string getProgrammerLookSql = "Select FID,FunctionContent,CONVERT(varchar(100), FDate, 23)as FDate,state From N13Function where PID ='{0}'";


        /// <summary>
        /// 删除功能信息
        /// </summary>
        private static string DeleteSql = "Delete From N13Function where FID ='{0}'";
 
        /// <summary>
        /// 根据fid修改FunctonContent字段值
        /// </summary>
        private static string UpdateFunctonContentSql = "Update N13Function set FunctionContent=@FunctionContent Where FID =@FID";

        /// <summary>
        /// 根据fid查询项目功能
        /// </summary>
        private static string SelectFunctonContentSql = "Select FunctionContent From N13Function where FID ='{0}'";


        /// <summary>
        /// 根据state查询功能
        /// </summary>
        private static string SelectNotComplateFunctionSql = "Select N13Function.Fid,PName,CONVERT(varchar(100), FDate, 23)as FDate,FunctionContent From N13Project inner join N13Function on N13Project.PID = N13Function.PID  where state ='{0}'";



        /// <summary>
        /// 根据fid功能是否完成
        /// </summary>
        private static string CompelteFunctionSql = "Update N13Function set State='{0}' where FID='{1}'";

        /// <summary>
        /// 添加项目时功能详细插入，值作为参数放进DBFun.comm
        /// </summary>
        /// <param name="PID">项目ID</param>
        /// <param name="FunctionContent">功能内容</param>
        /// <param name="FDate">视作周期开始日期与项目周期开始日相同</param>
        /// <returns></returns>
        public static string getInsertFunctionSql(string PID, string FunctionContent, string FDate)
        {
            // Cleared first so parameters left on the shared command by the project insert do not
            // sit alongside @PID, @FunctionContent and @FDate.
            DBFun.comm.Parameters.Clear();
            DBFun.comm.Parameters.AddRange(DBFun.Parameters(InsertFunctionSql, PID, FunctionContent, FDate));
            // Only the text is returned; the caller must assign it to DBFun.comm.CommandText and
            // execute on that same command, as Project.Insert does.
            return InsertFunctionSql;
        }

        /// <summary>
        /// 功能详细项目添加
        /// </summary>
        /// <param name="PID">项目ID</param>
        /// <param name="FunctionContent">功能详细</param>
        /// <param name="FDate">时间</param>
        /// <returns></returns>
        public static bool InsertFunction(string PID, string FunctionContent, string FDate)
        {
            // Stand-alone insert through its own DBFun call, outside any transaction, for adding a
            // function row to an existing project.
            return DBFun.ExecuteUpdate(InsertFunctionSql, DBFun.Parameters(InsertFunctionSql, PID, FunctionContent, FDate));
        }


        /// <summary>
        /// 根据项目ID查询项目详细信息
        /// </summary>
        /// <param name="pid">项目ID</param>
        /// <returns></returns>
        public static DataTable SelectFunction(string pid)
        {
            // pid is placed inside quotes; rows come back with FDate as yyyy-mm-dd text and the
            // state column that Project's NotComplete count tests for '1'.
            return DBFun.dataTable(string.Format(SelectFunctionSql, pid));
        }


        public static DataTable GetProgrammerLookInfo(string pid)
        {
            // Runs the same query text as SelectFunction for the given project.
            return DBFun.dataTable(string.Format(getProgrammerLookSql, pid));
        }


        /// <summary>
        /// 删除功能管理的内容
        /// </summary>
        /// <param name="fid">功能ID</param>
        /// <returns></returns>
        public static bool Delete(string fid)
        {
            // Removes one function row by FID, which lowers that project's NotComplete count if
            // its state was '1'.
            return DBFun.ExecuteUpdate(string.Format(DeleteSql, fid));
        }

        /// <summary>
        /// 根据功能ID修改FunctionContent内容
        /// </summary>
        /// <param name="Content">修改功能内容</param>
        /// <param name="fid">功能ID</param>
        /// <returns></returns>
        public static bool UpdateFunctionContent(string Content, string fid)
        {
            // Content is passed first and fid second, matching @FunctionContent then @FID.
            return DBFun.ExecuteUpdate(UpdateFunctonContentSql, DBFun.Parameters(UpdateFunctonContentSql, Content, fid));
        }



        /// <summary>
        /// 根据fid查看项目功能
        /// </summary>
        /// <param name="fid"></param>
        /// <returns></returns>
        public static string SelectFunctionContent(string fid)
        {
            // fid is placed inside quotes; ExecuteScalar yields the first column of the first row.
            object obj = DBFun.ExecuteScalar(string.Format(SelectFunctonContentSql, fid));
            // Returns null both when no row matches and when the stored content is NULL, so
            // callers cannot tell the two apart.
            if (Convert.IsDBNull(obj) || obj == null)
            {
                return null;
            }
            return obj.ToString();
        }


        /// <summary>
        /// 查询任务最新状态
        /// </summary>
        /// <param name="state">查询任务状态</param>
        /// <returns></returns>     
        public static DataTable SelectNotComplateFunction(string state)
        {
            // Inner join, so function rows whose PID has no project are left out; passing "1"
            // lists the rows Project counts as NotComplete.
            return DBFun.dataTable(string.Format(SelectNotComplateFunctionSql, state));
        }

        /// <summary>
        /// 修改功能状态
        /// </summary>
        /// <param name="FID">功能ID</param>
        /// <param name="Complete">修改的状态</param>
        /// <returns></returns>
        public static bool CompelteFunction(string FID, string Complete)
        {
            // Formatted as Complete then FID to fill State='{0}' and FID='{1}', the reverse of the
            // method's parameter order.
            return DBFun.ExecuteUpdate(string.Format(CompelteFunctionSql, Complete, FID));
        }

    }





    /// <summary>
    /// 类名《潜在客户》N13LatentCustomer Sql类
    /// </summary>
    public class LatentCustomer
    {
        /// <summary>
        /// 潜在客户插入Sql
        /// </summary>
        private static string InsertSql = "Insert into N13LatentCustomer(Address,Email,Web,Phone,Fax,LinkMan,QQ,CompanyIntro) values (@Address,@Email,@Web,@Phone,@Fax,@LinkMan,@QQ,@CompanyIntro)";


        /// <summary>
        /// 修改潜在客户Sql
        /// </summary>
        private static string UpdateSql = "Update N13LatentCustomer set Address=@Address,Email=@Email,Web=@Web,Phone=@Phone,Fax=@Fax,LinkMan=@LinkMan,QQ=@QQ,CompanyIntro=@CompanyIntro where LUserID =@LUserID";


        /// <summary>
        /// 批量删除Sql
        /// </summary>
        private static string DeleteSql = "Delete From N13LatentCustomer where LUserID in({0})";


        /// <summary>
        /// 导出Excal
        /// </summary>
        private static string ExcalOutSql = "Select Address as '地址',Email ,Web,Phone as '联系方式',Fax as '传真',LinkMan as '联系人',QQ,CompanyIntro as '公司简介' From N13LatentCustomer where LUserID in({0})";

        /// <summary>
        /// 联系人自动补全Sql
        /// </summary>
        private static string AutoCompleteLinkManSql = "Select top {0} LinkMan From N13LatentCustomer where LinkMan like @LinkMan";

        /// <summary>
        /// 查询信息
        /// </summary>
        private static string SelectSql = "Select LUserID,Address,Email,Web,Phone,Fax,LinkMan,QQ,CompanyIntro From N13LatentCustomer {0} Order by {1} {2}";


        /// <summary>
        /// 查询数量
        /// </summary>
        private static string SelectCountSQL = "Select Count(*) From N13LatentCustomer {0}";
        /// <summary>
        /// 潜在客户添加
        /// </summary>
        /// <param name="Address">地址</param>
        /// <param name="Email">邮箱</param>
        /// <param name="Web">网站</param>
        /// <param name="Phone">电话</param>
        /// <param name="Fax">传真</param>
        /// <param name="LinkMan">联系人</param>
        /// <param name="QQ">QQ</param>
        /// <returns></returns>
        public static bool Insert(string Address, string Email, string Web, string Phone, string Fax, string LinkMan, string QQ, string CompanyIntro)
        {
            // Eight values in the order of the @ names in InsertSql; LUserID is not supplied.
            return DBFun.ExecuteUpdate(InsertSql, DBFun.Parameters(InsertSql, Address, Email, Web, Phone, Fax, LinkMan, QQ, CompanyIntro));
        }


        /// <summary>
        /// 潜在客户修改
        /// </summary>
        /// <param name="Address">地址</param>
        /// <param name="Email">邮箱</param>
        /// <param name="Web">网站</param>
        /// <param name="Phone">电话</param>
        /// <param name="Fax">传真</param>
        /// <param name="LinkMan">联系人</param>
        /// <param name="QQ">QQ</param>
        /// <param name="LUserID">客户ID</param>
        /// <returns></returns>
        public static bool Update(string Address, string Email, string Web, string Phone, string Fax, string LinkMan, string QQ, string CompanyIntro, string LUserID)
        {
            // Same order as Insert, with LUserID last for the WHERE clause.
            return DBFun.ExecuteUpdate(UpdateSql, DBFun.Parameters(UpdateSql, Address, Email, Web, Phone, Fax, LinkMan, QQ, CompanyIntro, LUserID));
        }

        /// <summary>
        /// 批量删除知道的潜在客户
        /// </summary>
        /// <param name="LUserID">潜在客户ID字符串</param>
        /// <returns>true成功，false失败</returns>
        public static bool DeleteAll(string LUserID)
        {
            // LUserID is a comma-separated list placed inside in(...), e.g. "4,9"; an empty string
            // gives in(), which SQL Server rejects.
            return DBFun.ExecuteUpdate(string.Format(DeleteSql, LUserID));
        }

        /// <summary>
        ///  导出Excal
        /// </summary>
        /// <param name="Userids">客户ID字符串</param>
        /// <returns></returns>
        public static DataSet ExcalOut(string Userids)
        {
            // Renames columns to Chinese headers for export; Email, Web and QQ keep their names.
            return DBFun.dataSet(string.Format(ExcalOutSql, Userids));
        }

        /// <summary>
        /// 联系人自动补全
        /// </summary>
        /// <param name="prixtext">关键字</param>
        /// <param name="count">条数</param>
        /// <returns>联系人</returns>
        public static DataTable AutoCompleteLinkMan(string prixtext, int count)
        {
            // count fills TOP {0}; prixtext plus % matches contacts whose LinkMan starts with it.
            return DBFun.dataTable(string.Format(AutoCompleteLinkManSql, count), DBFun.Parameters(AutoCompleteLinkManSql, prixtext + "%"));
        }



        /// <summary>
        /// 查询信息_FillSelectView
        /// </summary>
        /// <param name="pager">分页控件对象</param>
        /// <param name="where">条件</param>
        /// <param name="orderColumn">排序条件</param>
        /// <param name="OrderClass">排序转台</param>
        /// <returns></returns>
        public static DataTable Select(AspNetPager pager, string where, string orderColumn, string OrderClass)
        {
            // where must include its WHERE keyword or be empty, and orderColumn and OrderClass
            // fill ORDER BY, e.g. "LUserID" and "desc"; the full text goes to DBFun.PageIndex with
            // the pager.
            return DBFun.PageIndex(string.Format(SelectSql, where, orderColumn, OrderClass), pager);
        }

        /// <summary>
        /// 获取总数量
        /// </summary>
        /// <param name="where">查询条件</param>
        /// <returns>获取总数量，异常返回0</returns>
        public static int SelectCount(string where)
        {
            // Takes the same where text as Select over the same table, so the total agrees with
            // the rows Select pages through; COUNT(*) always yields one row.
            return Convert.ToInt32(DBFun.ExecuteScalar(string.Format(SelectCountSQL, where)));
        }

    }
}
