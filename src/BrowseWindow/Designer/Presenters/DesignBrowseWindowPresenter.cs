/*
 * Gives the browse window presenter a parameterless constructor by supplying a design mediator
 * over the default design types and the current application's dispatcher.
 */
using System.Windows;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.Designer.Mediators;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Designer.Presenters
{
    public class DesignBrowseWindowPresenter : BrowseWindowPresenter
    {
        public DesignBrowseWindowPresenter()
            : base(new DesignBrowseWindowMediator(new DesignBrowseTypes()), Application.Current.Dispatcher)
        {
        }
    }
}
