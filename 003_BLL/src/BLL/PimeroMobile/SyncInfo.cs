namespace BLL.PimeroMobile
{
    /// <summary>
    /// One change a mobile sync made: the kind of data, the kind of change and the item's name.
    /// </summary>
    public class SyncInfo
    {
        public string DataType;
        public string ChangeType;
        public string Name;

        public SyncInfo(string dataType, string changeType, string name)
        {
            DataType = dataType;
            ChangeType = changeType;
            Name = name;
        }
    }
}
