/*
 * Labels a breadcrumb for a search. The base constructor first copies the item's Name, then the
 * label is rebuilt from the Search's Description and SearchTerm, e.g. "Docs" and "abc" give
 * "Search Results - Docs (abc)". SetName rebuilds the same format from values passed in.
 */
namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    internal class BreadCrumbsButtonSearchResults : BreadCrumbsButton
    {
        public BreadCrumbsButtonSearchResults(ViewerItemSearch search_item) : base(search_item)
        {
            string nice_name = search_item.BaseObject.Description;
            string search_term = search_item.BaseObject.SearchTerm;
            Name = $"Search Results - {nice_name} ({search_term})";
        }

        public void SetName(string nice_name, string search_term)
        {
            Name = $"Search Results - {nice_name} ({search_term})";
        }
    }
}
