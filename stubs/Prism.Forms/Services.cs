// Stand-in for Prism.Forms 7.2: the page dialog service. The app only takes it as a constructor argument and calls
// none of its members.
namespace Prism.Services
{
    public interface IPageDialogService
    {
    }

    sealed class PageDialogService : IPageDialogService
    {
    }
}
