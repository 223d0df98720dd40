using System;

namespace Domain.Base.Models.PortalLogin
{
    /// <summary>
    /// Last time a kind of data (UpdateDatesEnum value) was refreshed from the services.
    /// </summary>
    public class UpdateDateModel
    {
        public int Id { get; set; }

        public int UpdateDate { get; set; }

        public DateTime Date { get; set; }
    }
}
