using System.Threading.Tasks;
using Domain.Base.Models.Order;

namespace Infraestructure.Base.Repositories.WS
{
    public interface IScoreExperienceRepository
    {
        Task<string> SetPollCcxperience(ScoreRequestModel request, string baseUrl, string endpoint, string token);
    }
}
