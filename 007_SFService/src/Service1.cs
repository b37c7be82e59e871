/*
 * Implements the sync service contract over a Firebird database. The four sync operations pass
 * straight through to one FirebirdServerSyncProvider held per instance and trace any exception.
 * The login, protocol, license and server-id checks compare client input with BLL settings or
 * query the REGISTEREDCLIENTS and METAGUID tables, opening a fresh connection on each call. Client
 * identity strings are split on spaces, and at most the first three parts are traced. The static
 * methods list and delete the same client registrations that CheckLicense creates and refreshes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using Microsoft.Synchronization.Data;
using System.Collections.ObjectModel;
using System.Diagnostics;
using FirebirdSql.Data.FirebirdClient;

namespace SFService
{
    public class Service1 : IService1
    {
        /// <summary>
        /// Created once in the constructor and shared by all four sync operations of this instance;
        /// nothing reassigns it.
        /// </summary>
        FirebirdServerSyncProvider _serverSyncProvider;
        
        public Service1()
        {
            this._serverSyncProvider = new FirebirdServerSyncProvider();
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this wrapper into the provider; the
        /// other sync wrappers carry it for the same reason.
        /// </summary>
        [DebuggerNonUserCode]
        public virtual SyncContext ApplyChanges(SyncGroupMetadata groupMetadata, DataSet dataSet, SyncSession syncSession)
        {
            SyncContext syncContext = new SyncContext();
            try
            {
                syncContext = this._serverSyncProvider.ApplyChanges(groupMetadata, dataSet, syncSession);
            }
            catch (SessionVariableException sessionVarEx)
            {
                //See what part is sending the bad parameter.
                BLL.Trace.Tracer.WriteLine("SyncContext ApplyChanges: \r\n" + sessionVarEx.TargetSite.ToString() + " \r\n" +
                    sessionVarEx.SyncStage.ToString() + " \r\n" +
                    sessionVarEx.SyncSource.ToString() + " \r\n" +
                    sessionVarEx.Source.ToString() + " \r\n" +
                    sessionVarEx.Parameter.ParameterName + " \r\n" +
                    sessionVarEx.HelpLink + " \r\n", BLL.Trace.Tracer.MessageTypes.Error);
                // The SessionVariableException handler has to stay above the general one, because
                // a base-type catch placed first would not compile. It traces the stage, source
                // and failing parameter name, and both handlers rethrow with throw;, which keeps
                // the original stack trace, so a failed apply always reaches the client.
                throw;
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("SyncContext ApplyChanges: \r\n" + ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
                throw;
            }
            return syncContext;
        }

        [DebuggerNonUserCode]
        public virtual SyncContext GetChanges(SyncGroupMetadata groupMetadata, SyncSession syncSession)
        {
            // Unlike ApplyChanges, a failure here is only traced, and the caller receives this
            // freshly built, empty SyncContext instead of an exception.
            SyncContext syncContext = new SyncContext();
            try
            {
                syncContext = this._serverSyncProvider.GetChanges(groupMetadata, syncSession);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("SyncContext GetChanges: \r\n" + ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
            return syncContext;
        }

        [DebuggerNonUserCode]
        public virtual SyncSchema GetSchema(Collection<string> tableNames, SyncSession syncSession)
        {
            // On a provider failure the empty SyncSchema built here is returned after tracing, so
            // the caller gets no tables rather than an error.
            SyncSchema syncSchema = new SyncSchema();
            try
            {
                syncSchema = this._serverSyncProvider.GetSchema(tableNames, syncSession);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("SyncSchema GetSchema: \r\n" + ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
            return syncSchema;
        }

        [DebuggerNonUserCode]
        public virtual SyncServerInfo GetServerInfo(SyncSession syncSession)
        {
            // Stays null, and is returned as null, if the provider throws.
            SyncServerInfo result = null;
            try
            {
                result = this._serverSyncProvider.GetServerInfo(syncSession);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine("SyncServerInfo GetServerInfo: \r\n" + ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
            return result;
        }

        /// <summary>
        /// Passes only when netzwerkPasswort equals the network password of BLL.App.LoginSession by
        /// ordinal string equality, and the outcome is traced as information or error.
        /// userInformation must not be null, because it is split before the password check.
        /// </summary>
        public bool WCFLogin(string userInformation, string netzwerkPasswort)
        {
            string[] info = userInformation.Split(' ');
            if (BLL.App.LoginSession.NetworkPassword == netzwerkPasswort)
            {
                // With three or more space-separated parts, the first two go on one line and the
                // third on the next, and later parts are left out. For example, "a b c d" is
                // traced as "a b", a line break, then "c". Fewer parts are traced whole.
                if (info.Length > 2)
                {
                    BLL.Trace.Tracer.WriteLine("WCFLogin passed: " + info[0] + " " + info[1] + "\r\n" + info[2], BLL.Trace.Tracer.MessageTypes.Information);
                }
                else
                {
                    BLL.Trace.Tracer.WriteLine("WCFLogin passed: " + userInformation, BLL.Trace.Tracer.MessageTypes.Information);
                }
                return true;
            }
            else
            {
                if (info.Length > 2)
                {
                    BLL.Trace.Tracer.WriteLine("WCFLogin failed: " + info[0] + " " + info[1] + "\r\n" + info[2], BLL.Trace.Tracer.MessageTypes.Error);
                }
                else
                {
                    BLL.Trace.Tracer.WriteLine("WCFLogin failed: " + userInformation, BLL.Trace.Tracer.MessageTypes.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Succeeds only on an exact match with BLL.Constants.SyncProtocolVersion. When the client
        /// string has three or more parts, the failure trace also records both numbers, for example
        /// "Server: 3 != Client:2".
        /// </summary>
        public bool CheckSyncProtocoll(string userInformation, int protocollNumber)
        {
            string[] info = userInformation.Split(' ');
            if (BLL.Constants.SyncProtocolVersion == protocollNumber)
            {
                if (info.Length > 2)
                {
                    BLL.Trace.Tracer.WriteLine("CheckSyncProtocoll passed: " + info[0] + " " + info[1] + "\r\n" + info[2], BLL.Trace.Tracer.MessageTypes.Information);
                }
                else
                {
                    BLL.Trace.Tracer.WriteLine("CheckSyncProtocoll passed: " + userInformation, BLL.Trace.Tracer.MessageTypes.Information);
                }
                return true;
            }
            else
            {
                if (info.Length > 2)
                {
                    BLL.Trace.Tracer.WriteLine("CheckSyncProtocoll failed: " + info[0] + " " + info[1] + "\r\n" + info[2] + " Server: " + BLL.Constants.SyncProtocolVersion + " != Client:" + protocollNumber, BLL.Trace.Tracer.MessageTypes.Error);
                }
                else
                {
                    BLL.Trace.Tracer.WriteLine("CheckSyncProtocoll failed: " + userInformation, BLL.Trace.Tracer.MessageTypes.Error);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns whether the client may sync. A known client only gets its last login and
        /// information updated. A new client is inserted while the table holds fewer rows than the
        /// allowance and is refused otherwise. Any database error is traced and yields false.
        /// </summary>
        public bool CheckLicense(string userInformation, string clientId)
        {
            FbConnection myConnection = new FbConnection(BLL.App.GetDefaultConnectionString());

            int licenseCount = BLL.Management.Info.Instance.GetEffectiveUserLicenses(BLL.Management.ProductDefs.Pimero);
            // Int32.MaxValue is left as is, so an unlimited allowance stays unlimited. Any other
            // count is doubled, so 5 effective licenses allow 10 registered clients.
            if (licenseCount < Int32.MaxValue)
            {
                licenseCount = licenseCount * 2;
            }
            string selectCountSql = "SELECT COUNT(*) FROM \"REGISTEREDCLIENTS\" WHERE CLIENTID = @clientId;";
            string selectAllSql = "SELECT COUNT(*) FROM \"REGISTEREDCLIENTS\"";
            // clientId must parse as a Guid. This runs before the try, so a malformed id throws to
            // the caller instead of returning false. The stored hash is the Guid's GetHashCode as
            // decimal text.
            string clientIdHash = (new Guid(clientId)).GetHashCode().ToString();
            // Both timestamps are the local time in its string form, which GetPartnershipInfos
            // later reads back with Convert.ToDateTime.
            string insertLogin = System.DateTime.Now.ToString();
            string insertSql = "INSERT INTO \"REGISTEREDCLIENTS\" (CLIENTID, CLIENTIDHASH, CLIENTINFORMATION, LASTLOGIN) Values  (@clientId, @clientIdHash, @clientInformation, @lastLogin);";
            string updateLogin = System.DateTime.Now.ToString();
            string updateSql = 
                "UPDATE \"REGISTEREDCLIENTS\" SET LASTLOGIN = @lastLogin, CLIENTINFORMATION = @clientInformation WHERE CLIENTID = @clientId;";
            try
            {
                myConnection.Open();
                FbCommand myCommand = new FbCommand(selectCountSql, myConnection);
                myCommand.Parameters.AddWithValue("@clientId", clientId);
                //is Client in Database?
                if (Convert.ToInt32(myCommand.ExecuteScalar()) == 1)
                {
                    // Reached only when exactly one row matches; zero or several matches go on to
                    // the capacity check instead. A client already registered is therefore never
                    // refused for lack of licenses.
                    myCommand = new FbCommand(updateSql, myConnection);
                    myCommand.Parameters.AddWithValue("@lastLogin", updateLogin);
                    myCommand.Parameters.AddWithValue("@clientInformation", userInformation);
                    myCommand.Parameters.AddWithValue("@clientId", clientId);
                    myCommand.ExecuteNonQuery();
                    myConnection.Close();

                    BLL.Trace.Tracer.WriteLine("CheckLicense, Client exists: " + userInformation, BLL.Trace.Tracer.MessageTypes.Information);
                    return true;
                }
                else
                {
                    myCommand = new FbCommand(selectAllSql, myConnection);
                    // Every registered row counts toward the limit. With an allowance of 10, a new
                    // client is added while the table holds 9 rows and refused once it holds 10.
                    if (Convert.ToInt32(myCommand.ExecuteScalar()) >= licenseCount)
                    {
                        myConnection.Close();

                        BLL.Trace.Tracer.WriteLine("CheckLicense, max licenseCount reached: " + userInformation, BLL.Trace.Tracer.MessageTypes.Error);
                        return false;
                    }
                    else
                    {
                        // The new row is counted by every later capacity check until
                        // DeletePartnership removes it.
                        myCommand = new FbCommand(insertSql, myConnection);
                        myCommand.Parameters.AddWithValue("@clientId", clientId);
                        myCommand.Parameters.AddWithValue("@clientIdHash", clientIdHash);
                        myCommand.Parameters.AddWithValue("@clientInformation", userInformation);
                        myCommand.Parameters.AddWithValue("@lastLogin", insertLogin);
                        myCommand.ExecuteNonQuery();
                        myConnection.Close();

                        BLL.Trace.Tracer.WriteLine("CheckLicense, new Client added: " + userInformation, BLL.Trace.Tracer.MessageTypes.Information);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in opening, querying or writing lands here and denies the client.
                BLL.Trace.Tracer.WriteLine("CheckLicense failed: " + userInformation + "\r\n" + ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
                return false;
            }
        }

        /// <summary>
        /// ExecuteScalar takes the first column of the first METAGUID row and yields null for an
        /// empty table, and that null passes the string cast. A DBNull value fails the cast and,
        /// like any database error, is traced and turned into null.
        /// </summary>
        public string CheckServerGuid(string userInformation)
        {
            FbConnection myConnection = new FbConnection(BLL.App.GetDefaultConnectionString());

            string selectGuidMetaSql = "SELECT GUIDMETA FROM METAGUID";
            string[] info = userInformation.Split(' ');
            try
            {
                myConnection.Open();
                FbCommand myCommand = new FbCommand(selectGuidMetaSql, myConnection);
                string serverId = (string) myCommand.ExecuteScalar();
                myConnection.Close();
                if (info.Length > 2)
                {
                    BLL.Trace.Tracer.WriteLine("CheckServerGuid passed: " + info[0] + " " + info[1] + "\r\n" + info[2], BLL.Trace.Tracer.MessageTypes.Information);
                }
                else
                {
                    BLL.Trace.Tracer.WriteLine("CheckServerGuid passed: " + userInformation, BLL.Trace.Tracer.MessageTypes.Information);
                }
                return serverId;
            }
            catch (Exception ex)
            {
                if (info.Length > 2)
                {
                    BLL.Trace.Tracer.WriteLine("CheckServerGuid failed: " + info[0] + " " + info[1] + "\r\n" + info[2] + ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
                }
                else
                {
                    BLL.Trace.Tracer.WriteLine("CheckServerGuid failed: " + userInformation + "\r\n" + ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
                }
                return null;
            }
        }

        #region Statics for Service Api

        /// <summary>
        /// Lists every registered client as a PartnershipInfo stamped with the single server id
        /// from METAGUID, then traces the list. If METAGUID has no row, the server id stays
        /// Guid.Empty. Any exception, such as an unparsable id or date, discards the entries read
        /// so far and returns an empty list. The finally block closes the connection in every case.
        /// </summary>
        public static BindingList<BLL.Shared.PartnershipInfo> GetPartnershipInfos()
        {
            BindingList<BLL.Shared.PartnershipInfo> infos = new BindingList<BLL.Shared.PartnershipInfo>();
            FbConnection myConnection = null;
            try
            {
                Guid serverId = Guid.Empty;

                myConnection = new FbConnection(BLL.App.GetDefaultConnectionString());
                myConnection.Open();
                String query = "SELECT GUIDMETA FROM \"METAGUID\"";
                FbCommand myCommand = new FbCommand(query, myConnection);
                FbDataReader myReaderData = myCommand.ExecuteReader();

                if (myReaderData.Read())
                {
                    serverId = new Guid((myReaderData["GUIDMETA"]).ToString());
                }

                query = "SELECT CLIENTID, CLIENTINFORMATION, LASTLOGIN FROM \"REGISTEREDCLIENTS\"";
                myCommand = new FbCommand(query, myConnection);
                myReaderData = myCommand.ExecuteReader();

                while (myReaderData.Read())
                {
                    BLL.Shared.PartnershipInfo info = new BLL.Shared.PartnershipInfo();
                    info.ClientId = new Guid((myReaderData["CLIENTID"]).ToString());
                    // LASTLOGIN holds the string written by CheckLicense, and Convert.ToDateTime
                    // parses it with the current culture.
                    info.LastSynced = Convert.ToDateTime((myReaderData["LASTLOGIN"]).ToString());
                    info.Name = (myReaderData["CLIENTINFORMATION"]).ToString().Trim();
                    info.ServerId = serverId;
                    infos.Add(info);
                }

                BLL.Trace.Tracer.WriteLine("GetPartnershipInfos():", BLL.Trace.Tracer.MessageTypes.Information);
                foreach (BLL.Shared.PartnershipInfo info in infos)
                {
                    BLL.Trace.Tracer.WriteLine("  - " + info.ToString(), BLL.Trace.Tracer.MessageTypes.Information);
                }

                return infos;
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);

                return new BindingList<BLL.Shared.PartnershipInfo>();
            }
            finally
            {
                if (myConnection != null) myConnection.Close();
            }
        }

        /// <summary>
        /// value is a 36-character server Guid in the hyphenated form, followed directly by the
        /// client id. Only the client part selects the row; the server part is just traced. A value
        /// shorter than 36 characters makes Substring throw, which is only traced, so the caller
        /// gets no signal.
        /// </summary>
        public static void DeletePartnership(string value)
        {
            FbConnection myConnection = null;
            try
            {
                BLL.Trace.Tracer.WriteLine("DeletePartnership(" + value + ")", BLL.Trace.Tracer.MessageTypes.Information);
                string serverId = value.Substring(0, 36);
                string clientId = value.Substring(36);
                BLL.Trace.Tracer.WriteLine("ServerId: " + serverId + ", ClientId: " + clientId, BLL.Trace.Tracer.MessageTypes.Information);

                myConnection = new FbConnection(BLL.App.GetDefaultConnectionString());
                myConnection.Open();
                
                string query = "DELETE FROM \"REGISTEREDCLIENTS\" WHERE CLIENTID=@clientId";
                FbCommand myCommand = new FbCommand(query, myConnection);
                myCommand.Parameters.AddWithValue("@clientId", clientId);
                // result is the number of deleted rows. 0 means no client had that id, and this
                // too only reaches the trace.
                int result = myCommand.ExecuteNonQuery();

                BLL.Trace.Tracer.WriteLine(query + " - Result: " + result, BLL.Trace.Tracer.MessageTypes.Information);
            }
            catch (Exception ex)
            {
                BLL.Trace.Tracer.WriteLine(ex.ToString(), BLL.Trace.Tracer.MessageTypes.Error);
            }
            finally
            {
                if (myConnection != null) myConnection.Close();
            }
        }
        #endregion
    }
}
