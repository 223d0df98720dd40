using System.Threading.Tasks;

namespace Domain.Services
{
    public delegate Task<bool> ShowMessageHandler(string message, bool waitingResponse = false);
}
