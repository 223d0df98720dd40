namespace Domain.Welronexo.Services.Product
{
    /// <summary>
    /// Catálogo welronexo. La app aún no lo consulta; 007 lo usa para ubicar el ensamblado de
    /// los servicios welronexo.
    /// </summary>
    public interface IProductService
    {
    }
}
