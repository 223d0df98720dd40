/*
 * Base for a page that lists the advances of one selected account. On Initialize the subclass
 * first reads the selection out of the navigation parameters through GetAccountSelected. Then,
 * with a loading indicator shown, the base fills AdvanceList through GetAdvancesList. Without a
 * selection a controlled exception is raised, so the user is told to pick a project first and no
 * list is loaded.
 */
using Common.Base.Exceptions;
using LibraryShared.Classes.Helpers;
using LibraryShared.ViewModels.Domain.WalletStatus;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LibraryShared.ViewModels.Pages.MyQueries.WalletStatus
{
    public abstract class WalletAdvancePageViewModelBase : ViewModelBase
    {
        #region Public Properties
        private object _addressSelected;
        public object AccountSelected
        {
            get => _addressSelected;
            set
            {
                if (Equals(_addressSelected, value))
                    return;

                _addressSelected = value;
                OnPropertyChanged();
            }
        }
        private List<WalletAdvanceViewModel> _advanceList;
        public List<WalletAdvanceViewModel> AdvanceList
        {
            get => _advanceList;
            set
            {
                if (Equals(AdvanceList, value))
                    return;

                _advanceList = value;
                OnPropertyChanged();
                // IsListEmpty is computed, so its change is raised here each time the list is
                // replaced.
                OnPropertyChanged(nameof(IsListEmpty));
            }
        }
        /// <summary>
        /// A null list gives false (null == 0 is false), so the empty state appears only once a
        /// load returns zero items and stays hidden before loading or after a failure.
        /// </summary>
        public bool IsListEmpty => AdvanceList?.Count == 0;
        #endregion

        #region Constructor
        public WalletAdvancePageViewModelBase(INavigationService navigationService) : base(navigationService)
        {
        }

        public async override void Initialize(INavigationParameters parameters)
        {
            base.Initialize(parameters);

            // This must run before the null check below, since it is what sets AccountSelected.
            GetAccountSelected(parameters);

            try
            {
                using (LoadingComponent.Show())
                {
                    if (AccountSelected == null)
                        throw new WsControlledErrorException("Debes seleccionar un proyecto antes");

                    AdvanceList = await GetAdvancesList();
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.Handle(ex, this);
            }
        }
        #endregion

        #region Protected 
        protected abstract Task<List<WalletAdvanceViewModel>> GetAdvancesList();
        protected abstract void GetAccountSelected(INavigationParameters parameters);
        #endregion
    }
}
