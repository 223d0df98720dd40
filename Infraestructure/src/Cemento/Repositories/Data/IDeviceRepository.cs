using Infraestructure.Cemento.Entities;

namespace Infraestructure.Cemento.Repositories.Data
{
    public interface IDeviceRepository
    {
        DeviceEntity GetCurrentDevice();
    }
}
