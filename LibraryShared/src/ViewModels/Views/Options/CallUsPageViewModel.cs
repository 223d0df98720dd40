/*
 * Two buttons that open the device phone dialer with a fixed number each, one local and one
 * national. Any exception from PhoneDialer.Open, such as on a device that cannot place calls, goes
 * to ExceptionHelper instead of leaving the command.
 */
using LibraryShared.Classes.Helpers;
using Prism.Commands;
using System;
using Xamarin.Essentials;

namespace LibraryShared.ViewModels.Views.Options
{
    public class CallUsPageViewModel : ViewModelBase
    {
        public DelegateCommand CallLocalCommand { get; }

        public DelegateCommand CallNationalCommand { get; }

        /// <summary>
        /// Parameterless constructor: no navigation service reaches the base class, and the page
        /// only opens the dialer.
        /// </summary>
        public CallUsPageViewModel()
        {
            CallLocalCommand = new DelegateCommand(CallLocalCommandExecute);
            CallNationalCommand = new DelegateCommand(CallNationalCommandExecute);
        }

        public void CallLocalCommandExecute()
        {
            try { PhoneDialer.Open("300 000 00 00"); }
            catch (Exception ex) { ExceptionHelper.Handle(ex, this); }
        }

        public void CallNationalCommandExecute()
        {
            try { PhoneDialer.Open("01 8000 0 00000"); }
            catch (Exception ex) { ExceptionHelper.Handle(ex, this); }
        }
    }
}
