namespace Domain.Welronexo.Models
{
    /// <summary>
    /// Proyecto (obra) welronexo: ClientCode es el cliente y ChildCode la obra.
    /// </summary>
    public class AccountModel
    {
        public string ClientCode { get; set; }
        public string ChildCode { get; set; }
        public string WorkName { get; set; }
        public string Nit { get; set; }

        /// <summary>
        /// Nombre mostrado en los selectores de proyecto, que también buscan sobre este texto.
        /// </summary>
        public override string ToString()
        {
            return WorkName;
        }
    }
}
