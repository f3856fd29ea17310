/*
 * The contract for one entry in the browse window: its id, display name, icon, property map, type
 * tag, container kind, and whether the user may select it.
 */
using System.Collections.Generic;
using System.Windows.Media;
using PriraTor.Connectors.Sdk.UI.Shared.Common;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public interface IViewerItem
    {
        string Id { get; set; }
        string Name { get; set; }
        ImageSource Icon { get; set; }
        Dictionary<string, object> Properties { get; set; }
        BrowseObjectDefinition Tag { get; set; }
        ContainerTypes ContainerType { get; set; }
        bool CanSelect { get; set; }
    }
}
