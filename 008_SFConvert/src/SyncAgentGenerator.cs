/*
 * Generates the C# source of a SyncAgent subclass from the tables of a Firebird database. The
 * constructor reads the table list once through FirebirdToSyncFramework and closes the connection.
 * GenerateFile then writes the file in three steps: a header that opens the namespace and class,
 * the agent body built from that list, and the closing braces. For every table entry, the text
 * before its first space is used as the name, and the entries METAGUID and ANCHOR are left out.
 */
using System;
using System.Collections.Generic;
using Microsoft.Synchronization;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Synchronization.Data;
using System.IO;
using System.Diagnostics;
using System.Collections;


namespace SFConvert
{
    public class SyncAgentGenerator
    {
        /// <summary>
        /// Path of the generated file. AddBegining overwrites it and the later steps append to it.
        /// </summary>
        private String _filename;
        /// <summary>
        /// Used only in the constructor. The client flag is passed through unchanged.
        /// </summary>
        FirebirdToSyncFramework ftsf;
        /// <summary>
        /// Entries are read back as strings. Only the part before the first space is used as a
        /// table name.
        /// </summary>
        System.Collections.ArrayList tables;

        /// <summary>
        /// The table list is loaded and the database closed before any file is written, so
        /// GenerateFile itself needs no open connection.
        /// </summary>
        public SyncAgentGenerator(String filename, String database, String user, String password, Boolean client)
        {
            _filename = filename;
            ftsf = new FirebirdToSyncFramework(client);
            ftsf.OpenDatabase("DataSource=localhost;Database=" + database + ";User=" + user + ";Password=" + password + ";Charset=UTF8");
            tables = ftsf.GetTablesFromDatabase();
            ftsf.CloseDatabase();
        }

        /// <summary>
        /// The order matters. The opening text starts the namespace and class, and AddEnd closes
        /// both braces. The opening text replaces any earlier content of the file, and later
        /// writes append.
        /// </summary>
        public void GenerateFile()
        {
            AddBegining();
            GenerateAgent();
            AddEnd();
        }

        /// <summary>
        /// Leaves the output inside the open class body, so everything appended afterwards becomes
        /// a member of TestSyncAgent.
        /// </summary>
        private void AddBegining()
        {
            String var = "using System;\r\n" +
                         "using System.Collections.Generic;\r\n" +
                         "using System.Linq;\r\n" +
                         "using System.Text;\r\n" +
                         "using Microsoft.Synchronization;\r\n" +
                         "using FirebirdSql.Data.FirebirdClient;\r\n" +
                         "using Microsoft.Synchronization.Data;\r\n" +
                         "using System.Data;\r\n" +
                         "namespace Sync_Framework_Test_3\r\n" +
                         "{\r\n" +
                         "\tclass TestSyncAgent : SyncAgent\r\n" +
                         "\t{\r\n\r\n";

            // WriteAllText creates the file if it does not exist. Otherwise it replaces
            // what is already there.
            File.WriteAllText(_filename, var);

        }

        /// <summary>
        /// Closes the class and then the namespace, in that order, with no trailing line break.
        /// </summary>
        private void AddEnd()
        {
            File.AppendAllText(_filename, "\t}\r\n}");
        }

        /// <summary>
        /// Builds one Bidirectional SyncDirection line per kept table. For example, an entry
        /// "CUSTOMER x" yields a line for CUSTOMER. An empty list returns an empty string, so the
        /// generated OnInitialized has an empty body.
        /// </summary>
        private String GenerateSyncDirection()
        {
            String ret = "";
            String name;
            foreach(String table in tables)
            {
                name = table;
                // IndexOf returns -1 when there is no space, and then the whole entry is kept as
                // the name.
                if (table.IndexOf(" ") != -1)
                {
                    name = table.Substring(0,table.IndexOf(" "));
                }
                // Skipped entries get no line here and no member in GenerateAgent.
                if (name != "METAGUID" && name != "ANCHOR")
                {
                    ret += "\t\t\t" + name + ".SyncDirection = Microsoft.Synchronization.Data.SyncDirection.Bidirectional;\r\n";
                }
            }

            return ret;

        }

        /// <summary>
        /// Builds the whole body in memory and appends it with one write. Four passes over the
        /// tables emit, in order: fields, properties, the InitializeSyncTables method and one
        /// nested SyncTable class per table. Every pass repeats the same name filter, so each
        /// field, property and class line up. Changing the filter in only one pass would leave
        /// references to members that are never generated.
        /// </summary>
        private void GenerateAgent()
        {
            String var =    "\t\tvoid OnInitialized()\r\n" +
                            "\t\t{\r\n";

            var += GenerateSyncDirection();


            // The generated constructor runs InitializeSyncTables before OnInitialized. The
            // direction setters go through the properties, which return the backing fields, and
            // those fields stay null until InitializeSyncTables has run.
            var +=          "\t\t}\r\n\r\n" +
                            "\t\tpublic TestSyncAgent()\r\n" +
                            "\t\t{\r\n" +
                            "\t\t\t//this.LocalProvider = new FirebirdClientSyncProvider();\r\n" +
                            "\t\t\t//this.RemoteProvider = new TestServerProvider();\r\n\r\n" +
                            "\t\tthis.InitializeSyncTables();\r\n" +
                            "\t\tthis.OnInitialized();\r\n" +
                            "\t\t}\r\n\r\n";
            String name;

            foreach (String table in tables)
            {
                name = table;
                if (table.IndexOf(" ") != -1)
                {
                    name = table.Substring(0, table.IndexOf(" "));
                }
                if (name != "METAGUID" && name != "ANCHOR")
                {
                    var += "\t\tprivate " + name + "SyncTable _" + name + "SyncTable;\r\n";
                }
            }

            var += "\r\n\r\n";
            
            foreach (String table in tables)
            {
                name = table;
                if (table.IndexOf(" ") != -1)
                {
                    name = table.Substring(0, table.IndexOf(" "));
                }
                if (name != "METAGUID" && name != "ANCHOR")
                {
                    var += "\t\t[System.Diagnostics.DebuggerNonUserCodeAttribute()]\r\n";
                    // The generated setter removes the old instance from Configuration.SyncTables
                    // before adding the new one, so the collection holds only the current table
                    // object.
                    var += "\t\tpublic " + name + "SyncTable " + name + "\r\n" +
                           "\t\t{\r\n" +
                           "\t\t\tget\r\n" +
                           "\t\t\t{\r\n" +
                           "\t\t\t\treturn this._" + name + "SyncTable;\r\n" +
                           "\t\t\t}\r\n" +
                           "\t\t\tset\r\n" +
                           "\t\t\t{\r\n" +
                           "\t\t\t\tthis.Configuration.SyncTables.Remove(this._" + name + "SyncTable);\r\n" +
                           "\t\t\t\tthis._" + name + "SyncTable = value;\r\n" +
                           "\t\t\t\tthis.Configuration.SyncTables.Add(this._" + name + "SyncTable);\r\n" +
                           "\t\t\t}\r\n" +
                           "\t\t}\r\n\r\n";
                }
            }

            var += "\r\n\r\n";

            var += "\t\t[System.Diagnostics.DebuggerNonUserCodeAttribute()]\r\n";
            var +=  "\t\tprivate void InitializeSyncTables()\r\n" +
                    "\t\t{\r\n";

            foreach (String table in tables)
            {
                name = table;
                if (table.IndexOf(" ") != -1)
                {
                    name = table.Substring(0, table.IndexOf(" "));
                }
                if (name != "METAGUID" && name != "ANCHOR")
                {
                    // Each table gets its own SyncGroup. For a table CUSTOMER, the group name is
                    // "CUSTOMERSyncTableSyncGroup".
                    var += "\t\t\tthis._" + name + "SyncTable = new " + name +  "SyncTable();\r\n";
                    var += "\t\t\tthis._" + name + "SyncTable.SyncGroup = new Microsoft.Synchronization.Data.SyncGroup(\"" + name + "SyncTableSyncGroup\");\r\n";
                    var += "\t\t\tthis.Configuration.SyncTables.Add(this._" + name + "SyncTable);\r\n";
                }
            }

            var += "\t\t}\r\n\r\n";
           
            foreach (String table in tables)
            {
                name = table;
                if (table.IndexOf(" ") != -1)
                {
                    name = table.Substring(0, table.IndexOf(" "));
                }
                if (name != "METAGUID" && name != "ANCHOR")
                {
                    // Declares the nested table class that the fields and properties above refer
                    // to. Its constructor sets TableName to the bare name and the creation option
                    // to DropExistingOrCreateNewTable.
                    var += "\t\tpublic partial class " + name +"SyncTable : Microsoft.Synchronization.Data.SyncTable\r\n" +
                           "\t\t{\r\n";
                    var += "\t\t\tpartial void OnInitialized();\r\n\r\n";
                    var += "\t\t\tpublic " + name + "SyncTable()\r\n" +
                           "\t\t\t{\r\n" +
                           "\t\t\t\tthis.InitializeTableOptions();\r\n" +
                           "\t\t\t\tthis.OnInitialized();\r\n" +
                           "\t\t\t}\r\n\r\n";
                    var += "\t\t\t[System.Diagnostics.DebuggerNonUserCodeAttribute()]\r\n";
                    var += "\t\t\tprivate void InitializeTableOptions()\r\n" +
                           "\t\t\t{\r\n" +
                           "\t\t\t\tthis.TableName = \"" + name + "\";\r\n" +
                           "\t\t\t\tthis.CreationOption = Microsoft.Synchronization.Data.TableCreationOption.DropExistingOrCreateNewTable;\r\n" +
                           "\t\t\t}\r\n" +
                           "\t\t}\r\n\r\n";
                }
            }
            
            // The body goes after the header and before AddEnd, which is why GenerateFile keeps
            // this order.
            File.AppendAllText(_filename, var);

        }

    }
}
