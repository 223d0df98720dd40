namespace Common.Base.Enum.Alerts
{
    /// <summary>
    /// Screen an alert is shown on; the int value is sent as the alert's section id.
    /// </summary>
    public enum AlertSectionEnum
    {
        Home = 1,
        Landing = 2,
        Consults = 3,
        OrderSection = 4,
        OrdersConsult = 5,
        PaymentQuery = 6,
        Query = 7
    }
}
