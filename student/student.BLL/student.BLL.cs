/*
 * Provides two record classes, res_pro and admin_stu. Each holds one row of its same-named table
 * as properties and carries the SQL to read, insert, update, delete and list rows through
 * DbHelperOleDb. A row is copied into an instance either by the int constructor or by GetModel,
 * which run the same query and parse columns into properties. Add and Update then send the current
 * property values back as OleDb parameters. Exists, Delete and GetList work from their arguments
 * alone and never touch instance state.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using student.DBUtility;

namespace student.BLL
{
    public class res_pro
    {
        /// <summary>
        /// Nullable, so an instance that was never loaded, or whose lookup found no row, reports id
        /// as null rather than 0.
        /// </summary>
        private int? _id;
        private string _pro;
        private string _con;
        /// <summary>
        /// Plain int, so a missing or NULL Col_id column leaves it at 0, or at its earlier value
        /// when GetModel reloads an instance.
        /// </summary>
        private int _col_id;

        /// <summary>
        /// Builds an empty record; set pro, con and Col_id before Add, or call GetModel to fill it
        /// from the table.
        /// </summary>
        public res_pro()
        {
        }

        public int? id    // 唯一id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string pro     // 问题(不要省去句点)
        {
            get { return _pro; }
            set { _pro = value; }
        }
        public string con     // 答案(包含句点)
        {   
            get { return _con; }
            set { _con = value; }
        }
        public int Col_id    // 栏目ID
        {
            get { return _col_id; }
            set { _col_id = value; }
        }

        /// <summary>
        /// Loads the row with the given id at construction. If no row matches, nothing is assigned
        /// and id stays null, which callers can test to see whether the lookup succeeded.
        /// </summary>
        public res_pro(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,pro,con,Col_id ");
            strSql.Append(" FROM res_pro ");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4)
			};
            paramet[0].Value = id;

            DataSet getmodel = DbHelperOleDb.Query(strSql.ToString(), paramet);
            // Only the first row of the first table is read.
            if (getmodel.Tables[0].Rows.Count > 0)
            {
                // DBNull.ToString() yields an empty string, so this check skips NULL columns
                // instead of letting int.Parse throw. A NULL pro or con simply becomes an empty
                // string.
                if (getmodel.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(getmodel.Tables[0].Rows[0]["id"].ToString());
                }
                this.pro = getmodel.Tables[0].Rows[0]["pro"].ToString();
                this.con = getmodel.Tables[0].Rows[0]["con"].ToString();
                if (getmodel.Tables[0].Rows[0]["Col_id"].ToString() != "")
                {
                    this.Col_id = int.Parse(getmodel.Tables[0].Rows[0]["Col_id"].ToString());
                }
            }
        }

        /// <summary>
        /// Asks the database for the number of rows with this id; the true/false decision on that
        /// count is made inside DbHelperOleDb.Exists. It uses the argument, not the instance's id
        /// property.
        /// </summary>
        public bool Exists(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from res_pro");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4)};
            paramet[0].Value = id;

            return DbHelperOleDb.Exists(strSql.ToString(), paramet);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add()
        {
            // Inserts pro, con and Col_id from the current properties. id is not part of the
            // insert and is not read back afterward, so the instance's id stays as it was (null
            // for a fresh record).
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into res_pro(");
            strSql.Append("pro,con,Col_id)");
            strSql.Append(" values (");
            strSql.Append("@pro,@con,@Col_id)");
            OleDbParameter[] paramet ={
					new OleDbParameter("@pro", OleDbType.VarChar,50),
					new OleDbParameter("@con", OleDbType.VarChar),
					new OleDbParameter("@Col_id", OleDbType.Integer,4)};
            paramet[0].Value = pro;
            paramet[1].Value = con;
            // Col_id is an int, so a record whose Col_id was never set is inserted with 0 rather
            // than NULL.
            paramet[2].Value = Col_id;

            DbHelperOleDb.ExecuteOleDb(strSql.ToString(), paramet);
        }



        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update()
        {
            // Overwrites pro, con and Col_id of the row whose id equals the id property. OleDb
            // binds parameters by position, not by name. The array order pro, con, Col_id, id must
            // therefore match the order the placeholders appear in the SQL text, and reordering
            // the assignments or the where clause means reordering the array too.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update res_pro set ");
            strSql.Append("pro=@pro,");
            strSql.Append("con=@con,");
            strSql.Append("Col_id=@Col_id");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@pro", OleDbType.VarChar,50),
					new OleDbParameter("@con", OleDbType.VarChar),
					new OleDbParameter("@Col_id", OleDbType.Integer,4),
					new OleDbParameter("@id", OleDbType.Integer,4)};
            paramet[0].Value = pro;
            paramet[1].Value = con;
            paramet[2].Value = Col_id;
            paramet[3].Value = id;

            DbHelperOleDb.ExecuteOleDb(strSql.ToString(), paramet);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            // Deletes by the argument id, not the id property, so the instance's own values are
            // left untouched and it can be called on any instance.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from res_pro ");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4)};
            paramet[0].Value = id;

            DbHelperOleDb.ExecuteOleDb(strSql.ToString(), paramet);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public void GetModel(int id)
        {
            // Runs the same query as the int constructor but fills this existing instance. When no
            // row matches, or a numeric column is NULL, the old property values are kept rather
            // than cleared. For example, after loading id 5, GetModel(9) with no row 9 leaves id
            // at 5 and pro, con and Col_id from row 5.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,pro,con,Col_id ");
            strSql.Append(" FROM res_pro ");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4)
			};
            paramet[0].Value = id;

            DataSet getmodel = DbHelperOleDb.Query(strSql.ToString(), paramet);
            if (getmodel.Tables[0].Rows.Count > 0)
            {
                if (getmodel.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(getmodel.Tables[0].Rows[0]["id"].ToString());
                }
                this.pro = getmodel.Tables[0].Rows[0]["pro"].ToString();
                this.con = getmodel.Tables[0].Rows[0]["con"].ToString();
                if (getmodel.Tables[0].Rows[0]["Col_id"].ToString() != "")
                {
                    this.Col_id = int.Parse(getmodel.Tables[0].Rows[0]["Col_id"].ToString());
                }
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Returns every column of res_pro, filtered by strWhere when it holds anything besides
            // whitespace. GetList("Col_id=3") adds where Col_id=3 to the query, while GetList("
            // ") returns the whole table. strWhere is placed into the SQL text as given and must
            // be a valid condition on its own; a null argument throws at Trim.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM res_pro ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperOleDb.Query(strSql.ToString());
        }
    }
}
namespace student.BLL
{
    /// <summary>
    /// 数据访问类:admin_stu
    /// </summary>
    public class admin_stu
    {
        /// <summary>
        /// Nullable like res_pro's id: null until a row is loaded or the caller assigns one. Unlike
        /// in res_pro, Add writes it into the id column.
        /// </summary>
        private int? _id;
        private string _stuid;
        private string _name;
        private int _lj_id;
        private int _col_id;
        private int _pro_id;
        private int _cla_id;
        private string _identityno;
        private string _con;
        /// <summary>
        /// Stays DateTime.MinValue unless it is assigned or loaded from a non-NULL column.
        /// </summary>
        private DateTime _ulastdate;
        private int _uloads;
        /// <summary>
        /// Builds an empty record. Every property, including id, should be set before Add, because
        /// all eleven columns are inserted from properties.
        /// </summary>
        public admin_stu()
        {
        }

        public int? id    // 唯一ID
        {
            get { return _id; }
            set { _id = value; }
        }
        public string stuid     // 学号
        {
            get { return _stuid; }
            set { _stuid = value; }
        }
        public string name     // 姓名
        {
            get { return _name; }
            set { _name = value; }
        }
        public int lj_id    // 录取情况(在面授班表里面查)
        {
            get { return _lj_id; }
            set { _lj_id = value; }
        }
        public int Col_id    // 栏目
        {
            get { return _col_id; }
            set { _col_id = value; }
        }
        public int pro_id    // 专业(对应student_pro表id)
        {
            get { return _pro_id; }
            set { _pro_id = value; }
        }
        public int cla_id    // 班级(对应student_class表id)
        {
            get { return _cla_id; }
            set { _cla_id = value; }
        }
        public string IdentityNO     // 身份证
        {
            get { return _identityno; }
            set { _identityno = value; }
        }
        public string con     // 详细信息
        {
            get { return _con; }
            set { _con = value; }
        }
        public DateTime ulastdate    // 最后更新时间
        {
            get { return _ulastdate; }
            set { _ulastdate = value; }
        }
        public int uloads    // 访问次数
        {
            get { return _uloads; }
            set { _uloads = value; }
        }

        /// <summary>
        /// 构造函数一
        /// </summary>
        public admin_stu(int id)
        {
            // Loads all eleven columns of the matching admin_stu row. Numeric and date columns are
            // parsed only when their text is non-empty, so NULLs leave the defaults (0, MinValue,
            // null id), while NULL stuid, name, IdentityNO and con become empty strings. int.Parse
            // and DateTime.Parse throw if a column holds text they cannot read.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,stuid,name,lj_id,Col_id,pro_id,cla_id,IdentityNO,con,ulastdate,uloads ");
            strSql.Append(" FROM admin_stu ");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4)
			};
            paramet[0].Value = id;

            DataSet getmodel = DbHelperOleDb.Query(strSql.ToString(), paramet);
            // A count of zero means no row matched, and every property keeps its default.
            if (getmodel.Tables[0].Rows.Count > 0)
            {
                if (getmodel.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(getmodel.Tables[0].Rows[0]["id"].ToString());
                }
                this.stuid = getmodel.Tables[0].Rows[0]["stuid"].ToString();
                this.name = getmodel.Tables[0].Rows[0]["name"].ToString();
                if (getmodel.Tables[0].Rows[0]["lj_id"].ToString() != "")
                {
                    this.lj_id = int.Parse(getmodel.Tables[0].Rows[0]["lj_id"].ToString());
                }
                if (getmodel.Tables[0].Rows[0]["Col_id"].ToString() != "")
                {
                    this.Col_id = int.Parse(getmodel.Tables[0].Rows[0]["Col_id"].ToString());
                }
                if (getmodel.Tables[0].Rows[0]["pro_id"].ToString() != "")
                {
                    this.pro_id = int.Parse(getmodel.Tables[0].Rows[0]["pro_id"].ToString());
                }
                if (getmodel.Tables[0].Rows[0]["cla_id"].ToString() != "")
                {
                    this.cla_id = int.Parse(getmodel.Tables[0].Rows[0]["cla_id"].ToString());
                }
                this.IdentityNO = getmodel.Tables[0].Rows[0]["IdentityNO"].ToString();
                this.con = getmodel.Tables[0].Rows[0]["con"].ToString();
                if (getmodel.Tables[0].Rows[0]["ulastdate"].ToString() != "")
                {
                    // The date is turned into text and parsed back, so it goes through the current
                    // culture's format both ways, and the default ToString format drops fractions
                    // of a second.
                    this.ulastdate = DateTime.Parse(getmodel.Tables[0].Rows[0]["ulastdate"].ToString());
                }
                if (getmodel.Tables[0].Rows[0]["uloads"].ToString() != "")
                {
                    this.uloads = int.Parse(getmodel.Tables[0].Rows[0]["uloads"].ToString());
                }
            }
        }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            // Counts rows with this id and lets DbHelperOleDb.Exists turn the count into a bool;
            // the id property plays no part.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from admin_stu");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4)};
            paramet[0].Value = id;

            return DbHelperOleDb.Exists(strSql.ToString(), paramet);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add()
        {
            // Unlike res_pro.Add, id is part of the insert, so the caller supplies the key. The
            // eleven parameters follow the same order as the column and placeholder lists, which
            // OleDb requires because it binds by position.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into admin_stu(");
            strSql.Append("id,stuid,name,lj_id,Col_id,pro_id,cla_id,IdentityNO,con,ulastdate,uloads)");
            strSql.Append(" values (");
            strSql.Append("@id,@stuid,@name,@lj_id,@Col_id,@pro_id,@cla_id,@IdentityNO,@con,@ulastdate,@uloads)");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@stuid", OleDbType.VarChar,50),
					new OleDbParameter("@name", OleDbType.VarChar,50),
					new OleDbParameter("@lj_id", OleDbType.Integer,4),
					new OleDbParameter("@Col_id", OleDbType.Integer,4),
					new OleDbParameter("@pro_id", OleDbType.Integer,4),
					new OleDbParameter("@cla_id", OleDbType.Integer,4),
					new OleDbParameter("@IdentityNO", OleDbType.VarChar,50),
					new OleDbParameter("@con", OleDbType.VarChar),
					new OleDbParameter("@ulastdate", OleDbType.Date),
					new OleDbParameter("@uloads", OleDbType.Integer,4)};
            paramet[0].Value = id;
            paramet[1].Value = stuid;
            paramet[2].Value = name;
            paramet[3].Value = lj_id;
            paramet[4].Value = Col_id;
            paramet[5].Value = pro_id;
            paramet[6].Value = cla_id;
            paramet[7].Value = IdentityNO;
            paramet[8].Value = con;
            // Sent as OleDbType.Date; a record whose ulastdate was never set sends
            // DateTime.MinValue.
            paramet[9].Value = ulastdate;
            paramet[10].Value = uloads;

            DbHelperOleDb.ExecuteOleDb(strSql.ToString(), paramet);
        }



        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update()
        {
            // Writes every property, including id, uloads and ulastdate, back to the row picked by
            // the where clause. Nothing is incremented or stamped here, so a caller tracking
            // visits or update time must set uloads and ulastdate before calling.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update admin_stu set ");
            strSql.Append("id=@id,");
            strSql.Append("stuid=@stuid,");
            strSql.Append("name=@name,");
            strSql.Append("lj_id=@lj_id,");
            strSql.Append("Col_id=@Col_id,");
            strSql.Append("pro_id=@pro_id,");
            strSql.Append("cla_id=@cla_id,");
            strSql.Append("IdentityNO=@IdentityNO,");
            strSql.Append("con=@con,");
            strSql.Append("ulastdate=@ulastdate,");
            strSql.Append("uloads=@uloads");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4),
					new OleDbParameter("@stuid", OleDbType.VarChar,50),
					new OleDbParameter("@name", OleDbType.VarChar,50),
					new OleDbParameter("@lj_id", OleDbType.Integer,4),
					new OleDbParameter("@Col_id", OleDbType.Integer,4),
					new OleDbParameter("@pro_id", OleDbType.Integer,4),
					new OleDbParameter("@cla_id", OleDbType.Integer,4),
					new OleDbParameter("@IdentityNO", OleDbType.VarChar,50),
					new OleDbParameter("@con", OleDbType.VarChar),
					new OleDbParameter("@ulastdate", OleDbType.Date),
					new OleDbParameter("@uloads", OleDbType.Integer,4)};
            paramet[0].Value = id;
            paramet[1].Value = stuid;
            paramet[2].Value = name;
            paramet[3].Value = lj_id;
            paramet[4].Value = Col_id;
            paramet[5].Value = pro_id;
            paramet[6].Value = cla_id;
            paramet[7].Value = IdentityNO;
            paramet[8].Value = con;
            paramet[9].Value = ulastdate;
            paramet[10].Value = uloads;

            DbHelperOleDb.ExecuteOleDb(strSql.ToString(), paramet);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {
            // Deletes by the argument id, leaving the instance's properties as they are.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from admin_stu ");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4)};
            paramet[0].Value = id;

            DbHelperOleDb.ExecuteOleDb(strSql.ToString(), paramet);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public void GetModel(int id)
        {
            // Same query and parsing as the int constructor, applied to this instance. A miss
            // leaves all eleven properties as they were, and NULL numeric or date columns keep
            // their previous values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,stuid,name,lj_id,Col_id,pro_id,cla_id,IdentityNO,con,ulastdate,uloads ");
            strSql.Append(" FROM admin_stu ");
            strSql.Append(" where id=@id ");
            OleDbParameter[] paramet ={
					new OleDbParameter("@id", OleDbType.Integer,4)
			};
            paramet[0].Value = id;

            DataSet getmodel = DbHelperOleDb.Query(strSql.ToString(), paramet);
            if (getmodel.Tables[0].Rows.Count > 0)
            {
                if (getmodel.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(getmodel.Tables[0].Rows[0]["id"].ToString());
                }
                this.stuid = getmodel.Tables[0].Rows[0]["stuid"].ToString();
                this.name = getmodel.Tables[0].Rows[0]["name"].ToString();
                if (getmodel.Tables[0].Rows[0]["lj_id"].ToString() != "")
                {
                    this.lj_id = int.Parse(getmodel.Tables[0].Rows[0]["lj_id"].ToString());
                }
                if (getmodel.Tables[0].Rows[0]["Col_id"].ToString() != "")
                {
                    this.Col_id = int.Parse(getmodel.Tables[0].Rows[0]["Col_id"].ToString());
                }
                if (getmodel.Tables[0].Rows[0]["pro_id"].ToString() != "")
                {
                    this.pro_id = int.Parse(getmodel.Tables[0].Rows[0]["pro_id"].ToString());
                }
                if (getmodel.Tables[0].Rows[0]["cla_id"].ToString() != "")
                {
                    this.cla_id = int.Parse(getmodel.Tables[0].Rows[0]["cla_id"].ToString());
                }
                this.IdentityNO = getmodel.Tables[0].Rows[0]["IdentityNO"].ToString();
                this.con = getmodel.Tables[0].Rows[0]["con"].ToString();
                if (getmodel.Tables[0].Rows[0]["ulastdate"].ToString() != "")
                {
                    this.ulastdate = DateTime.Parse(getmodel.Tables[0].Rows[0]["ulastdate"].ToString());
                }
                if (getmodel.Tables[0].Rows[0]["uloads"].ToString() != "")
                {
                    this.uloads = int.Parse(getmodel.Tables[0].Rows[0]["uloads"].ToString());
                }
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Same filtering rule as res_pro.GetList, over admin_stu: an empty or whitespace
            // strWhere lists all rows, and any other text is appended after where.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM admin_stu ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperOleDb.Query(strSql.ToString());
        }
        #endregion  BasicMethod
    }
}
