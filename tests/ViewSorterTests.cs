/*
 * Checks the order ViewSorter gives for each SortTypes value and the names of the sort and display
 * options.
 */
using System;
using System.Linq;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.Connectors.Sdk.UI.Shared.Common;
using Xunit;

namespace PriraTor.Connectors.Sdk.UI.Tests
{
    public class ViewSorterTests
    {
        /// <summary>
        /// Builds a ViewerItem with null passed to its constructor, setting only container type, Id
        /// and Name.
        /// </summary>
        private static ViewerItem Item(ContainerTypes type, string id, string name)
        {
            return new ViewerItem(null) { ContainerType = type, Id = id, Name = name };
        }

        /// <summary>
        /// None keeps the input order. ByName ignores case, placing b-Folder before Document where
        /// ordinal order would put uppercase D first. ById and ByType put the None item first, then
        /// order the folders by Id or by name.
        /// </summary>
        [Theory]
        [InlineData(SortTypes.None, "b-folder a-folder document")]
        [InlineData(SortTypes.ByName, "a-folder b-folder document")]
        [InlineData(SortTypes.ById, "document b-folder a-folder")]
        [InlineData(SortTypes.ByType, "document a-folder b-folder")]
        public void SortsByItsSortType(SortTypes sort_type, string expected)
        {
            // Ids run against the names, so ById and ByType differ within one container type.
            var items = new object[]
            {
                Item(ContainerTypes.Folder, "1", "b-Folder"),
                Item(ContainerTypes.Folder, "2", "A-folder"),
                Item(ContainerTypes.None, "3", "Document"),
            };

            Array.Sort(items, new ViewSorter(sort_type));

            // Names are lowercased so the expected string does not depend on their case.
            Assert.Equal(expected, string.Join(" ", items.Cast<IViewerItem>().Select(x => x.Name.ToLowerInvariant())));
        }

        [Fact]
        public void OptionsAreNamedForTheirType()
        {
            // Enum.GetValues lists values sorted by their underlying number, which fixes the
            // expected order of names.
            Assert.Equal(new[] { "No Sorting", "Sort by Type", "Sort by Name", "Sort by Id" },
                Enum.GetValues<SortTypes>().Select(x => new ViewerOptionSort(x).Name));
            Assert.Equal(new[] { "Tiles", "List" },
                Enum.GetValues<DisplayTypes>().Select(x => new ViewerOptionDisplay(x).Name));
        }
    }
}
