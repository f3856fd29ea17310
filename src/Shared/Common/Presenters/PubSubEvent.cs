/*
 * Keeps the subscriber callbacks for one event and, on publish, queues a call to each on the given
 * dispatcher at Normal priority. Plain Action<T> callbacks and Task-returning Func<T, Task>
 * callbacks are both accepted and queued the same way.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace PriraTor.Connectors.Sdk.UI.Shared.Common.Presenters
{
  /// <summary>
  /// Simple PubSub implementation.
  /// </summary>
  public class PubSubEvent<T>
  {
    private readonly Dispatcher _dispatcher;
    /// <summary>
    /// A HashSet, so subscribing an equal delegate twice stores it once, and Unsubscribe needs an
    /// equal delegate to remove it.
    /// </summary>
    private readonly HashSet<Delegate> _subscribers;

    public PubSubEvent(Dispatcher dispatcher)
    {
      _dispatcher = dispatcher;
      _subscribers = new HashSet<Delegate>();
    }

    /// <summary>
    /// Returns once every call is queued, before any runs; a Func's Task is discarded, so the
    /// publisher cannot await handlers.
    /// </summary>
    public void PublishAsync(T args = default)
    {
      foreach (var subscriber in _subscribers)
      {
        switch (subscriber)
        {
          case Action<T> action:
            _dispatcher.InvokeAsync(() => action(args), DispatcherPriority.Normal);
            break;
          case Func<T, Task> func:
            _dispatcher.InvokeAsync(() => func(args), DispatcherPriority.Normal);
            break;
          default:
            throw new Exception($"Unexpected delegate type {subscriber.GetType().FullName}");
        }
      }
    }

    public void Subscribe(Action<T> callback)
    {
      _subscribers.Add(callback);
    }

    public void Subscribe(Func<T, Task> callback)
    {
      _subscribers.Add(callback);
    }

    public void Unsubscribe(Action<T> callback)
    {
      _subscribers.Remove(callback);
    }

    public void Unsubscribe(Func<T, Task> callback)
    {
      _subscribers.Remove(callback);
    }
  }
}
