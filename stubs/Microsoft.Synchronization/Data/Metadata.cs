// Stand-in for Microsoft Sync Services for ADO.NET (Microsoft.Synchronization.Data): the anchors,
// metadata, session and context that travel between the agent, its providers and the WCF service.
// Every type that crosses WCF is a data contract both ends serialize alike.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Microsoft.Synchronization.Data
{
    /// <summary>A point in a database's change history: the serialized anchor value, or no bytes before the first sync.</summary>
    [DataContract]
    public class SyncAnchor
    {
        public SyncAnchor()
        {
        }

        public SyncAnchor(byte[] anchor)
        {
            Anchor = anchor;
        }

        [DataMember]
        public byte[] Anchor { get; set; }

        internal bool IsEmpty
        {
            get { return Anchor == null || Anchor.Length == 0; }
        }

        /// <summary>The anchor's value as a command parameter takes it.</summary>
        internal object Value
        {
            get
            {
                if (IsEmpty)
                {
                    return DBNull.Value;
                }
                using (MemoryStream stream = new MemoryStream(Anchor))
                {
                    return new BinaryFormatter().Deserialize(stream);
                }
            }
        }

        internal static SyncAnchor FromValue(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return new SyncAnchor();
            }
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return new SyncAnchor(stream.ToArray());
            }
        }
    }

    [DataContract]
    public class SyncTableMetadata
    {
        public SyncTableMetadata()
        {
        }

        public SyncTableMetadata(string tableName, SyncDirection direction)
        {
            TableName = tableName;
            SyncDirection = direction;
        }

        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public SyncDirection SyncDirection { get; set; }

        [DataMember]
        public SyncAnchor LastReceivedAnchor { get; set; }

        [DataMember]
        public SyncAnchor LastSentAnchor { get; set; }
    }

    [DataContract]
    public class SyncGroupMetadata
    {
        public SyncGroupMetadata()
        {
            TablesMetadata = new List<SyncTableMetadata>();
        }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public List<SyncTableMetadata> TablesMetadata { get; set; }

        /// <summary>The end of the batch being synchronized.</summary>
        [DataMember]
        public SyncAnchor NewAnchor { get; set; }

        /// <summary>The batches still to go, this one included.</summary>
        [DataMember]
        public int BatchCount { get; set; }
    }

    [DataContract]
    public class SyncSession
    {
        public SyncSession()
        {
            SessionId = Guid.NewGuid();
        }

        [DataMember]
        public Guid SessionId { get; set; }

        [DataMember]
        public Guid ClientId { get; set; }

        /// <summary>The value bound to @sync_client_id_hash.</summary>
        [DataMember]
        public int ClientIdHash { get; set; }

        [DataMember]
        public int OriginatorId { get; set; }
    }

    /// <summary>What a provider hands back: the changes selected, the new anchor and the counts of applied and failed changes.</summary>
    [DataContract]
    public class SyncContext
    {
        [DataMember]
        public DataSet DataSet { get; set; }

        [DataMember]
        public SyncAnchor NewAnchor { get; set; }

        [DataMember]
        public int BatchCount { get; set; }

        [DataMember]
        public int OriginatorId { get; set; }

        [DataMember]
        public int ChangesApplied { get; set; }

        [DataMember]
        public int ChangesFailed { get; set; }
    }

    /// <summary>The tables' columns, as empty tables of a DataSet.</summary>
    [DataContract]
    public class SyncSchema
    {
        public SyncSchema()
        {
            SchemaDataSet = new DataSet();
        }

        [DataMember]
        public DataSet SchemaDataSet { get; set; }
    }

    [DataContract]
    public class SyncServerInfo
    {
        public SyncServerInfo()
        {
            TableNames = new List<string>();
        }

        /// <summary>The tables the server synchronizes.</summary>
        [DataMember]
        public List<string> TableNames { get; set; }
    }

    public class SyncStatistics
    {
        public int DownloadChangesApplied { get; set; }
        public int DownloadChangesFailed { get; set; }
        public int TotalChangesDownloaded { get; set; }
        public int TotalChangesUploaded { get; set; }
        public int UploadChangesApplied { get; set; }
        public int UploadChangesFailed { get; set; }
        public DateTime SyncStartTime { get; set; }
        public DateTime SyncCompleteTime { get; set; }
    }
}
