namespace Base.Infraestructure.DTO.Application
{
    /// <summary>
    /// An application by its identifier, as listed in the AppId header of every request.
    /// </summary>
    public class ApplicationRequestDTO
    {
        public string ApplicationIdentifier { get; set; }
    }
}
