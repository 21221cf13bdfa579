namespace Telretor.Platform
{
    /// <summary>
    /// The products of the store.
    /// </summary>
    public static class Keys
    {
        // The remove-ads product (the id that Controller.OnPurchaseRestore handles).
        public const string GRID_UNLOCK = "noads";
    }

    /// <summary>
    /// In-app purchases through the store's billing service. Buy answers whether the product is
    /// paid; Restore hands every paid product to the controller's OnPurchaseRestore.
    /// </summary>
    public class IAP
    {
        public static bool Buy(string key)
        {
            return Billing.BillingClient.Purchase(key);
        }

        public static void Restore()
        {
            foreach (string key in Billing.BillingClient.Purchases())
            {
                Settings.GetController().OnPurchaseRestore(key);
            }
        }
    }
}
