namespace Domain.Base.Response.Alerts
{
    /// <summary>
    /// A general alert (modal) configured for an app section.
    /// </summary>
    public class GeneralAlertsResponseModel
    {
        public bool AlertState { get; set; }

        public string ModalText { get; set; }

        public string ModalImageURL { get; set; }

        public int ModalTypeID { get; set; }
    }
}
