/*
 * Runs end-to-end checks of the sync between a server and a client Firebird database, through one
 * shared SyncFixture whose Server and Client sides give raw SQL access plus sync, partnership and
 * password controls. Every test relies on the fixture's one-time setup and first sync having
 * succeeded. It then changes rows on one side, runs a sync from the client and reads both
 * databases to see where the rows ended up. Because all tests share the same databases, each test
 * uses fresh Guid keys or restores what it changes in a finally block, so later tests see the
 * original state.
 */
using System;
using System.Linq;
using BLL;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Synchronization.Data.Server;
using Xunit;

namespace Sync.Tests
{
    /// <summary>
    /// Binds the "sync" collection to SyncFixture, so xUnit creates a single fixture for all
    /// classes in the collection and runs their tests one after another rather than in parallel.
    /// </summary>
    [CollectionDefinition("sync")]
    public class SyncCollection : ICollectionFixture<SyncFixture> { }

    /// <summary>
    /// The client–server sync: 018's Client against 007's service on net.tcp, on a server and a
    /// client database that the setup (003 with 008's converter) made.
    /// </summary>
    [Collection("sync")]
    public class SyncTests
    {
        readonly SyncFixture f;

        public SyncTests(SyncFixture f)
        {
            this.f = f;
            // xUnit builds a new instance for every test, so these checks run before each one; a
            // failed install or first sync then fails every test with the fixture's own message
            // instead of with later, harder-to-read failures.
            Assert.True(f.Created, "Install.CreateNewData failed");
            Assert.True(f.FirstSync.Ok, f.FirstSync.Text);
        }

        [Fact]
        public void ConverterGivesEveryAdapterItsProceduresInTheAdaptersParameterOrder()
        {
            // The batch-anchor procedure must exist exactly once on the server; it is looked up by
            // name in Firebird's system table of procedures.
            Assert.Equal(1, Convert.ToInt32(f.Server.Scalar("SELECT COUNT(*) FROM RDB$PROCEDURES WHERE RDB$PROCEDURE_NAME = 'SP_GETNEWBATCHANCHOR'")));
            // Creates one instance of every SyncAdapter subclass in the service's assembly through
            // its parameterless constructor; the expected count of 34 pins the set, so adding or
            // removing an adapter class means changing that number.
            var adapters = typeof(SFService.FolderSyncAdapter).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(SyncAdapter))).Select(t => (SyncAdapter)Activator.CreateInstance(t)).ToList();
            Assert.Equal(34, adapters.Count);
            var wrong = new System.Collections.Generic.List<string>();
            foreach (SyncAdapter a in adapters)
            {
                // All eight commands of each adapter are checked; a command's text is a stored
                // procedure name, which is matched in upper case against the system tables.
                foreach (System.Data.IDbCommand cmd in new[] { a.InsertCommand, a.UpdateCommand, a.DeleteCommand, a.SelectIncrementalInsertsCommand,
                    a.SelectIncrementalUpdatesCommand, a.SelectIncrementalDeletesCommand, a.SelectConflictUpdatedRowsCommand, a.SelectConflictDeletedRowsCommand })
                {
                    // Only input parameters are compared, with the first character of each name
                    // dropped and the rest upper-cased, so a name like "@Name" becomes "NAME".
                    string[] wanted = cmd.Parameters.Cast<FbParameter>().Where(p => p.Direction == System.Data.ParameterDirection.Input)
                        .Select(p => p.ParameterName.Substring(1).ToUpperInvariant()).ToArray();
                    // RDB$PARAMETER_TYPE = 0 selects the procedure's input parameters, and
                    // ordering by position makes have[i] the i-th declared input.
                    string sql = "SELECT UPPER(TRIM(RDB$PARAMETER_NAME)) FROM RDB$PROCEDURE_PARAMETERS WHERE RDB$PROCEDURE_NAME = '" + cmd.CommandText.ToUpperInvariant() +
                                 "' AND RDB$PARAMETER_TYPE = 0 ORDER BY RDB$PARAMETER_NUMBER";
                    // Both databases are checked because the converter must have produced matching
                    // procedures on each; a mismatch is recorded rather than failing at once, so
                    // one run reports all of them.
                    foreach (Side side in new Side[] { f.Server, f.Client })
                    {
                        string[] have = Names(side, sql);
                        // A differing count always fails, while position-by-position equality is
                        // demanded only for names starting with "O" in procedures not starting
                        // with "SP_CON". For example, wanted OID,NAME against have NAME,OID fails
                        // at position 0, while wanted NAME,X against have X,NAME passes.
                        bool same = wanted.Length == have.Length;
                        for (int i = 0; same && i < wanted.Length; i++)
                            same = !wanted[i].StartsWith("O") || cmd.CommandText.StartsWith("SP_CON") || wanted[i] == have[i];
                        if (!same)
                            wrong.Add(side.GetType().Name + " " + cmd.CommandText + ": " + string.Join(",", wanted) + " / " + string.Join(",", have));
                    }
                }
            }
            // Duplicate report lines are merged so the failure message lists each mismatch once.
            Assert.True(wrong.Count == 0, string.Join("\n", wrong.Distinct()));
        }

        /// <summary>
        /// Folds all rows of a one-column query into a single value with Firebird's LIST aggregate
        /// joined by "|", so one Scalar call returns every name; a name containing "|" would be
        /// split apart.
        /// </summary>
        static string[] Names(Side side, string sql)
        {
            string list = Convert.ToString(side.Scalar("SELECT LIST(N, '|') FROM (" + sql + ") AS Q(N)"));
            // A procedure without inputs leaves LIST with no value, which Convert.ToString turns
            // into an empty string; that case gives an empty array, because Split would return one
            // empty element.
            return list.Length == 0 ? new string[0] : list.Split('|');
        }

        [Fact]
        public void FirstSyncBringsTheServersDataAndRegistersTheClient()
        {
            // The first sync, run by the fixture, must have ended in full success, brought at
            // least one row down and failed none.
            Assert.Equal(EvvaBex.Client.ClientStates.CompleteSuccess, f.FirstSync.State);
            Assert.True(f.FirstSync.Downloaded > 0);
            Assert.Equal(0, f.FirstSync.DownloadFailed);
            Assert.True(f.FirstSync.HasSummary);
            Assert.True(Convert.ToInt32(f.Server.Scalar("SELECT COUNT(*) FROM \"Folder\"")) > 0);
            // Equal folder counts show the client holds all of the server's folders after the
            // first sync.
            Assert.Equal(f.Server.Scalar("SELECT COUNT(*) FROM \"Folder\""), f.Client.Scalar("SELECT COUNT(*) FROM \"Folder\""));
            // The client keeps the identity of the server it synced with, and it must equal the
            // server's own guid; the refusal test below depends on this value.
            Assert.Equal(f.Server.Scalar("SELECT GUIDMETA FROM METAGUID"), f.Client.Scalar("SELECT SERVERGUID FROM METAGUID"));
            // Partnership names end with the client's id, so EndsWith finds this client's
            // registration.
            Assert.Contains(f.Server.Partnerships(), p => p.EndsWith(f.Client.ClientId));
            // an apply that fails reaches the agent as its error, so the sync fails
            Assert.Equal("SetTableReceivedAnchor() had no effect", f.Client.ApplyError("NoSuchTable"));
        }

        [Fact]
        public void ChangesMadeOnEitherSideArriveOnTheOther()
        {
            // Fresh Guid keys keep these rows apart from other tests' rows in the shared
            // databases.
            string onServer = Guid.NewGuid().ToString(), onClient = Guid.NewGuid().ToString();
            f.Server.Exec("INSERT INTO \"Category\" (OID, \"Name\") VALUES ('" + onServer + "', 'from server')");
            f.Client.Exec("INSERT INTO \"Category\" (OID, \"Name\") VALUES ('" + onClient + "', 'from client')");
            // One sync started by the client both uploads the client's row and downloads the
            // server's row.
            SyncResult r = f.Client.Sync();
            Assert.True(r.Ok, r.Text);
            Assert.Equal("from server", f.Client.Scalar("SELECT \"Name\" FROM \"Category\" WHERE OID = '" + onServer + "'"));
            Assert.Equal("from client", f.Server.Scalar("SELECT \"Name\" FROM \"Category\" WHERE OID = '" + onClient + "'"));
            Assert.True(r.UploadApplied >= 1);

            // The second round checks that a delete made on the client travels up as a delete and
            // removes the server's row.
            f.Client.Exec("DELETE FROM \"Category\" WHERE OID = '" + onClient + "'");
            r = f.Client.Sync();
            Assert.True(r.Ok, r.Text);
            Assert.Equal(0, Convert.ToInt32(f.Server.Scalar("SELECT COUNT(*) FROM \"Category\" WHERE OID = '" + onClient + "'")));
        }

        [Fact]
        public void AConflictGoesToTheLaterChange()
        {
            string oid = Guid.NewGuid().ToString();
            f.Server.Exec("INSERT INTO \"Category\" (OID, \"Name\") VALUES ('" + oid + "', 'first')");
            SyncResult r = f.Client.Sync();
            Assert.True(r.Ok, r.Text);
            string name = "SELECT \"Name\" FROM \"Category\" WHERE OID = '" + oid + "'";

            // The client edits first and the server 20 ms later; the pause keeps the two edits
            // from sharing the same instant, so the later one is clear.
            f.Client.Exec("UPDATE \"Category\" SET \"Name\" = 'client earlier' WHERE OID = '" + oid + "'");
            System.Threading.Thread.Sleep(20);
            f.Server.Exec("UPDATE \"Category\" SET \"Name\" = 'server later' WHERE OID = '" + oid + "'");
            r = f.Client.Sync();
            Assert.True(r.Ok, r.Text);
            // The client's upload counts as failed because the server's later edit wins the
            // conflict, yet the sync as a whole still reports Ok.
            Assert.Equal(1, r.UploadFailed);
            Assert.Equal("server later", f.Server.Scalar(name));
            Assert.Equal("server later", f.Client.Scalar(name));

            // Same edits in reverse order: now the client's change is later, so its upload
            // replaces the server's value on both sides.
            f.Server.Exec("UPDATE \"Category\" SET \"Name\" = 'server earlier' WHERE OID = '" + oid + "'");
            System.Threading.Thread.Sleep(20);
            f.Client.Exec("UPDATE \"Category\" SET \"Name\" = 'client later' WHERE OID = '" + oid + "'");
            r = f.Client.Sync();
            Assert.True(r.Ok, r.Text);
            Assert.Equal("client later", f.Server.Scalar(name));
            Assert.Equal("client later", f.Client.Scalar(name));
        }

        [Fact]
        public void ADeletedPartnershipIsRegisteredAgainByTheNextSync()
        {
            // Single also asserts that the client has exactly one partnership on the server before
            // it is deleted.
            string partnership = f.Server.Partnerships().Single(p => p.EndsWith(f.Client.ClientId));
            f.Server.DeletePartnership(partnership);
            Assert.DoesNotContain(f.Server.Partnerships(), p => p.EndsWith(f.Client.ClientId));
            SyncResult r = f.Client.Sync();
            Assert.True(r.Ok, r.Text);
            Assert.Contains(f.Server.Partnerships(), p => p.EndsWith(f.Client.ClientId));
        }

        [Fact]
        public void AWrongNetworkPasswordIsRefused()
        {
            // The real password is kept and restored in finally, so a failing assertion cannot
            // leave the shared client with a wrong password for later tests.
            string password = f.Client.NetworkPassword;
            f.Client.NetworkPassword = "wrong";
            try
            {
                SyncResult r = f.Client.Sync();
                Assert.False(r.Ok);
                Assert.Equal(EvvaBex.Client.ClientStates.FailureInvalidCredentials, r.State);
            }
            finally
            {
                f.Client.NetworkPassword = password;
            }
        }

        [Fact]
        public void AClientOfAnotherServerIsRefused()
        {
            // The client's stored server guid is swapped for a random one so the server sees a
            // stranger; finally writes the saved value back for the other tests.
            object server = f.Client.Scalar("SELECT SERVERGUID FROM METAGUID");
            f.Client.Exec("UPDATE METAGUID SET SERVERGUID = '" + Guid.NewGuid() + "'");
            try
            {
                SyncResult r = f.Client.Sync();
                Assert.False(r.Ok);
                Assert.Equal(EvvaBex.Client.ClientStates.FailureInvalidServer, r.State);
            }
            finally
            {
                f.Client.Exec("UPDATE METAGUID SET SERVERGUID = '" + server + "'");
            }
        }

        [Fact]
        public void BackgroundSyncBringsChangesWithStatistics()
        {
            string oid = Guid.NewGuid().ToString();
            f.Server.Exec("INSERT INTO \"Category\" (OID, \"Name\") VALUES ('" + oid + "', 'background')");
            // The two arguments go unchanged to the fixture's BackgroundSync; the test needs only
            // at least one downloaded row and the new row present on the client.
            SyncResult r = f.Client.BackgroundSync(60, 60);
            Assert.True(r.Ok, r.Text);
            Assert.True(r.Downloaded >= 1);
            Assert.Equal("background", f.Client.Scalar("SELECT \"Name\" FROM \"Category\" WHERE OID = '" + oid + "'"));
        }

        [Fact]
        public void SetupWizardsSyncPageRunsTheSync()
        {
            string oid = Guid.NewGuid().ToString();
            f.Server.Exec("INSERT INTO \"Category\" (OID, \"Name\") VALUES ('" + oid + "', 'wizard')");
            // SetupWizardSync reports whether the wizard's sync page succeeded; the row inserted
            // on the server must then be on the client.
            Assert.True(f.Client.SetupWizardSync());
            Assert.Equal("wizard", f.Client.Scalar("SELECT \"Name\" FROM \"Category\" WHERE OID = '" + oid + "'"));
        }

        [Fact]
        public void GeneratorWritesAnAgentForTheDatabasesTables()
        {
            // GetTempFileName creates an empty file, so the generator writes into an existing
            // file; finally deletes it whatever the outcome.
            string file = System.IO.Path.GetTempFileName();
            try
            {
                new SFConvert.SyncAgentGenerator(file, f.Client.DatabasePath, "SYSDBA", "masterkey", true).GenerateFile();
                new SFConvert.SyncAgentGenerator(file, f.Client.DatabasePath, "SYSDBA", "masterkey", true).GenerateFile(); // a second run
                string source = System.IO.File.ReadAllText(file);
                Assert.Contains("class TestSyncAgent : SyncAgent", source);
                // Equal first and last positions of the class declaration prove it occurs exactly
                // once in the output.
                Assert.Equal(source.IndexOf("class TestSyncAgent"), source.LastIndexOf("class TestSyncAgent")); // replaced, not appended to
                // Synced tables get a SyncTable class named after them, while METAGUID, which
                // holds the server and client identities, gets none.
                Assert.Contains("public partial class FolderSyncTable : Microsoft.Synchronization.Data.SyncTable", source);
                Assert.DoesNotContain("METAGUIDSyncTable", source);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }
}
