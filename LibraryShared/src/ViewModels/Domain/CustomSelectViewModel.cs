using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Commands;
using Prism.Navigation;

namespace LibraryShared.ViewModels.Domain
{
    /// <summary>
    /// Plain selectable item; Description may hold any object, and the Select handler receives the
    /// whole item.
    /// </summary>
    public class CustomSelectViewModel
    {
        public delegate Task EventDelegate(CustomSelectViewModel sender);
        public event EventDelegate Select;
        public object Description { get; set; }

        public ICommand SelectItemCommand => new DelegateCommand(() => { Select?.Invoke(this); });
    }
}
