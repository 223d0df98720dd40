namespace Common.Base.Enum.Alerts
{
    /// <summary>
    /// How an alert is shown; the int value is the alert's template modal type id.
    /// </summary>
    public enum ModalTypeEnum
    {
        Text = 1,
        Image = 2,
        AutoClosingImage = 3,
        ImageAlertOnCloseByUser = 4
    }
}
