/*
 * Base presenter holding the PresenterEvents bus, either shared from another presenter or created
 * new on the given window's dispatcher.
 */
using System.Windows;
using PriraTor.Connectors.Sdk.UI.Shared.Common.Presenters;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters
{
    public class Presenter : PresenterBase
    {
        public PresenterEvents PresenterEvents { get; private set; }

        public Presenter( PresenterEvents event_manager)
        {
            PresenterEvents = event_manager;
        }

        public Presenter( Window parent)
        {
            PresenterEvents = new PresenterEvents(parent.Dispatcher);
        }
    }
}
