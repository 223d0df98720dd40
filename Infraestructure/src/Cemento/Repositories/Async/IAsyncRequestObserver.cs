namespace Infraestructure.Cemento.Repositories.Async
{
    public interface IAsyncRequestObserver
    {
        void OnRequestInit();
        void OnRequestEnd();
    }
}
