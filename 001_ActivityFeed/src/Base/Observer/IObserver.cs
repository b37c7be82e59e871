namespace ActivityFeed.Base.Observer
{
    /// <summary>
    /// Implemented by objects that want change notifications; Sender is the observable that raised
    /// them.
    /// </summary>
    public interface IObserver
    {
        /// <summary>
		/// Notification from an observable
		/// </summary>
		/// <param name="Sender">observable</param>
		/// <param name="EventArgs">event arguments</param>
		bool Update(object Sender, ObserverEventArgs EventArgs);
    }
}
