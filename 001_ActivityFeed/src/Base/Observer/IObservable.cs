namespace ActivityFeed.Base.Observer
{
    /// <summary>
    /// Subject side of the observer contract; it keeps observers and pushes changes to them.
    /// </summary>
    public interface IObservable
    {
        /// <summary>
		/// Add a observer for this observable
		/// </summary>
		void AddObserver(IObserver Observer);
		
		/// <summary>
		/// Remove the observer from the observable’s collection
		/// </summary>
		void RemoveObserver(IObserver Observer);

		/// <summary>
		/// Notify the observer for changes 
		/// </summary>
		/// <param name="EventArgs">event arguments</param>
		bool Notify(ObserverEventArgs EventArgs);
    }
}
