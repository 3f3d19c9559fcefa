/*
 * Converts a correctAmount into a new amount with the same currency and value.
 */
using Brameno.EasyPay.Models;

namespace Brameno.EasyPay.Utilities
{
    internal static class EasyPayClassExtensions
    {
        internal static amount ConvertToAmount(this correctAmount correctAmount)
        {
            // The initializer runs after the constructor, so the copied currency replaces amount's
            // default, even if null.
            return new amount { currency = correctAmount.currency, Value = correctAmount.Value };
        }
    }
}
