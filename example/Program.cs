/*
 * Runs one add, read-back, update, print and delete cycle against each of the three student.BLL
 * record classes, then prints the sum of the rows that GetList("") still returns for all three.
 * Print only writes rows out and takes no part in the database work.
 */
using System;
using System.Data;
using student.BLL;

namespace example
{
    /// <summary>
    /// 示例:对 res_pro、admin_stu、File_info 各增加、读取、修改、列出、删除一条记录
    /// (数据库 student.mdb 在程序目录中)。
    /// </summary>
    class Program
    {
        static void Main()
        {
            res_pro question = new res_pro();
            question.pro = "如何报名?";
            question.con = "在网上填写报名表。";
            question.Col_id = 1;
            question.Add();
            // The new id is not known after Add, so it is read back by filtering on the question
            // text. The first matching row is taken, and if nothing matches, Rows[0] throws.
            int questionId = Convert.ToInt32(question.GetList("pro='如何报名?'").Tables[0].Rows[0]["id"]);
            question = new res_pro(questionId);
            question.con = "在网上填写报名表,再到学院确认。";
            question.Update();
            Print("res_pro", question.GetList(""));
            question.Delete(questionId);

            admin_stu admitted = new admin_stu();
            // Unlike the other two records, this id is set by hand, so the same 1001 serves for
            // the reload and for Delete.
            admitted.id = 1001;
            admitted.stuid = "2026001";
            admitted.name = "张三";
            admitted.IdentityNO = "110101200001011234";
            admitted.con = "";
            admitted.ulastdate = new DateTime(2026, 9, 1);
            admitted.Add();
            admitted = new admin_stu(1001);
            admitted.uloads = admitted.uloads + 1;
            admitted.Update();
            Print("admin_stu", admitted.GetList(""));
            admitted.Delete(1001);

            File_info file = new File_info();
            file.ClassNo = "2026001";
            file.Name = "张三";
            file.birth = new DateTime(2000, 1, 1);
            file.Luqu = "已录取";
            file.Add();
            int fileId = Convert.ToInt32(file.GetList("ClassNo='2026001'").Tables[0].Rows[0]["id"]);
            file = new File_info();
            file.GetModel(fileId);
            file.Telephone = "13800000000";
            file.Update();
            Print("File_info", file.GetList(""));
            file.Delete(fileId);
            // The three instances are reused here only for their GetList calls, so this adds the
            // remaining row counts of all three tables.
            Console.WriteLine("deleted; records left: {0}", question.GetList("").Tables[0].Rows.Count + admitted.GetList("").Tables[0].Rows.Count + file.GetList("").Tables[0].Rows.Count);
        }

        static void Print(string table, DataSet ds)
        {
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // ItemArray is joined in column order, and null or DBNull values come out as empty
                // text between the separators.
                Console.WriteLine("{0}: {1}", table, string.Join(" | ", row.ItemArray));
            }
        }
    }
}
