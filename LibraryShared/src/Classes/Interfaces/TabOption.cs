/*
 * Holds one tab's name, selection flag and content view; the attribute makes setters raise change
 * notifications for binding.
 */
using Xamarin.Forms;

namespace LibraryShared.Classes.Interfaces
{
    [PropertyChanged.AddINotifyPropertyChangedInterface]
    public class TabOption
    {
        public bool IsSelected { get; set; }
        public string Name { get; set; }
        public ContentView ViewToShow { get; set; }
    }
}
