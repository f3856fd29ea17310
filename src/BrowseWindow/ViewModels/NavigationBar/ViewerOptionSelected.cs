/*
 * Adds a notifying Active flag to an option and fixes its value at construction. The sort and
 * display variants derive their Name from GetNiceName.
 */
namespace PriraTor.Connectors.Sdk.UI.BrowseWindow.ViewModels
{
    public abstract class ViewerOptionSelected<TObject> : ViewerOptionBase<TObject>
    {
        #region Properties
      
        private bool _active;

        public bool Active
        {
            get => _active;

            set
            {
                if (value != _active)
                {
                    _active = value;
                    NotifyPropertyChanged(nameof(Active));
                }
            }
        }

        #endregion

        public ViewerOptionSelected(TObject option_type)
        {
            Type = option_type;
        }
    }


    public class ViewerOptionSort : ViewerOptionSelected<SortTypes>
    {
        /// <summary>
        /// For example, new ViewerOptionSort(SortTypes.ById) gets Type ById and Name "Sort by Id".
        /// </summary>
        public ViewerOptionSort(SortTypes sort_type) : base(sort_type)
        {
            Name = sort_type.GetNiceName();
        }
    }


    public class ViewerOptionDisplay : ViewerOptionSelected<DisplayTypes>
    {
        /// <summary>
        /// A display value without a mapping yields an empty Name.
        /// </summary>
        public ViewerOptionDisplay(DisplayTypes display_type) : base(display_type)
        {
            Name = display_type.GetNiceName();
        }
    }
}
