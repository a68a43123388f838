/*
 * Maps one row of the File_info table onto an object with twenty-two properties and reads and
 * writes that row through the DbHelperOleDb helper using OleDb parameters. A record is loaded
 * either by the int constructor or by GetModel on an existing instance. Both run the same select
 * by id and copy the first row's columns into the properties. Add and Update send the current
 * property values back as one parameter per column. Exists, Delete and GetList work only from
 * their arguments and never touch the object's fields. The parameterless constructor gives an
 * empty object to fill in before calling Add.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using student.DBUtility;


namespace student.BLL
{
    /// <summary>
    /// 业务逻辑类File_info 的摘要说明。
    /// </summary>
    public class File_info
    {
        /// <summary>
        /// Nullable, so an instance that has not been loaded or filled in has no id. Loading sets
        /// it only when the row's id column is non-empty, and Update sends it as the key in its
        /// where clause.
        /// </summary>
        private int? _id;
        private string _classno;
        private string _name;
        private string _his;
        /// <summary>
        /// Gender, National and Political hold integer codes copied straight from the table, with
        /// no range check in this class.
        /// </summary>
        private int _gender;
        private int _national;
        /// <summary>
        /// Defaults to DateTime.MinValue and keeps that value when the birth column is null at load
        /// time.
        /// </summary>
        private DateTime _birth;
        private int _political;
        private string _telephone;
        private string _birthplace;
        private string _address;
        private string _identityno;
        private string _zip;
        private string _remarks;
        private string _email;
        private string _pic;
        /// <summary>
        /// These four integer fields default to 0 and stay 0 when their columns are null on load.
        /// </summary>
        private int _lj_id;
        private int _col_id;
        private int _cla_id;
        private int _pro_id;
        private string _marr;
        private string _luqu;

        /// <summary>
        /// Leaves every field at its default, with id null; set the properties and then call Add.
        /// </summary>
        public File_info()
        { }

        /// <summary>
        /// 录取状态
        /// </summary>
        public string Luqu
        {
            // Filled from the luqu column on load and written back as @luqu by Add and Update.
            get { return _luqu; }
            set { _luqu = value; }
        }
        /// <summary>
        /// Inside the int constructor and GetModel, the parameter named id hides this property,
        /// which is why those methods assign it through this.id.
        /// </summary>
        public int? id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 学号
        /// </summary>
        public string ClassNo
        {
            set { _classno = value; }
            get { return _classno; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }
        /// <summary>
        /// 照片
        /// </summary>
        public string His
        {
            set { _his = value; }
            get { return _his; }
        }
        /// <summary>
        /// 性别
        /// </summary>
        public int Gender
        {
            set { _gender = value; }
            get { return _gender; }
        }
        /// <summary>
        /// 民族
        /// </summary>
        public int National
        {
            set { _national = value; }
            get { return _national; }
        }
        /// <summary>
        /// 出生日期
        /// </summary>
        public DateTime birth
        {
            set { _birth = value; }
            get { return _birth; }
        }
        /// <summary>
        /// 政治面貌
        /// </summary>
        public int Political
        {
            set { _political = value; }
            get { return _political; }
        }
        /// <summary>
        /// 电话
        /// </summary>
        public string Telephone
        {
            set { _telephone = value; }
            get { return _telephone; }
        }
        /// <summary>
        /// 籍贯
        /// </summary>
        public string Birthplace
        {
            set { _birthplace = value; }
            get { return _birthplace; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string address
        {
            set { _address = value; }
            get { return _address; }
        }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string IdentityNO
        {
            set { _identityno = value; }
            get { return _identityno; }
        }
        /// <summary>
        /// 邮编
        /// </summary>
        public string Zip
        {
            set { _zip = value; }
            get { return _zip; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remarks
        {
            set { _remarks = value; }
            get { return _remarks; }
        }
        public string EMAIL
        {
            set { _email = value; }
            get { return _email; }
        }
        public string pic
        {
            set { _pic = value; }
            get { return _pic; }
        }
        public int lj_id
        {
            set { _lj_id = value; }
            get { return _lj_id; }
        }
        public int Col_id
        {
            set { _col_id = value; }
            get { return _col_id; }
        }
        public int cla_id
        {
            set { _cla_id = value; }
            get { return _cla_id; }
        }
        public int pro_id
        {
            set { _pro_id = value; }
            get { return _pro_id; }
        }
        public string marr
        {
            set { _marr = value; }
            get { return _marr; }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public File_info(int id)
        {
            // Looks up one row by key and copies it into this new instance; if no row matches,
            // every property keeps its default and id stays null.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,ClassNo,Name,His,Gender,National,birth,Political,Telephone,Birthplace,address,IdentityNO,Zip,Remarks,EMAIL,pic,lj_id,Col_id,cla_id,pro_id,marr,luqu ");
            strSql.Append(" FROM File_info ");
            strSql.Append(" where id=@id ");
            // The key is bound as an integer parameter value rather than written into the SQL
            // text.
            OleDbParameter[] parameters ={
					new OleDbParameter("@id", OleDbType.Integer,4)};
            parameters[0].Value = id;

            // Query returns a DataSet whose first table holds the matching rows; only the first
            // row is read.
            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A null column turns into an empty string through ToString, so each numeric
                // column is checked against "" before int.Parse. For example, a null Gender skips
                // the parse and Gender stays 0 instead of throwing.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    // this.id is required here because the constructor's parameter named id hides
                    // the property.
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                // String columns are copied as-is, so a null column becomes an empty string, not
                // null.
                ClassNo = ds.Tables[0].Rows[0]["ClassNo"].ToString();
                Name = ds.Tables[0].Rows[0]["Name"].ToString();
                His = ds.Tables[0].Rows[0]["His"].ToString();
                if (ds.Tables[0].Rows[0]["Gender"].ToString() != "")
                {
                    Gender = int.Parse(ds.Tables[0].Rows[0]["Gender"].ToString());
                }
                if (ds.Tables[0].Rows[0]["National"].ToString() != "")
                {
                    National = int.Parse(ds.Tables[0].Rows[0]["National"].ToString());
                }
                if (ds.Tables[0].Rows[0]["birth"].ToString() != "")
                {
                    // DateTime.Parse reads text that ToString produced using the current culture,
                    // so both steps use the same date format.
                    birth = DateTime.Parse(ds.Tables[0].Rows[0]["birth"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Political"].ToString() != "")
                {
                    Political = int.Parse(ds.Tables[0].Rows[0]["Political"].ToString());
                }
                Telephone = ds.Tables[0].Rows[0]["Telephone"].ToString();
                Birthplace = ds.Tables[0].Rows[0]["Birthplace"].ToString();
                address = ds.Tables[0].Rows[0]["address"].ToString();
                IdentityNO = ds.Tables[0].Rows[0]["IdentityNO"].ToString();
                Zip = ds.Tables[0].Rows[0]["Zip"].ToString();
                Remarks = ds.Tables[0].Rows[0]["Remarks"].ToString();
                EMAIL = ds.Tables[0].Rows[0]["EMAIL"].ToString();
                pic = ds.Tables[0].Rows[0]["pic"].ToString();
                // Luqu is read between pic and lj_id even though it is last in the select list;
                // reading columns by name makes the order of these assignments free.
                Luqu = ds.Tables[0].Rows[0]["luqu"].ToString();
                if (ds.Tables[0].Rows[0]["lj_id"].ToString() != "")
                {
                    lj_id = int.Parse(ds.Tables[0].Rows[0]["lj_id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Col_id"].ToString() != "")
                {
                    Col_id = int.Parse(ds.Tables[0].Rows[0]["Col_id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["cla_id"].ToString() != "")
                {
                    cla_id = int.Parse(ds.Tables[0].Rows[0]["cla_id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_id"].ToString() != "")
                {
                    pro_id = int.Parse(ds.Tables[0].Rows[0]["pro_id"].ToString());
                }
                marr = ds.Tables[0].Rows[0]["marr"].ToString();

            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int id)
        {
            // Sends a count of the rows with this id to DbHelperOleDb.Exists and returns its
            // answer unchanged; the object's own fields are neither read nor changed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from File_info");
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            return DbHelperOleDb.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Add()
        {
            // Builds one insert with twenty-one columns; id is not among them, and this object's
            // id is not updated after the insert.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into File_info(");
            strSql.Append("[ClassNo],[Name],[His],[Gender],[National],[birth],[Political],[Telephone],[Birthplace],[address],[IdentityNO],[Zip],[Remarks],[EMAIL],[pic],[lj_id],[Col_id],[cla_id],[pro_id],[marr],[luqu])");
            strSql.Append(" values (");
            strSql.Append("@ClassNo,@Name,@His,@Gender,@National,@birth,@Political,@Telephone,@Birthplace,@address,@IdentityNO,@Zip,@Remarks,@EMAIL,@pic,@lj_id,@Col_id,@cla_id,@pro_id,@marr,@luqu)");
            // OleDb binds parameters by position, not by name, so this array must follow the same
            // order as the placeholders in the values list. Adding a column means adding it in the
            // same slot in the column list, the placeholders, this array and the assignments
            // below.
            OleDbParameter[] parameters = {
					new OleDbParameter("@ClassNo", OleDbType.VarChar,50),
					new OleDbParameter("@Name", OleDbType.VarChar,50),
					new OleDbParameter("@His", OleDbType.VarChar,50),
					new OleDbParameter("@Gender", OleDbType.Integer,4),
					new OleDbParameter("@National", OleDbType.Integer,4),
					new OleDbParameter("@birth", OleDbType.Date),
					new OleDbParameter("@Political", OleDbType.Integer,4),
					new OleDbParameter("@Telephone", OleDbType.VarChar,50),
					new OleDbParameter("@Birthplace", OleDbType.VarChar,50),
					new OleDbParameter("@address", OleDbType.VarChar,50),
					new OleDbParameter("@IdentityNO", OleDbType.VarChar,50),
					new OleDbParameter("@Zip", OleDbType.VarChar,50),
					new OleDbParameter("@Remarks", OleDbType.VarChar),
					new OleDbParameter("@EMAIL", OleDbType.VarChar,254),
					new OleDbParameter("@pic", OleDbType.VarChar),
					new OleDbParameter("@lj_id", OleDbType.Integer,4),
					new OleDbParameter("@Col_id", OleDbType.Integer,4),
					new OleDbParameter("@cla_id", OleDbType.Integer,4),
					new OleDbParameter("@pro_id", OleDbType.Integer,4),
					new OleDbParameter("@marr", OleDbType.VarChar,254),
                    new OleDbParameter("@luqu", OleDbType.VarChar,254)};
            // Values fill the slots in array order; an index off by one would write a value into
            // the neighbouring column.
            parameters[0].Value = ClassNo;
            parameters[1].Value = Name;
            parameters[2].Value = His;
            parameters[3].Value = Gender;
            parameters[4].Value = National;
            // birth is sent as it stands, so an object never given a date, or loaded from a null
            // column, writes DateTime.MinValue.
            parameters[5].Value = birth;
            parameters[6].Value = Political;
            parameters[7].Value = Telephone;
            parameters[8].Value = Birthplace;
            parameters[9].Value = address;
            parameters[10].Value = IdentityNO;
            parameters[11].Value = Zip;
            parameters[12].Value = Remarks;
            parameters[13].Value = EMAIL;
            parameters[14].Value = pic;
            parameters[15].Value = lj_id;
            parameters[16].Value = Col_id;
            parameters[17].Value = cla_id;
            parameters[18].Value = pro_id;
            parameters[19].Value = marr;
            parameters[20].Value = Luqu;

            // ExecuteOleDb runs the statement; nothing it returns is used here.
            DbHelperOleDb.ExecuteOleDb(strSql.ToString(), parameters);

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update()
        {
            // Overwrites every column of the row whose id equals this object's id. Any property
            // still at its default (0, an empty string or DateTime.MinValue) writes that default
            // into the row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update File_info set ");
            strSql.Append("ClassNo=@ClassNo,");
            strSql.Append("Name=@Name,");
            strSql.Append("His=@His,");
            strSql.Append("Gender=@Gender,");
            // Square brackets quote the column name National inside the SQL text.
            strSql.Append("[National]=@National,");
            strSql.Append("birth=@birth,");
            strSql.Append("Political=@Political,");
            strSql.Append("Telephone=@Telephone,");
            strSql.Append("Birthplace=@Birthplace,");
            strSql.Append("address=@address,");
            strSql.Append("IdentityNO=@IdentityNO,");
            strSql.Append("Zip=@Zip,");
            strSql.Append("Remarks=@Remarks,");
            strSql.Append("EMAIL=@EMAIL,");
            strSql.Append("pic=@pic,");
            strSql.Append("lj_id=@lj_id,");
            strSql.Append("Col_id=@Col_id,");
            strSql.Append("cla_id=@cla_id,");
            strSql.Append("pro_id=@pro_id,");
            strSql.Append("marr=@marr,");
            strSql.Append("luqu=@luqu");
            // The where clause comes last, so @id must stay the last parameter below; moving it
            // would bind the key to the wrong placeholder, because binding is by position.
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@ClassNo", OleDbType.VarChar,50),
					new OleDbParameter("@Name", OleDbType.VarChar,50),
					new OleDbParameter("@His", OleDbType.VarChar,50),
					new OleDbParameter("@Gender", OleDbType.Integer,4),
					new OleDbParameter("@National", OleDbType.Integer,4),
					new OleDbParameter("@birth", OleDbType.Date),
					new OleDbParameter("@Political", OleDbType.Integer,4),
					new OleDbParameter("@Telephone", OleDbType.VarChar,50),
					new OleDbParameter("@Birthplace", OleDbType.VarChar,50),
					new OleDbParameter("@address", OleDbType.VarChar,50),
					new OleDbParameter("@IdentityNO", OleDbType.VarChar,50),
					new OleDbParameter("@Zip", OleDbType.VarChar,50),
					new OleDbParameter("@Remarks", OleDbType.VarChar),
					new OleDbParameter("@EMAIL", OleDbType.VarChar,254),
					new OleDbParameter("@pic", OleDbType.VarChar),
					new OleDbParameter("@lj_id", OleDbType.Integer,4),
					new OleDbParameter("@Col_id", OleDbType.Integer,4),
					new OleDbParameter("@cla_id", OleDbType.Integer,4),
					new OleDbParameter("@pro_id", OleDbType.Integer,4),
					new OleDbParameter("@marr", OleDbType.VarChar,254),
                    new OleDbParameter("@luqu",OleDbType.VarChar,254),
					new OleDbParameter("@id", OleDbType.Integer,4)};
            parameters[0].Value = ClassNo;
            parameters[1].Value = Name;
            parameters[2].Value = His;
            parameters[3].Value = Gender;
            parameters[4].Value = National;
            parameters[5].Value = birth;
            parameters[6].Value = Political;
            parameters[7].Value = Telephone;
            parameters[8].Value = Birthplace;
            parameters[9].Value = address;
            parameters[10].Value = IdentityNO;
            parameters[11].Value = Zip;
            parameters[12].Value = Remarks;
            parameters[13].Value = EMAIL;
            parameters[14].Value = pic;
            parameters[15].Value = lj_id;
            parameters[16].Value = Col_id;
            parameters[17].Value = cla_id;
            parameters[18].Value = pro_id;
            parameters[19].Value = marr;
            parameters[20].Value = Luqu;
            // id is the nullable property set by loading or by the caller, and it fills the final
            // @id placeholder.
            parameters[21].Value = id;

            DbHelperOleDb.ExecuteOleDb(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(int id)
        {

            // Removes the row whose key is the argument, not this object's id, and leaves the
            // object's fields as they are.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from File_info ");
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer,4)			};
            parameters[0].Value = id;

            DbHelperOleDb.ExecuteOleDb(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Runs the same select and copying steps as the int constructor, but on an existing
        /// instance. When no row matches, or a numeric column is null, the affected fields keep the
        /// values they held before the call. For example, a Gender of 1 stays 1 if the loaded row's
        /// Gender is null.
        /// </summary>
        public void GetModel(int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id,ClassNo,Name,His,Gender,National,birth,Political,Telephone,Birthplace,address,IdentityNO,Zip,Remarks,EMAIL,pic,lj_id,Col_id,cla_id,pro_id,marr,luqu ");
            strSql.Append(" FROM File_info ");
            strSql.Append(" where id=@id ");
            OleDbParameter[] parameters ={
					new OleDbParameter("@id", OleDbType.Integer,4)};
            parameters[0].Value = id;

            DataSet ds = DbHelperOleDb.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // this.id is required because the parameter named id hides the property; with no
                // matching row this line is never reached and the old id stays.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    this.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                ClassNo = ds.Tables[0].Rows[0]["ClassNo"].ToString();
                Name = ds.Tables[0].Rows[0]["Name"].ToString();
                His = ds.Tables[0].Rows[0]["His"].ToString();
                if (ds.Tables[0].Rows[0]["Gender"].ToString() != "")
                {
                    Gender = int.Parse(ds.Tables[0].Rows[0]["Gender"].ToString());
                }
                if (ds.Tables[0].Rows[0]["National"].ToString() != "")
                {
                    National = int.Parse(ds.Tables[0].Rows[0]["National"].ToString());
                }
                if (ds.Tables[0].Rows[0]["birth"].ToString() != "")
                {
                    birth = DateTime.Parse(ds.Tables[0].Rows[0]["birth"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Political"].ToString() != "")
                {
                    Political = int.Parse(ds.Tables[0].Rows[0]["Political"].ToString());
                }
                Telephone = ds.Tables[0].Rows[0]["Telephone"].ToString();
                Birthplace = ds.Tables[0].Rows[0]["Birthplace"].ToString();
                address = ds.Tables[0].Rows[0]["address"].ToString();
                IdentityNO = ds.Tables[0].Rows[0]["IdentityNO"].ToString();
                Zip = ds.Tables[0].Rows[0]["Zip"].ToString();
                Remarks = ds.Tables[0].Rows[0]["Remarks"].ToString();
                EMAIL = ds.Tables[0].Rows[0]["EMAIL"].ToString();
                pic = ds.Tables[0].Rows[0]["pic"].ToString();
                Luqu = ds.Tables[0].Rows[0]["luqu"].ToString();
                if (ds.Tables[0].Rows[0]["lj_id"].ToString() != "")
                {
                    lj_id = int.Parse(ds.Tables[0].Rows[0]["lj_id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["Col_id"].ToString() != "")
                {
                    Col_id = int.Parse(ds.Tables[0].Rows[0]["Col_id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["cla_id"].ToString() != "")
                {
                    cla_id = int.Parse(ds.Tables[0].Rows[0]["cla_id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["pro_id"].ToString() != "")
                {
                    pro_id = int.Parse(ds.Tables[0].Rows[0]["pro_id"].ToString());
                }
                marr = ds.Tables[0].Rows[0]["marr"].ToString();

            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            // Returns every column of File_info, filtered by strWhere when it is not blank.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * ");
            strSql.Append(" FROM File_info ");
            // strWhere is a complete condition without the where keyword, appended as raw SQL
            // text. For example, "Col_id=3" yields "select *  FROM File_info  where Col_id=3", an
            // empty or all-space string returns every row, and null throws NullReferenceException
            // at Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // This overload of Query is called with no parameters, so any values in strWhere must
            // already be written into the text.
            return DbHelperOleDb.Query(strSql.ToString());
        } 
    }
}
