/*
 * Builds test databases by running the sqlite3 command-line tool on the site's student.sql plus
 * optional extra SQL. It finds the repository root by walking up from the test binaries' directory
 * until it reaches one that holds run.sh.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace student.Tests
{
    /// <summary>A fresh student.mdb made by sqlite3 from the site's student.sql, plus any extra SQL.</summary>
    static class Database
    {
        public static readonly string Root = FindRoot();

        public static void Make(string path, string extraSql)
        {
            string schema = Path.Combine(Root, "adminWeb", "App_Data", "student.sql");
            ProcessStartInfo start = new ProcessStartInfo("sqlite3") { UseShellExecute = false };
            // sqlite3 opens path, reads the schema script, then runs extraSql as one more SQL
            // argument.
            start.Arguments = string.Format("\"{0}\" \".read '{1}'\" \"{2}\"", path, schema, extraSql);
            using (Process sqlite = Process.Start(start))
            {
                sqlite.WaitForExit();
                // Any nonzero exit code throws, so a test stops at setup instead of running on a
                // partly built database.
                if (sqlite.ExitCode != 0) throw new InvalidOperationException("sqlite3 failed on " + path);
            }
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "run.sh")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }
}
