/*
 * Declares a delegate type with the same signature as IObservable.Notify.
 */
namespace ActivityFeed.Base.Observer
{
    /// <summary>
    /// No access modifier, so the type is internal to this assembly.
    /// </summary>
    delegate bool NotifyDelegate(ObserverEventArgs args);
}
