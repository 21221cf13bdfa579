// Stand-in for the phone store's billing service (Google Play Billing; not available here).
// Nothing is paid here: a purchase fails unless a test has marked the product as paid.
using System.Collections.Generic;

namespace Billing
{
    public static class BillingClient
    {
        static readonly HashSet<string> paid = new HashSet<string>();

        // Only a test calls this.
        public static void SetPaid(string productId, bool value)
        {
            if (value) paid.Add(productId); else paid.Remove(productId);
        }

        public static bool Purchase(string productId) => paid.Contains(productId);

        public static IEnumerable<string> Purchases() => paid;
    }
}
