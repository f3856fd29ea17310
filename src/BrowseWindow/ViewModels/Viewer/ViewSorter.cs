/*
 * Orders viewer items for a sorted collection view by one SortTypes value fixed at construction.
 */
using System;
using System.Collections;
using PriraTor.Connectors.Sdk.UI.Shared.Common;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    internal class ViewSorter : IComparer
    {
        private readonly SortTypes _sortType;

        public ViewSorter(SortTypes sort_type)
        {
            _sortType = sort_type;
        }

        public int Compare(object x, object y)
        {
            // Non-null arguments that are not IViewerItem throw InvalidCastException; nulls pass
            // through as null.
            return Compare((IViewerItem)x, (IViewerItem)y);
        }

        public int Compare(IViewerItem x, IViewerItem y)
        {
            switch (_sortType)
            {
                case SortTypes.None:
                    return 0;
                case SortTypes.ByName:
                    // The items are not null-checked here, so a null item throws. Null Names sort
                    // before non-null ones.
                    return string.Compare(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase);

                case SortTypes.ById:
                {
                    // A missing item or ContainerType makes the pair equal instead of throwing.
                    if (x?.ContainerType == null || y?.ContainerType == null)
                        return 0;

                    var n = x.ContainerType.CompareTo(y.ContainerType);
                    if (n == 0)
                        return string.Compare(x.Id, y.Id, StringComparison.InvariantCultureIgnoreCase);
                    return n;
                }
                case SortTypes.ByType:
                {
                    if (x?.ContainerType == null || y?.ContainerType == null)
                        return 0;

                    // Groups by ContainerType first, then by Name ignoring case. For example, two
                    // items of one type named "beta" and "Alpha" order as "Alpha", "beta".
                    var n = x.ContainerType.CompareTo(y.ContainerType);
                    if (n == 0)
                        return string.Compare(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase);
                    return n;
                }

                default:
                    return 0;
            }
        }
    }
}
