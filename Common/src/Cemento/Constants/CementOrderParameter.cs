namespace Common.Cemento.Constants
{
    /// <summary>
    /// Navigation parameter keys of the cement order popups.
    /// </summary>
    public enum CementOrderParameter
    {
        FromPurchaseOrder
    }
}
