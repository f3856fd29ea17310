/*
 * Maps sort and display modes to the labels shown for them. ViewerOptionSort and
 * ViewerOptionDisplay use these to fill Name.
 */
namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    internal static class NavigationExtensions
    {
        public static string GetNiceName(this SortTypes mode)
        {
            switch (mode)
            {
                case SortTypes.None:
                    return "No Sorting";

                case SortTypes.ByType:
                    return "Sort by Type";

                case SortTypes.ByName:
                    return "Sort by Name";

                case SortTypes.ById:
                    return "Sort by Id";

                // Any value without a case, such as one cast from an integer, gets an empty label;
                // the display mapping below falls back the same way.
                default:
                    return "";
            }
        }


        public static string GetNiceName(this DisplayTypes mode)
        {
            switch (mode)
            {
                case DisplayTypes.Tiles:
                    return "Tiles";

                case DisplayTypes.List:
                    return "List";

                default:
                    return "";
            }
        }
    }
}
