namespace Common.Base.Enum
{
    /// <summary>
    /// Names of the pages navigated to by name (through nameof).
    /// </summary>
    public enum ViewNames
    {
        CompletedOrderPage,
        EditedOrderPage,
        SelectProductPage,
        RequestPermissionPage,
        SelectAccountPopupPage
    }
}
