namespace Infraestructure.DTO.Request.Favorite
{
    /// <summary>
    /// Clase que almacerá la informacion que se enviara
    /// en el servicio que se encargará de consultar los pedidos favoritos
    /// </summary>
    public class FindFavoriteRequestDTO
    {
        #region Public Properties
        /// <summary>
        /// Nit del Usuario que relaiza la consulta de los favoritos
        /// </summary>
        public string Nit { get; set; }
        /// <summary>
        /// Codigo del cliente que realiza la consulta de los favoritos
        /// </summary>
        public string ClientCode { get; set; }
        #endregion Public Properties
    }
}
