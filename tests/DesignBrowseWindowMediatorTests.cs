/*
 * Exercises DesignBrowseWindowMediator, built from a DesignBrowseTypes of permitted definitions,
 * through root listing, child listing per parent kind, search per scope, and the viewer and item
 * context menus. Each test builds its own mediator through the Mediator helper. The back/forward
 * menu test attaches a RecordingPresenter so that running a menu command can be traced to the
 * navigation method it reached.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.Designer.Mediators;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.Presenters;
using PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels;
using PriraTor.Connectors.Sdk.UI.Shared.Common;
using Xunit;

namespace PriraTor.Connectors.Sdk.UI.Tests
{
    public class DesignBrowseWindowMediatorTests
    {
        /// <summary>
        /// Appends one word per navigation call, so a test can check which presenter methods a menu
        /// command invoked and in what order.
        /// </summary>
        private class RecordingPresenter : IBrowseWindowPresenter
        {
            public List<string> Calls { get; } = new List<string>();
            public void NavigateRefresh() => Calls.Add("Refresh");
            public void NavigateForward() => Calls.Add("Forward");
            public void NavigateBack() => Calls.Add("Back");
        }

        private static DesignBrowseWindowMediator Mediator(params BrowseObjectDefinition[] permitted)
        {
            return new DesignBrowseWindowMediator(new DesignBrowseTypes(permitted));
        }

        [Fact]
        public async Task RootsAndRootFolderAreRootContainers()
        {
            var mediator = Mediator(DesignBrowseTypes.FOLDER);

            var roots = await mediator.GetRootsAsync();
            var rootFolder = await mediator.GotoRootFolderAsync(null);

            // The roots come back as CollectionRoot then FolderRoot, both marked as root
            // containers.
            Assert.Equal(new[] { "CollectionRoot", "FolderRoot" }, roots.Select(x => x.Id));
            Assert.All(roots, x => Assert.Equal(ContainerTypes.Root, x.ContainerType));
            // Going to the root folder yields exactly one item, of the folder root type and tagged
            // FOLDER_ROOT.
            var folderRoot = Assert.IsType<TestViewerItemFolderRoot>(Assert.Single(rootFolder));
            Assert.Equal(DesignBrowseTypes.FOLDER_ROOT, folderRoot.Tag);
        }

        [Fact]
        public async Task GetDataAnswersEachKindWithItsChildrenSelectableAsPermitted()
        {
            var mediator = Mediator(DesignBrowseTypes.FOLDER, DesignBrowseTypes.DOCUMENT);
            // Pairs each parent kind with its children's tag and selectability. With FOLDER and
            // DOCUMENT permitted, collection-root children are tagged COLLECTION and so are not
            // selectable.
            var cases = new (IViewerItem Parent, BrowseObjectDefinition ChildTag, bool CanSelect)[]
            {
                (new TestViewerItemCollectionRoot(), DesignBrowseTypes.COLLECTION, false),
                (new TestViewerItemFolderRoot(), DesignBrowseTypes.FOLDER, true),
                (new TestViewerItemCollection(1), DesignBrowseTypes.DOCUMENT, true),
                (new TestViewerItemFolder(2), DesignBrowseTypes.DOCUMENT, true),
            };

            foreach (var (parent, childTag, canSelect) in cases)
            {
                var children = await mediator.GetDataAsync(parent);

                // The child count is not fixed, only bounded between 1 and 9.
                Assert.InRange(children.Count, 1, 9);
                Assert.All(children, x => Assert.Equal(childTag, x.Tag));
                Assert.All(children, x => Assert.Equal(canSelect, x.CanSelect));
            }

            // A document has no children and answers with an empty list, not null.
            Assert.Empty(await mediator.GetDataAsync(new TestViewerItemDocument(3)));
        }

        [Fact]
        public async Task SearchAnswersEachKnownScope()
        {
            var mediator = Mediator(DesignBrowseTypes.FOLDER, DesignBrowseTypes.DOCUMENT);
            // A scope of DOCUMENT then FOLDER yields folders, so the order of the scope's
            // definitions does not pick the result type.
            var cases = new (DesignBrowseTypes Scope, BrowseObjectDefinition ResultTag)[]
            {
                (new DesignBrowseTypes(DesignBrowseTypes.DOCUMENT, DesignBrowseTypes.FOLDER), DesignBrowseTypes.FOLDER),
                (new DesignBrowseTypes(DesignBrowseTypes.FOLDER), DesignBrowseTypes.FOLDER),
                (new DesignBrowseTypes(DesignBrowseTypes.DOCUMENT), DesignBrowseTypes.DOCUMENT),
            };

            foreach (var (scope, resultTag) in cases)
            {
                var results = await mediator.SearchAsync(new ViewerItemSearch(new Search { Scope = scope }));

                Assert.NotEmpty(results);
                Assert.All(results, x => Assert.Equal(resultTag, x.Tag));
            }

            // A COLLECTION-only scope, and a parent that is not a search item, both give null
            // rather than an empty list.
            var unknownScope = new ViewerItemSearch(new Search { Scope = new DesignBrowseTypes(DesignBrowseTypes.COLLECTION) });
            Assert.Null(await mediator.SearchAsync(unknownScope));
            Assert.Null(await mediator.SearchAsync(new TestViewerItemFolderRoot()));
        }

        [Fact]
        public void ViewerContextMenuFollowsBackAndForwardPermissions()
        {
            var mediator = Mediator(DesignBrowseTypes.FOLDER);
            var presenter = new RecordingPresenter();
            mediator.AttachParent(presenter);
            var document = new TestViewerItemDocument(1);

            // Before any permission update, only Refresh is offered.
            Assert.Equal(new[] { "Refresh" }, mediator.GetViewerContextMenu(document).Select(x => x.Name));

            mediator.UpdateBackPermitted(true);
            mediator.UpdateForwardPermitted(true);
            var menu = mediator.GetViewerContextMenu(document);
            // Back and Forward appear once permitted, ahead of Refresh.
            Assert.Equal(new[] { "Back", "Forward", "Refresh" }, menu.Select(x => x.Name));

            foreach (var entry in menu)
            {
                // Each command calls the attached presenter, so the recorded calls follow the menu
                // order.
                entry.ItemCommand.Execute(null);
            }
            Assert.Equal(new[] { "Back", "Forward", "Refresh" }, presenter.Calls);

            mediator.UpdateBackPermitted(false);
            // Withdrawing back permission removes only Back, since forward permission is still
            // true.
            Assert.Equal(new[] { "Forward", "Refresh" }, mediator.GetViewerContextMenu(document).Select(x => x.Name));
        }

        [Fact]
        public void CreateNewFolderIsOfferedOnlyOnRootsAndFolders()
        {
            var mediator = Mediator(DesignBrowseTypes.FOLDER);

            // Create new folder is offered on the folder root and on folders, not on a document or
            // a search item.
            Assert.Contains("Create new folder", mediator.GetViewerContextMenu(new TestViewerItemFolderRoot()).Select(x => x.Name));
            Assert.Contains("Create new folder", mediator.GetViewerContextMenu(new TestViewerItemFolder(1)).Select(x => x.Name));
            Assert.DoesNotContain("Create new folder", mediator.GetViewerContextMenu(new TestViewerItemDocument(1)).Select(x => x.Name));
            Assert.DoesNotContain("Create new folder", mediator.GetViewerContextMenu(new ViewerItemSearch(new Search())).Select(x => x.Name));
        }

        [Fact]
        public void ItemContextMenuOffersDeleteAndRename()
        {
            var menu = Mediator(DesignBrowseTypes.FOLDER).GetViewerItemContextMenu(new TestViewerItemDocument(1));
            // The item menu holds exactly Delete, then Rename.
            Assert.Equal(new[] { "Delete", "Rename" }, menu.Select(x => x.Name));
        }
    }
}
