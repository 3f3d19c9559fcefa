/*
 * Exposes the EasyPay connection and payment settings as a .NET configuration section, with each
 * property reading and writing its value through the base ConfigurationSection's keyed indexer.
 * SocketTimeout is the only optional setting and the only one typed as a number. The other six are
 * required strings, so the configuration system rejects a section that leaves any of them out.
 */
using System.Configuration;

namespace Brameno.EasyPay.BillPayment.Configuration
{
    public class EasyPayConfiguration : ConfigurationSection
    {
        /// <summary>
        /// Optional, so a section may omit it. The getter casts the stored value to int.
        /// </summary>
        [ConfigurationProperty("SocketTimeout", IsRequired = false)]
        public int SocketTimeout
        {
            get { return (int)this["SocketTimeout"]; }
            set { this["SocketTimeout"] = value; }
        }
        [ConfigurationProperty("EasyPayHost", IsRequired = true)]
        public string EasyPayHost
        {
            get { return (string)this["EasyPayHost"]; }
            set { this["EasyPayHost"] = value; }
        }
        /// <summary>
        /// The port is kept as a string, not a number, so any conversion is left to whoever reads
        /// it.
        /// </summary>
        [ConfigurationProperty("EasyPayPort", IsRequired = true)]
        public string EasyPayPort
        {
            get { return (string)this["EasyPayPort"]; }
            set { this["EasyPayPort"] = value; }
        }
        [ConfigurationProperty("CardAcceptor", IsRequired = true)]
        public string CardAcceptor
        {
            get { return (string)this["CardAcceptor"]; }
            set { this["CardAcceptor"] = value; }
        }
        [ConfigurationProperty("Terminal", IsRequired = true)]
        public string Terminal
        {
            get { return (string)this["Terminal"]; }
            set { this["Terminal"] = value; }
        }
        [ConfigurationProperty("Currency", IsRequired = true)]
        public string Currency
        {
            get { return (string)this["Currency"]; }
            set { this["Currency"] = value; }
        }
        [ConfigurationProperty("PaymentPriority", IsRequired = true)]
        public string PaymentPriority
        {
            get { return (string)this["PaymentPriority"]; }
            set { this["PaymentPriority"] = value; }
        }
    }
}
