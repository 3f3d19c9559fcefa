/*
 * Reads the EasyPayConfiguration section, by default under that name, and throws
 * ConfigurationErrorsException when the section is missing or of another type.
 */
using System.Configuration;

namespace Brameno.EasyPay.BillPayment.Configuration
{
    internal static class ConfigurationHelper
    {
        public static EasyPayConfiguration GetConfiguration(string ConfigurationSectionName = "EasyPayConfiguration")
        {
            var result = ConfigurationManager.GetSection(ConfigurationSectionName) as EasyPayConfiguration;
            if (result == null)
                throw new ConfigurationErrorsException("Brameno.EasyPay requires EasyPayConfiguration in application configuration");
            return result;
        }
    }
}
