/*
 * Describes one search: its term, description, scope and a per-definition map of search contexts.
 */
using System.Collections.Generic;
using PriraTor.Connectors.Sdk.UI.Shared.Common;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public class Search
    {
        #region Properties
      
        // General
        public Dictionary<BrowseObjectDefinition, SearchContext> SearchContexts { get;  }

        public string Description { get; set; }

        public BrowseObjectDefinitions Scope { get; set; }

        public string SearchTerm { get; set; }

        #endregion

        #region Constructor(s)

        public Search()
        {
            SearchContexts = new Dictionary<BrowseObjectDefinition, SearchContext>();
        }

        /// <summary>
        /// Copies the map into a new Dictionary, so adding or removing keys on the copy leaves the
        /// original alone. The SearchContext objects are shared, so edits to them show in both. A
        /// null argument throws.
        /// </summary>
        public Search(Search old_search)
        {
            SearchContexts = new Dictionary<BrowseObjectDefinition, SearchContext>(old_search.SearchContexts);
            Scope = old_search.Scope;
            Description = old_search.Description;
            SearchTerm = old_search.SearchTerm;
        }

        #endregion
    }
}
