/*
 * Signs XML with SignXml.AddXmlSignatureXmlValue using the certificate that Ambiente.Serie names.
 * Verificar loads the output, verifies its first XML-DSig Signature against that certificate from
 * the Windows store, and returns the element holding the signature. The tests then assert where
 * the signature was placed and which Id it references.
 */
using System.Security.Cryptography.Xml;
using System.Xml;
using Xunit;

namespace DordaLia.Tests
{
    public class SignXmlTests
    {
        // The signature of the result checks against the test certificate; returns its parent.
        private static XmlNode Verificar(string assinado)
        {
            var doc = new XmlDocument();
            doc.LoadXml(assinado);
            // Only the first Signature in the XML-DSig namespace is checked.
            var assinatura = (XmlElement)doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];
            var signed = new SignedXml(doc);
            signed.LoadXml(assinatura);
            // With true, only the signature value is checked, not the certificate chain.
            Assert.True(signed.CheckSignature(SignXml.WinCertificatesStore.GetCertificate(Ambiente.Serie), true));
            return assinatura.ParentNode;
        }

        [Theory]
        [InlineData(false, "rps42")]
        [InlineData(true, "RPS_1")] // IPM: the Id is renamed, and the signature covers the new one
        public void AddXmlSignatureXmlValue_assina_o_elemento_pelo_Id(bool ipm, string id)
        {
            string assinado = SignXml.AddXmlSignatureXmlValue("InfRps", Ambiente.Serie, ipm,
                "<EnviarLoteRps><Rps><InfRps Id=\"rps42\"><Numero>42</Numero></InfRps></Rps></EnviarLoteRps>");
            // The signature sits inside Rps, next to the signed InfRps.
            Assert.Equal("Rps", Verificar(assinado).Name);
            Assert.Contains("<InfRps Id=\"" + id + "\">", assinado);
            // The Reference URI must point at the final Id, which is "RPS_1" when ipm is true.
            Assert.Contains("URI=\"#" + id + "\"", assinado);
        }

        [Theory]
        [InlineData("nfse", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><nfse Id=\"n1\"><nf>1</nf></nfse>")] // root, after a declaration
        [InlineData("", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><nfse><nf>1</nf></nfse>")] // no name: the whole document
        [InlineData("nfse", "isto <não> é xml")]
        public void Assina_a_raiz_ou_o_documento_e_recusa_o_que_nao_e_xml(string elemento, string xml)
        {
            string assinado = SignXml.AddXmlSignatureXmlValue(elemento, Ambiente.Serie, false, xml);
            // The third case does not start with "<", so the expected result is an empty string.
            if (!xml.StartsWith("<"))
                Assert.Equal("", assinado);
            else
                Assert.Equal("nfse", Verificar(assinado).Name);
        }
    }
}
