/*
 * Records a search as applied to one context: the definition, its id, a description and the term.
 */
using PriraTor.Connectors.Sdk.UI.Shared.Common;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class SearchContext
    {
        #region Properties

        public BrowseObjectDefinition Context { get; set; }
        public string ContextId { get; set; }
        public string Description { get; set; }
        public string SearchTerm { get; set; }

        #endregion
    }
}
