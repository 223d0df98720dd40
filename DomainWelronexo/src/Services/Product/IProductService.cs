namespace Domain.Welronexo.Services.Product
{
    /// <summary>
    /// Welronexo catalogue. The app does not query it yet; LibraryBase.Welronex uses it to find the assembly of
    /// the Welronexo services.
    /// </summary>
    public interface IProductService
    {
    }
}
