/*
 * Checks whether text is well-formed by loading it into a throwaway XmlDocument; only XmlException
 * yields false, and other exceptions propagate.
 */
using System.Xml;

namespace DordaLia
{
    internal static class MyXmlDocument
    {
        /// <summary>True when the text is well-formed XML.</summary>
        public static bool TryParseXml(string xml)
        {
            try
            {
                new XmlDocument().LoadXml(xml);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
