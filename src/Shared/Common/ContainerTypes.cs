/*
 * The kinds of container an item can be: none, root, folder or search results.
 */
namespace PriraTor.Connectors.Sdk.UI.Shared.Common
{
    public enum ContainerTypes
    {
        None,
        Root,
        Folder,
        SearchResults
    }
}
