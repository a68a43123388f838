/*
 * Reads admin records from the Admin_User table through DbHelperOleDb. The id constructor runs a
 * parameterized query and fills Userid and Power from the first row returned. GetList returns
 * every column of every row, or of the rows meeting a caller-supplied where clause appended as raw
 * text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using student.DBUtility;

namespace student.BLL
{
    /// <summary>
    /// 数据访问类:Admin_User(管理员)
    /// </summary>
    public class Admin_User
    {
        private string _userid;
        private string _power;

        public Admin_User()
        {
        }

        public string Userid     // 用户名
        {
            get { return _userid; }
            set { _userid = value; }
        }
        public string Power     // 权限代码列表(如 ",1,3,")
        {
            get { return _power; }
            set { _power = value; }
        }

        /// <summary>
        /// 构造函数:读取一条管理员记录
        /// </summary>
        public Admin_User(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Userid,Power ");
            strSql.Append(" FROM Admin_User ");
            strSql.Append(" where id=@id ");
            // The parameter is typed as a 4-byte integer to match the id column it is compared
            // with.
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4)
			};
            paramet[0].Value = id;

            DataSet getmodel = DbHelperOleDb.Query(strSql.ToString(), paramet);
            // When no row has this id, Userid and Power stay null and nothing is thrown.
            if (getmodel.Tables[0].Rows.Count > 0)
            {
                this.Userid = getmodel.Tables[0].Rows[0]["Userid"].ToString();
                this.Power = getmodel.Tables[0].Rows[0]["Power"].ToString();
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM Admin_User ");
            // An empty or whitespace-only strWhere lists the whole table; a null strWhere throws
            // here on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperOleDb.Query(strSql.ToString());
        }
    }
}
