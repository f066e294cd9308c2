/*
 * Signs XML documents with XML-DSig using an RSA certificate found by serial number in the Windows
 * "My" stores, first LocalMachine and then CurrentUser. AddXmlSignatureXmlValue checks its inputs,
 * loads the certificate, signs the first element with the given tag name by its Id and places the
 * Signature after or inside that element. An empty tag name instead goes to
 * SignWithoutElementName, which signs the whole document. RpsSignXml changes how reference Ids
 * resolve, so all-digit and "rps:" Ids map to a specific element. Every failure in the main path
 * yields an empty string rather than an exception.
 */
using System;
using System.Xml;
using System.Security;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml.Serialization;
using DordaLia;
using System.Net.Security;

namespace DordaLia
{
    public static class SignXml
    {
        private const string DEFAULT_ELEMENT_NAME = "infCte";
        /// <summary>
        /// Every early-exit check returns the empty retStruct, so callers cannot tell which check
        /// failed. A null XMLElemName or CertLocation throws on Trim and is caught below, which
        /// also gives an empty string.
        /// </summary>
        public static string AddXmlSignatureXmlValue(string XMLElemName, string CertLocation, bool assinaturaIPM, string XMLValue)
        {
            X509Certificate2 cert = null;
            RSA prvKey = null;
            XmlDocument signedXml = null;
            XmlNodeList lista = null;
            Reference reference;
            XmlDsigC14NTransform transformC14N = null;
            XmlDsigEnvelopedSignatureTransform transformEnveloped = null;
            KeyInfo keyInfo = null;
            XmlElement signature;
            KeyInfoX509Data ki509Data = null;
            X509IncludeOption x509IncludeOption = X509IncludeOption.EndCertOnly;
            string retStruct = string.Empty;
            string idValue = string.Empty;

            try
            {
                // Lida com problemas de assinatura do XML está usando (novamente)
                AppContext.SetSwitch("Switch.System.Security.Cryptography.Xml.UseInsecureHashAlgorithms", true);
                AppContext.SetSwitch("Switch.System.Security.Cryptography.Pkcs.UseInsecureHashAlgorithms", true);

                // "null" para assinar sem Tags.
                if (XMLElemName.Trim() == string.Empty)
                {
                    // An all-space or empty name signs the whole document with no Id lookup and
                    // none of the validations below. Its exceptions are still caught by this
                    // method's catch.
                    return SignXml.SignWithoutElementName(CertLocation, XMLValue);
                }

                // Validações Robusta:
                if (string.IsNullOrWhiteSpace(XMLValue))
                {
                    return retStruct;
                }

                if (!MyXmlDocument.TryParseXml(XMLValue))
                {
                    return retStruct;
                }

                if (CertLocation.Trim() == string.Empty)  // CertLocation é obrigatório
                {
                    return retStruct;
                }

                // CertLocation is treated as a certificate serial number, and spaces inside it are
                // ignored by the lookup.
                cert = SignXml.WinCertificatesStore.GetCertificate(CertLocation.Trim());
                if (cert == null)
                {
                    return retStruct;
                }

                if (cert.HasPrivateKey != true)
                {
                    return retStruct;
                }


                // Validar se o certificado está válido (Datas NotBefore e NotAfter):
                if (DateTime.Now < cert.NotBefore || DateTime.Now > cert.NotAfter)
                {
                    string AvisoDatas = string.Format("Certificado [{0}] expirou ou não é válido ainda. Período Válido: {1:yyyy'-'MM'-'dd HH':'mm':'ss} até {2:yyyy'-'MM'-'dd HH':'mm':'ss}.", CertLocation.Trim(), cert.NotBefore, cert.NotAfter);
                }

                // Get the Public/Private key pair.
                prvKey = (RSA)cert.PrivateKey;

                // Prepare for SignedXml. 
                transformC14N = new XmlDsigC14NTransform();  // Signature canonicalization method  #IN-REDESIM 2019
                transformEnveloped = new XmlDsigEnvelopedSignatureTransform();
            
                // Prepara o certificado
                ki509Data = new KeyInfoX509Data(cert, x509IncludeOption);

                // Provide the certificate as KeyInfo. 
                keyInfo = new KeyInfo();               
                keyInfo.AddClause(ki509Data);

                signedXml = new XmlDocument();
                // With whitespace not preserved, whitespace-only text between elements is dropped
                // on load, so both the digest and the returned OuterXml describe the compacted
                // document.
                signedXml.PreserveWhitespace = false;
                signedXml.LoadXml(XMLValue);

                lista = signedXml.GetElementsByTagName(XMLElemName.Trim());
                if (lista == null || lista.Count < 1)
                {
                    return retStruct;
                }

                // Only the first element with the tag is signed, because the body always returns
                // or exits on that first pass.
                foreach (XmlNode elemSign in lista)
                {
                    // The IPM Id is set before the Id is read and the digest computed, so the signature covers it.
                    if (assinaturaIPM)
                    {
                        // This sets the Id on the first child of the first Rps element, not on
                        // elemSign.
                        XmlNode rps = signedXml.SelectNodes("//Rps")[0].ChildNodes[0];
                        rps.Attributes["Id"].Value = "RPS_1";
                    }
                    idValue = GetIDAttribute(elemSign.Attributes);
                    // An element without an Id attribute cannot be referenced by "#Id", so nothing
                    // is signed.
                    if (idValue.Trim() == string.Empty)
                    {
                        return retStruct;
                    }
                    // Create the SignedXml message
                    RpsSignXml signedXmlInstance = new RpsSignXml(signedXml, XMLElemName.Trim());
                    signedXmlInstance.SigningKey = prvKey;

                    // For example, Id "123" gives URI "#123", and RpsSignXml.GetIdElement receives
                    // "123".
                    reference = new Reference("#" + idValue);

                    // Add the "enveloped" transformation to the reference
                    reference.AddTransform(transformEnveloped); // XmlDsigEnvelopedSignatureTransform transformEnveloped
                    // The enveloped transform runs first and drops the Signature element, then
                    // C14N canonicalizes what is left before hashing.
                    reference.AddTransform(transformC14N); // XmlDsigC14NTransform transformC14N  #IN-REDESIM 2019
                    signedXmlInstance.AddReference(reference);
                    signedXmlInstance.KeyInfo = keyInfo;
                    signedXmlInstance.ComputeSignature();

                    // Append the element to the XML document.
                    signature = signedXmlInstance.GetXml();

                    // The comparison is by qualified name only. When the signed element is not
                    // named like the root, the Signature becomes its next sibling. Otherwise the
                    // Signature becomes the root's last child.
                    if (!signedXml.DocumentElement.Name.Equals(elemSign.Name))
                    {
                        elemSign.ParentNode.InsertAfter(signedXml.ImportNode(signature, true), elemSign);
                    }
                    else
                    {
                        signedXml.DocumentElement.AppendChild(signedXml.ImportNode(signature, true));
                    }
                    return signedXml.OuterXml;
                }
            }
            catch (System.Exception)
            {
                // Any exception from loading, lookup, signing or node insertion is swallowed here.
                retStruct = string.Empty;
            }

            return retStruct;
        }

        /// <summary>
        /// There are no input checks here: a missing certificate, a null or malformed XML value, or
        /// a key that is not RSA throws to the caller.
        /// </summary>
        public static string SignWithoutElementName(string CertLocation, string xmlValue)
        {
            var cert = SignXml.WinCertificatesStore.GetCertificate(CertLocation);
            var doc = new XmlDocument();
            doc.LoadXml(xmlValue);

            var signedXml = new SignedXml(doc);
            signedXml.SigningKey = (RSA)cert.PrivateKey;

            var reference = new Reference();
            // An empty URI means the whole document that contains the signature, and the enveloped
            // transform keeps the new Signature out of its own digest.
            reference.Uri = "";
            var env = new XmlDsigEnvelopedSignatureTransform();
            reference.AddTransform(env);

            signedXml.KeyInfo = new KeyInfo();
            signedXml.KeyInfo.AddClause(new KeyInfoX509Data(cert, X509IncludeOption.EndCertOnly));

            signedXml.AddReference(reference);

            signedXml.ComputeSignature();

            XmlElement elem = signedXml.GetXml();

            // The Signature is always appended as the last child of the root element.
            doc.DocumentElement.AppendChild(doc.ImportNode(elem, true));

            return doc.OuterXml;
        }

        /// <summary>
        /// Attribute names are trimmed and compared case-insensitively, so "Id", "ID" and "id" all
        /// match. The first match wins, and its value is returned trimmed, so " NFe1 " gives
        /// "NFe1". The method returns an empty string when there is no match.
        /// </summary>
        private static string GetIDAttribute(XmlAttributeCollection ElemAttribs)
        {
            string RetVal = string.Empty;
            foreach (XmlNode attr in ElemAttribs)
            {
                if ((attr.Name.Trim().ToUpper() == "ID"))
                {
                    RetVal = attr.Value.Trim();
                    break;
                }
            }
            return RetVal;
        }

        #region Microsoft.Samples.Protocols.WSTrust

        //------------------------------------------------------------------------
        // {RpsSignXml}           : SignedXml personalizado para gerar o XML
        //------------------------------------------------------------------------
        public class RpsSignXml : SignedXml
        {
            /// <summary>
            /// This stays null when the one-argument constructor is used. It is read only for
            /// all-digit Ids in GetIdElement.
            /// </summary>
            string ElementName;

            public RpsSignXml(XmlDocument document) : base(document)
            {
            }

            /// <summary>
            /// elementName names the tag that an all-digit reference Id resolves to.
            /// </summary>
            public RpsSignXml(XmlDocument document, string elementName) : base(document)
            {
                this.ElementName = elementName;
            }            

            /// <summary>
            /// Resolves the element that a "#Id" reference points at, using custom rules before
            /// falling back to SignedXml's default Id search.
            /// </summary>
            public override XmlElement GetIdElement(XmlDocument document, string idValue)
            {
                if (document == null)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(idValue))
                {
                    return null;
                }

                // Ids beginning with "rps:" and Ids made only of digits skip the default
                // Id-attribute search. An all-digit Id such as "3550308" never matches by
                // attribute value here, only by tag name.
                if (idValue.StartsWith("rps:") || idValue.All(char.IsDigit))
                {
                    XmlNodeList lst;
                    if (idValue.All(char.IsDigit)) // Verificando se contém apenas numeros para funcionar o equivalente da tag codigo-municipio             
                    {
                        // For example, with ElementName "InfDeclaracao" and Id "123", the single
                        // InfDeclaracao element is returned whatever its Id attribute holds.
                        lst = document.GetElementsByTagName(ElementName);

                        // Zero or several elements with the tag give null, so the reference cannot
                        // be resolved.
                        if (lst == null || lst.Count != 1)
                        {
                            return null;
                        }

                        return lst[0] as XmlElement;
                    }
                    else
                    {
                        // Para RPS sempre será assinada a tag InfRps
                        string xPath = "//*[local-name()='InfRps']";
                        XmlNodeList InfRpsNode = document.SelectNodes(xPath);

                        // As with the all-digit case, an ambiguous or missing InfRps gives null.
                        if (InfRpsNode == null || InfRpsNode.Count != 1)
                        {
                            return null;
                        }
                        return InfRpsNode[0] as XmlElement;
                    }
                }
                else
                {
                    // All other Ids use SignedXml's standard lookup by Id attribute value.
                    return base.GetIdElement(document, idValue);
                }
            }
        }
        //------------------------------------------------------------------------

        #endregion

        #region private-classes-classes

        private abstract class ExceptionAnalyzer
        {
            /// <summary>
            /// Walks the InnerException chain and appends " -&gt; message [from source]" for each
            /// level. It keeps only the outermost stack trace, because strTrace is set once and is
            /// never empty afterwards. For example, "Falha" with exception A wrapping B gives
            /// "Falha -&gt; A [from sA] -&gt; B [from sB]", then a line break and A's trace.
            /// </summary>
            public static string MsgBuilder(string message, Exception e)
            {
                string RetVal = message;
                string strTrace = string.Empty;

                while (e != null)
                {
                    strTrace = string.IsNullOrEmpty(strTrace) ? "\r\n" + e.StackTrace : strTrace;
                    RetVal = RetVal + " -> " + e.Message + " [from " + e.Source + "]";

                    e = e.InnerException;
                }

                return RetVal + strTrace;
            }
        }

        //------------------------------------------------------------------------
        // Utils         : utilitarios
        //------------------------------------------------------------------------
        private abstract class Utils
        {
            /// <summary>
            /// Returns Val unboxed when it is a DateTime, and DefVal for null or any other type.
            /// </summary>
            public static DateTime DTCoalesce(Object Val, DateTime DefVal)
            {
                if (Val == null || !(Val is DateTime)) { return DefVal; }
                else { return (DateTime)Val; }
            }

            public static DateTime GetMinDate()
            {
                return (new DateTime(1900, 01, 01, 00, 00, 00, 000));
            }

            public static DateTime GetMaxDate()
            {
                return (new DateTime(9999, 12, 31, 23, 59, 59, 999));
            }

            public static DateTime GetOnlyDatePart(DateTime curr)
            {
                return (new DateTime(curr.Year, curr.Month, curr.Day, 00, 00, 00, 000));
            }

            /// <summary>
            /// Validity uses strict comparisons on both ends. NotAfter is cut to midnight of its
            /// day, so a certificate counts as expired from the start of its last valid day.
            /// </summary>
            public static bool ValidCertDate(X509Certificate2 Cert)
            {
                DateTime before = Utils.DTCoalesce(Cert.NotBefore, Utils.GetMinDate());
                DateTime post = Utils.DTCoalesce(Cert.NotAfter, Utils.GetMaxDate());
                post = Utils.GetOnlyDatePart(post);
                bool started = (DateTime.Now > before);
                bool notExpired = (DateTime.Now < post);

                return (started && notExpired);
            }
        }

        //------------------------------------------------------------------------
        // WinCertificatesStore : busca em CertificatesStore
        //------------------------------------------------------------------------
        internal abstract class WinCertificatesStore
        {
            private const string SINGLE_SPACE = " ";

            /// <summary>
            /// The certificates are copied into a new collection before the store is closed. The
            /// finally block closes the store even when copying throws.
            /// </summary>
            public static X509Certificate2Collection ListCertificatesOnStore(StoreLocation storeLocation, StoreName storeName)
            {
                X509Certificate2Collection RetVal = null;
                X509Store store = new X509Store(storeName, storeLocation);
                store.Open(OpenFlags.ReadOnly);
                try
                {
                    RetVal = new X509Certificate2Collection(store.Certificates);
                }
                finally
                {
                    store.Close();
                }
                return RetVal;
            }
            /// <summary>
            /// Despite the name, only the serial number is compared. All spaces are removed first,
            /// so "1A 2B" becomes "1A2B". The comparison is exact and case-sensitive against
            /// SerialNumber, which is upper-case hex, so a lower-case serial does not match. The
            /// method returns the first match, or null.
            /// </summary>
            public static X509Certificate2 FindCertificateBySubjOrSerial(string serialNumber, StoreLocation storeLocation, StoreName storeName)
            {
                X509Certificate2 RetVal = null;
                X509Certificate2Collection certificates = ListCertificatesOnStore(storeLocation, storeName);
                X509Certificate2Enumerator enumerator = null;
                X509Certificate2 cert = null;

                string _serialNumber = serialNumber.Trim();
                while (_serialNumber.IndexOf(SINGLE_SPACE) > -1) { _serialNumber = _serialNumber.Replace(SINGLE_SPACE, string.Empty); }

                enumerator = certificates.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    cert = enumerator.Current;
                    if (cert.SerialNumber.ToString() == _serialNumber)
                    {
                        RetVal = cert;
                        break;
                    }
                }

                return RetVal;
            }

            /// <summary>
            /// The LocalMachine store is searched first, so a certificate there wins over one with
            /// the same serial in CurrentUser.
            /// </summary>
            public static X509Certificate2 GetCertificate(string serialNumber)
            {
                X509Certificate2 RetVal = null;
                RetVal = FindCertificateBySubjOrSerial(serialNumber, StoreLocation.LocalMachine, StoreName.My);
                if (RetVal == null)
                {
                    RetVal = FindCertificateBySubjOrSerial(serialNumber, StoreLocation.CurrentUser, StoreName.My);
                }
                return RetVal;
            }
        }

        //------------------------------------------------------------------------
        // {RetCodes}             : Códigos de Retorno
        //------------------------------------------------------------------------
        private enum RetCodes
        {
            /// <summary>
            /// Values run consecutively in hex from 0x00 to 0x15, one distinct code per member.
            /// </summary>
            R_NOERROR = 0x00,
            R_UNKNOWN_ERR = 0x01,
            R_RUNTIME_ERR = 0x02,
            R_NO_XMLSOURCE_FILE = 0x03,
            R_INVALID_CERTIF_LOCATION = 0x04,
            R_CERTIF_NOT_LOADED = 0x05,
            R_INVALID_PRIVATEKEY = 0x06,
            R_NO_ELEMXPATH_FOUND = 0x07,
            R_NO_IDATTRIB_FOUND = 0x08,
            R_XMLTARGET_WRITE_ERR = 0x09,
            R_NO_XMLHEADER_FILE = 0x0A,
            R_NO_SERVICENAME = 0x0B,
            R_NO_SERVICEADDR = 0x0C,
            R_INVALID_SERVICENAME = 0x0D,
            R_INVALID_WS_RESPONSE = 0x0E,
            R_NO_PROTOCOLNUMBER = 0x0F,
            R_NO_XSDSOURCE_FILE = 0x10,
            R_NO_NFEID = 0x11,
            R_NO_BARCODE_IMAGE_FILE = 0x12,
            R_NO_XMLEXTRAINFO_FILE = 0x13,
            R_INVALID_CNPJNUMBER = 0x14,
            R_INVALID_XML = 0x15
        }

        #endregion
    }
}
