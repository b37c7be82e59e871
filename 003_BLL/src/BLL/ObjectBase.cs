namespace BLL
{
    /// <summary>
    /// What every persistent object of the model is (SyncronizableItem implements it).
    /// </summary>
    public interface ObjectBase
    {
    }
}
