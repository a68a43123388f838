-- 学生管理系统数据库。在 Windows 上是 Access 的 student.mdb;这里由 sqlite3 建成同名的 SQLite 文件:
--   sqlite3 App_Data/student.mdb < App_Data/student.sql
CREATE TABLE res_pro (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    pro VARCHAR(50),
    con TEXT,
    Col_id INTEGER
);

-- id 由调用方给出
CREATE TABLE admin_stu (
    id INTEGER PRIMARY KEY,
    stuid VARCHAR(50),
    name VARCHAR(50),
    lj_id INTEGER,
    Col_id INTEGER,
    pro_id INTEGER,
    cla_id INTEGER,
    IdentityNO VARCHAR(50),
    con TEXT,
    ulastdate DATETIME,
    uloads INTEGER
);

CREATE TABLE File_info (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    ClassNo VARCHAR(50),
    Name VARCHAR(50),
    His VARCHAR(50),
    Gender INTEGER,
    National INTEGER,
    birth DATETIME,
    Political INTEGER,
    Telephone VARCHAR(50),
    Birthplace VARCHAR(50),
    address VARCHAR(50),
    IdentityNO VARCHAR(50),
    Zip VARCHAR(50),
    Remarks TEXT,
    EMAIL VARCHAR(254),
    pic TEXT,
    lj_id INTEGER,
    Col_id INTEGER,
    cla_id INTEGER,
    pro_id INTEGER,
    marr VARCHAR(254),
    luqu VARCHAR(254)
);

-- 管理员;PassWord 存 "盐:口令的 PBKDF2 散列"(见 Login.aspx.cs),不存口令;Power 是权限代码列表,如 ",1,3,"
CREATE TABLE Admin_User (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    Userid VARCHAR(50),
    PassWord VARCHAR(254),
    Power VARCHAR(254)
);
