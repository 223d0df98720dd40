namespace Base.Infraestructure.DTO.Application
{
    public class VerifyNitRequestDTO
    {
        public string Nit { get; set; }
    }
}
