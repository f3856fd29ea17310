/*
 * Wraps a Search as a viewer item tagged as search results with Id "Search", set during base
 * construction. Name is left unset.
 */
using PriraTor.Connectors.Sdk.UI.Shared.Common;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class ViewerItemSearch : ViewerItemViewModel<Search>
    {
        public ViewerItemSearch(Search search) : base(search)
        {
        }

        public override void Initialise()
        {
            ContainerType = ContainerTypes.SearchResults;
            Id = "Search";
        }
    }
}
