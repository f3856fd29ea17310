/*
 * Checks that BrowseObjectDefinitions behaves as a set of the BrowseObjectDefinition values from
 * DesignBrowseTypes, through each set operation and through GetCollectiveDescription.
 */
using System.Linq;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.Designer.Mediators;
using PriraTor.Connectors.Sdk.UI.Shared.Common;
using Xunit;

namespace PriraTor.Connectors.Sdk.UI.Tests
{
    public class BrowseObjectDefinitionsTests
    {
        private static readonly BrowseObjectDefinition Collection = DesignBrowseTypes.COLLECTION;
        private static readonly BrowseObjectDefinition Folder = DesignBrowseTypes.FOLDER;
        private static readonly BrowseObjectDefinition Document = DesignBrowseTypes.DOCUMENT;

        /// <summary>
        /// Compares three ways: as a set, by count, and by Id-ordered enumeration. A mismatch
        /// between membership and what Count or enumeration report is caught.
        /// </summary>
        private static void AssertHolds(BrowseObjectDefinitions set, params BrowseObjectDefinition[] expected)
        {
            Assert.True(set.SetEquals(expected));
            Assert.Equal(expected.Length, set.Count);
            Assert.Equal(expected.OrderBy(x => x.Id), set.OrderBy(x => x.Id));
        }

        [Fact]
        public void SetOperationsKeepTheDefinitionsInStepWithTheIds()
        {
            var union = new BrowseObjectDefinitions(Folder);
            // Folder is already present, so the union adds only Document and the count becomes 2,
            // not 3.
            union.UnionWith(new[] { Document, Folder });
            AssertHolds(union, Folder, Document);

            var except = new BrowseObjectDefinitions(Collection, Folder, Document);
            except.ExceptWith(new[] { Folder });
            AssertHolds(except, Collection, Document);

            var intersect = new BrowseObjectDefinitions(Collection, Folder);
            intersect.IntersectWith(new[] { Folder, Document });
            AssertHolds(intersect, Folder);

            var symmetric = new BrowseObjectDefinitions(Collection, Folder);
            // Folder is on both sides and drops out. Collection and Document, each on one side
            // only, remain.
            symmetric.SymmetricExceptWith(new[] { Folder, Document });
            AssertHolds(symmetric, Collection, Document);

            var removed = new BrowseObjectDefinitions(Collection, Folder);
            Assert.True(removed.Remove(Collection));
            // Add returns false for a member already present and leaves the set as it was.
            Assert.False(removed.Add(Folder));
            AssertHolds(removed, Folder);

            var copy = new BrowseObjectDefinition[3];
            // Copying starts at index 1, so slot 0 stays null and the two remaining members fill
            // slots 1 and 2, Collection first.
            except.CopyTo(copy, 1);
            Assert.Equal(new[] { null, Collection, Document }, copy);
        }

        [Fact]
        public void CollectiveDescriptionJoinsTheLastWithOr()
        {
            // One member gives its name alone and two are joined by "or". With three, the earlier
            // ones are comma-separated.
            Assert.Equal("Folder", new BrowseObjectDefinitions(Folder).GetCollectiveDescription());
            Assert.Equal("Folder or Document", new BrowseObjectDefinitions(Folder, Document).GetCollectiveDescription());
            Assert.Equal("Collection, Folder or Document",
                new BrowseObjectDefinitions(Collection, Folder, Document).GetCollectiveDescription());
        }
    }
}
