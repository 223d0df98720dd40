namespace Base.Infraestructure.DTO.Application
{
    /// <summary>
    /// The company registered under the NIT.
    /// </summary>
    public class VerifyNitResponseDTO
    {
        public string Nit { get; set; }
        public string Name { get; set; }
    }
}
