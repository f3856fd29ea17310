/*
 * Gives a typed object the IViewerItem shape used across the browse window. It holds the wrapped
 * object plus overridable id, name, icon, property bag, tag, container type and selectability,
 * none of which notify on change.
 */
using PriraTor.Connectors.Sdk.UI.Shared.Common;
using PriraTor.UI.Wpf.Framework;
using System.Collections.Generic;
using System.Windows.Media;

namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    // Wrapper for iViewerItem
    public abstract class ViewerItemViewModel<TObject> : ObservableObject, IViewerItem
    {
        #region Properties

        public TObject BaseObject { get; set; }

        public virtual string Id { get; set; }

        public virtual string Name { get; set; }

        public virtual ImageSource Icon { get; set; }

        public virtual Dictionary<string, object> Properties { get; set; }

        public virtual BrowseObjectDefinition Tag { get; set; }

        public virtual ContainerTypes ContainerType { get; set; }

        public virtual bool CanSelect { get; set; }

        #endregion

        #region Constructor(s)

        public ViewerItemViewModel(TObject base_object)
        {
            BaseObject = base_object;
            // Initialise is virtual and called here, so an override runs before the derived
            // constructor body. It must not rely on anything that body sets.
            Initialise();
        }

        #endregion


        #region virtual methods

        public virtual void Initialise()
        {

        }

        #endregion

    }
}
