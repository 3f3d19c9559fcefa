/*
 * Static helpers for the EasyPay messages: XML serialization and lenient deserialization, an enum
 * description lookup and a random number string.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Brameno.EasyPay.BillPayment
{
    public class EasyPayUtils
    {
        #region Methods

        /// <summary>
        /// Optional flags: a first flag of true keeps the namespace declarations, and a second flag
        /// of true keeps the XML declaration. With no flags, both are stripped and the output is
        /// indented.
        /// </summary>
        public static string XmlSerialize<T>(T pObjToSerialize, params bool[] pGenSettings)
        {
            XmlSerializerNamespaces ns = null;
            if (pGenSettings == null || pGenSettings.Length == 0 || pGenSettings[0] == false)
                ns = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });//To remove namespace
            var xmlSerializer = new XmlSerializer(typeof(T));
            var settings = new XmlWriterSettings
            {
                Indent = true
            };
            if (pGenSettings == null || pGenSettings.Length < 2 || pGenSettings[1] == false)
                settings.OmitXmlDeclaration = true;//remove <?xml version=1.0"?>
            // Use from System.IO  instead of System.Text to create StringWriter
            using (var textWriter = new StringWriter())
            {
                using (var xmlWriter = XmlWriter.Create(textWriter, settings))
                {
                    xmlSerializer.Serialize(xmlWriter, pObjToSerialize, ns);
                    return textWriter.ToString();
                }
            }
        }

        public static T XmlDeserialize<T>(string pXmlstring)
        {
            T objectInstance = default(T);
            // Any failure, including a null or malformed string, is swallowed and default(T) is
            // returned, so callers check for null instead of catching.
            try
            {
                var reader = new StringReader(pXmlstring);
                var xmlSerialize = new XmlSerializer(typeof(T));
                objectInstance = (T)xmlSerialize.Deserialize(reader);
            }
            catch
            {
                // ignored
            }
            return objectInstance;
        }
        public static string GetEnumDescription<T>(T en)
        {
            // Returns the DescriptionAttribute text of the enum member, or its name when the
            // member has no such attribute.
            var enumName = en.GetType().GetMember(en.ToString());
            if (enumName.Length <= 0) return en.ToString();
            var enumDescription = enumName[0].GetCustomAttributes(typeof (DescriptionAttribute), false);
            return enumDescription.Length > 0 ? ((DescriptionAttribute) enumDescription[0]).Description : en.ToString();
        }
        public static string GenerateRandomNumbers()
        {
            var random = new Random();
            // Random.Next excludes its upper bound, so the result lies between 10000 and 1000000
            // inclusive.
            int i = random.Next(10000, 1000001);
            return i.ToString(CultureInfo.InvariantCulture);
        }
        #endregion Methods
    }
}
