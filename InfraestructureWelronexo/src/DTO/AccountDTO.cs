namespace Infraestructure.Welronexo.DTO
{
    /// <summary>
    /// Proyecto (obra) welronexo de un cliente: ClientCode es el cliente y ChildCode la obra.
    /// </summary>
    public class AccountDTO
    {
        public string ClientCode { get; set; }
        public string ChildCode { get; set; }
        public string WorkName { get; set; }
        public string Nit { get; set; }
    }
}
