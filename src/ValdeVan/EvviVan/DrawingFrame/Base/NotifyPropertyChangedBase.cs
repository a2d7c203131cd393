using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ValdeVan.EvviVan.DrawingFrame.Base
{
    /// <summary>
    /// Implements the INotifyPropertyChanged interface - This is required for any model-type classes
    /// that will display data in a listview/combobox
    /// </summary>
    public abstract class NotifyPropertyChangedBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Handlers are copied to a local before the null check, so an unsubscribe between the
        /// check and the call cannot leave a null delegate.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values raise no event and return false. For Color this equality includes the
            // name, so a same-ARGB color with a different name still raises one.
            if (EqualityComparer<T>.Default.Equals(field, value)) 
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
