/*
 * Asks for transport data by CodSol, CodDest and CodUsr, with a GetAllData flag.
 */
namespace Domain.Request.Schedule
{
    public class TransportInfoRequestModel
    {
        public string CodSol { get; set; }
        public string CodDest { get; set; }
        public string CodUsr { get; set; }
        public bool GetAllData { get; set; }
    }
}
