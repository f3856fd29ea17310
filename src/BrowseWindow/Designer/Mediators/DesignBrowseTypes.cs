/*
 * Supplies the set of browse object definitions used at design time. When constructed with no
 * arguments, it fills itself with five static definitions: collection root, folder root,
 * collection, folder and document.
 */
using System.Linq;
using PriraTor.Connectors.Sdk.UI.Shared.Common;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.Designer.Mediators
{
    public class DesignBrowseTypes : BrowseObjectDefinitions
    {
        public static readonly BrowseObjectDefinition COLLECTION_ROOT = new BrowseObjectDefinition("CollectionRoot");
        public static readonly BrowseObjectDefinition FOLDER_ROOT = new BrowseObjectDefinition("FolderRoot");
        public static readonly BrowseObjectDefinition COLLECTION = new BrowseObjectDefinition("Collection");
        public static readonly BrowseObjectDefinition FOLDER = new BrowseObjectDefinition("Folder");
        public static readonly BrowseObjectDefinition DOCUMENT = new BrowseObjectDefinition("Document");

        public DesignBrowseTypes(params BrowseObjectDefinition[] args)
            : base(args)
        {
            // This check runs after the base constructor has received the same arguments, so
            // passing any definition replaces the whole default set rather than adding to it.
            if (!args.Any())
            {
                Add(COLLECTION_ROOT);
                Add(FOLDER_ROOT);
                Add(COLLECTION);
                Add(FOLDER);
                Add(DOCUMENT);
            }
        }
    }
}
