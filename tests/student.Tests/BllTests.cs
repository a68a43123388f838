/*
 * xUnit tests that drive res_pro, admin_stu and File_info through add, list, load, update, exists
 * and delete. xUnit creates a new BllTests instance for each test. The constructor makes a unique
 * temp directory, builds student.mdb there with Database.Make and no extra SQL, and points the
 * DataDirectory app-domain setting at it. Dispose deletes the directory, so each test sees only
 * the rows it adds.
 */
using System;
using System.Data;
using System.IO;
using student.BLL;
using Xunit;

namespace student.Tests
{
    /// <summary>
    /// Adding, loading, updating and deleting records of res_pro, admin_stu and File_info, through DbHelperOleDb
    /// and the OLE DB stand-in, each on a fresh database made from student.sql (the config's |DataDirectory|student.mdb).
    /// </summary>
    public class BllTests : IDisposable
    {
        /// <summary>
        /// The GUID in N format gives each instance its own directory name.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "student-bll-" + Guid.NewGuid().ToString("N"));

        public BllTests()
        {
            Directory.CreateDirectory(dir);
            Database.Make(Path.Combine(dir, "student.mdb"), "");
            // The connection string's |DataDirectory| is resolved against this setting when a
            // connection opens, so it must be set before any query runs.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
        }

        public void Dispose()
        {
            // The recursive delete removes the database file along with the directory.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ResProAddLoadUpdateDelete()
        {
            foreach (string pro in new[] { "报名时间?", "学费多少?" })
            {
                res_pro added = new res_pro();
                added.pro = pro;
                added.con = "见通知。";
                added.Col_id = 2;
                added.Add();
            }
            // Col_id=2 goes in as raw where text, and both rows just added match it.
            DataTable found = new res_pro().GetList("Col_id=2").Tables[0];
            Assert.Equal(2, found.Rows.Count);
            // The assertion below expects Rows[1] to be the second row added, 学费多少?.
            int id = Convert.ToInt32(found.Rows[1]["id"]);

            res_pro record = new res_pro(id);
            Assert.Equal("学费多少?", record.pro);
            record.con = "每年五千元。";
            record.Update();
            // A fresh object filled by GetModel, instead of reusing record, shows that the update
            // reached the database.
            res_pro model = new res_pro();
            model.GetModel(id);
            Assert.Equal(id, model.id);
            Assert.Equal("每年五千元。", model.con);

            Assert.True(model.Exists(id));
            model.Delete(id);
            Assert.False(model.Exists(id));
            // After one of the two rows is deleted, an empty where clause lists the whole table
            // and finds the one left.
            Assert.Equal(1, model.GetList("").Tables[0].Rows.Count);
        }

        [Fact]
        public void AdminStuAddLoadUpdateDelete()
        {
            // The test sets the admin_stu ids itself, so 7 and 8 serve directly as keys for
            // loading, exists and delete below.
            foreach (int id in new[] { 7, 8 })
            {
                admin_stu added = new admin_stu();
                added.id = id;
                added.stuid = "S" + id;
                added.name = "学生" + id;
                added.ulastdate = new DateTime(2026, 9, 1, 8, 30, 0);
                added.Add();
            }
            // The like pattern S% matches both stuid values, S7 and S8.
            Assert.Equal(2, new admin_stu().GetList("stuid like 'S%'").Tables[0].Rows.Count);

            admin_stu record = new admin_stu(8);
            Assert.Equal("学生8", record.name);
            // The stored date is expected back to the minute and second.
            Assert.Equal(new DateTime(2026, 9, 1, 8, 30, 0), record.ulastdate);
            record.uloads = 5;
            record.Update();
            admin_stu model = new admin_stu();
            model.GetModel(8);
            Assert.Equal(5, model.uloads);
            Assert.Equal("S8", model.stuid);

            model.Delete(8);
            Assert.False(model.Exists(8));
            Assert.True(model.Exists(7));
        }

        [Fact]
        public void FileInfoAddLoadUpdateDeleteKeepsLuqu()
        {
            foreach (string classNo in new[] { "2026001", "2026002" })
            {
                File_info added = new File_info();
                added.ClassNo = classNo;
                added.Name = "李四";
                added.birth = new DateTime(2001, 5, 6);
                added.Luqu = "已录取";
                added.Add();
            }
            DataTable found = new File_info().GetList("Name='李四'").Tables[0];
            Assert.Equal(2, found.Rows.Count);
            // Rows[0] is expected to be the first row added, with ClassNo 2026001.
            int id = Convert.ToInt32(found.Rows[0]["id"]);

            Assert.Equal("2026001", new File_info(id).ClassNo);
            // GetModel then Update: every field, Luqu included, must come back as it was.
            File_info model = new File_info();
            model.GetModel(id);
            model.Telephone = "13900000000";
            model.Update();
            // Reloading through the id constructor checks the stored row rather than the model in
            // memory.
            File_info record = new File_info(id);
            Assert.Equal("13900000000", record.Telephone);
            Assert.Equal("已录取", record.Luqu);
            Assert.Equal(new DateTime(2001, 5, 6), record.birth);

            record.Delete(id);
            Assert.False(record.Exists(id));
        }

        [Fact]
        public void MissingRowsGiveEmptyResults()
        {
            Assert.Equal(0, new res_pro().GetList("pro='无此问题'").Tables[0].Rows.Count);
            // Id 99 was never added, so loading it leaves the fields null and throws nothing.
            Assert.Null(new res_pro(99).id);
            File_info model = new File_info();
            model.GetModel(99);
            Assert.Null(model.id);
            Assert.Null(model.Luqu);
            // Exists on an absent id gives false.
            Assert.False(new admin_stu().Exists(99));
        }
    }
}
