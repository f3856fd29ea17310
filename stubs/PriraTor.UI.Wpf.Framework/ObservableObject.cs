// Stand-in for the maker's framework PriraTor.UI.Wpf.Framework, which no registry serves.
using System.ComponentModel;

namespace PriraTor.UI.Wpf.Framework
{
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string property_name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property_name));
        }
    }
}
