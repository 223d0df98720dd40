/*
 * Holds the shared state of scheduling pages: the order being scheduled, a title built from its
 * order number, and an optional selected account. Initialize must receive the navigation
 * parameters and order data, and it sets the order before the title because the title reads
 * MainOrderData.Header. Each setter raises change notification only when the value actually
 * differs.
 */
using Domain.Cemento.Models;
using LibraryShared.ViewModels;
using LibraryShared.Views;
using Prism.Navigation;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LibraryShared.Cement.ViewModels.Pages.Scheduling
{
    public abstract class ScheduleViewModelBase : ViewModelBase
    {
        OrderInfoViewModel? _mainOrderData;
        public OrderInfoViewModel MainOrderData
        {
            get { return _mainOrderData; }
            set
            {
                if (Equals(_mainOrderData, value))
                    return;

                _mainOrderData = value;
                OnPropertyChanged();
            }
        }

        string _scheduleTitle;
        public string ScheduleTitle
        {
            get => _scheduleTitle;
            set
            {
                // Ordinal comparison is case-sensitive, so a title differing only in letter case
                // still counts as a change.
                if (string.Equals(_scheduleTitle, value, StringComparison.Ordinal))
                    return;

                _scheduleTitle = value;
                OnPropertyChanged();
            }
        }
        AccountModel? _selectedAccount;
        public AccountModel SelectedAccount
        {
            get => _selectedAccount;
            set
            {
                if (Equals(_selectedAccount, value))
                    return;
                _selectedAccount = value;
                OnPropertyChanged();
            }
        }

        public ScheduleViewModelBase(INavigationService navigationService) : base(navigationService)
        {

        }
        public void Initialize(INavigationParameters parameters,
            OrderInfoViewModel mainOrderData)
        {
            base.Initialize(parameters);
            MainOrderData = mainOrderData;
            // An order number of 1042 gives "Agendamiento #1042"; a null mainOrderData or Header
            // throws here.
            ScheduleTitle = $"Agendamiento #{MainOrderData.Header.OrderNumber}";
            // The parameter key is the literal "SelectedAccount"; when absent, SelectedAccount
            // keeps its previous value.
            if (parameters.ContainsKey(nameof(SelectedAccount)))
            {
                SelectedAccount = parameters.GetValue<AccountModel>(nameof(SelectedAccount));
            }
        }
    }
}
