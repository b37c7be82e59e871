using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BLL;
using BLL.Utilities;
using DAL;

namespace BLL.Tests
{
    /// <summary>
    /// One new standalone database made by the setup's own Install.CreateNewData in a folder under
    /// /tmp that the Firebird server (user firebird) can write; dropped again at the end, with its
    /// alias.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        public readonly string DataDir;
        public readonly bool Created;
        readonly List<string> placed = new List<string>();

        public DatabaseFixture()
        {
            DataDir = Path.Combine("/tmp", "blltest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDir);
            Process.Start("chmod", "777 " + DataDir).WaitForExit();
            // Install starts AliasHelper.exe from the program's folder, here the test runner's: the
            // helper and the assemblies it needs are put there for the run.
            string bin = Path.GetDirectoryName(typeof(DatabaseFixture).Assembly.Location);
            string startup = System.Windows.Forms.Application.StartupPath;
            foreach (string file in Directory.GetFiles(bin, "*.dll").Concat(new[] { Path.Combine(bin, "AliasHelper.exe") }))
            {
                string target = Path.Combine(startup, Path.GetFileName(file));
                if (Path.GetFileName(file).StartsWith("xunit"))
                    continue;
                if (!File.Exists(target))
                    placed.Add(target);
                File.Copy(file, target, true);
            }
            try
            {
                Created = Install.CreateNewData(Install.GartarelInstallationTypes.Standalone, DataDir, "admin-secret", false,
                    8081, 8083, "127.0.0.1", 8084, false, 8085, false);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            try
            {
                string alias = App.LoginSession != null ? App.LoginSession.DbName : null;
                if (alias == null)
                    return;
                string conf = FirebirdServerDataLayer.AliasesPath;
                File.WriteAllLines(conf, File.ReadAllLines(conf).Where(l => l != alias + " = " + Path.Combine(DataDir, alias)).ToArray());
                App.DisconnectDatabase();
                try
                {
                    FbHelper.Drop(Path.Combine(DataDir, alias));
                }
                catch (Exception)
                {
                    // an attachment still open (a module's worker thread) keeps the database; its
                    // folder is deleted below all the same
                }
            }
            finally
            {
                foreach (string file in placed)
                    File.Delete(file);
                Directory.Delete(DataDir, true);
            }
        }
    }

    static class FbHelper
    {
        public static void Drop(string path)
        {
            FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
            FirebirdSql.Data.FirebirdClient.FbConnection.DropDatabase(
                "User=SYSDBA;Password=masterkey;DataSource=127.0.0.1;Database=" + path);
        }
    }
}
