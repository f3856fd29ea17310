/*
 * Base for event hubs in which each PubSubEvent is created on first request and cached under the
 * calling member's name, all sharing one dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Threading;

namespace PriraTor.Connectors.Sdk.UI.Shared.Common.Presenters
{
  /// <summary>
  /// Simple PubSub implementation.
  /// </summary>
  public class PresenterEventsBase
  {
    private readonly Dispatcher _dispatcher;
    private readonly Dictionary<string, object> _pubSubs;

    public PresenterEventsBase(Dispatcher dispatcher)
    {
      _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
      _pubSubs = new Dictionary<string, object>();
    }

    /// <summary>
    /// With CallerMemberName, a property named Saved gets the event stored as "Saved"; asking for
    /// that name with another T returns null from the as cast.
    /// </summary>
    protected PubSubEvent<T> GetPubSub<T>([CallerMemberName] string name = null)
    {
      if (!_pubSubs.ContainsKey(name))
      {
        _pubSubs.Add(name, new PubSubEvent<T>(_dispatcher));
      }

      return _pubSubs[name] as PubSubEvent<T>;
    }
  }
}
