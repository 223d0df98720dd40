using System;
using System.Windows.Input;
using LibraryShared.Cement.Classes.Enums.ConsultOrder;
using Prism.Commands;
using Prism.Mvvm;

namespace VeldaNix.Cement.ViewModels.DomainVM
{
    /// <summary>
    /// One row of an order list: number, creation date and global state. A tap hands the row to
    /// GoDetailOrder, which the list page sets.
    /// </summary>
    public class BasicInfoConsultViewModel : BindableBase
    {
        public string OrderNumber { get; set; }

        public string DateCreation { get; set; }

        public GlobalState Status { get; set; }

        public Action<BasicInfoConsultViewModel> GoDetailOrder;

        public ICommand GoToDetailCommand => new DelegateCommand(() => GoDetailOrder?.Invoke(this));
    }
}
