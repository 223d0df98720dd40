/*
 * Loading indicator contract; Init takes an optional page, and Show returns an IDisposable handle.
 */
using Xamarin.Forms;
using System;

namespace LibraryShared.Classes.Components.Loading
{
    public interface ILoadingComponent : IDisposable
    {
        void Hide();
        void Init(ContentPage loadingIndicatorPage = null);
        IDisposable Show();
    }
}
