using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using DordaLia.Services.MdfeServices;
using Xunit;

namespace DordaLia.Tests
{
    /// <summary>The MDF-e services through QualelorMDFe3, against the stand-in.</summary>
    public class MDFeTests
    {
        private const string Ns = "http://www.portalfiscal.inf.br/mdfe";
        private static readonly Random sorteio = new Random();

        /// <summary>
        /// Builds a 14-digit CNPJ from '9', eight random digits padded by D8, then '00010'. For
        /// example, Next returning 42 gives 90000004200010.
        /// </summary>
        private static string Cnpj() => "9" + sorteio.Next(0, 99999999).ToString("D8") + "00010";

        /// <summary>
        /// Builds a 44-character key from 6 fixed digits, the 14-digit CNPJ at positions 6 to 19, 5
        /// fixed digits, a 9-digit number, '1', an 8-digit number and a final '0'. Evento relies on
        /// this layout to cut the CNPJ back out with Substring(6, 14).
        /// </summary>
        private static string Chave(string cnpj) => "432601" + cnpj + "58001" + sorteio.Next(1, 999999999).ToString("D9") + "1" + sorteio.Next(0, 99999999).ToString("D8") + "0";

        /// <summary>
        /// With raiz false the xmlns is left off, so the manifest nested inside enviMDFe inherits
        /// the batch's default namespace.
        /// </summary>
        private static string Manifesto(string chave, string cnpj, bool raiz = true) =>
            "<MDFe" + (raiz ? " xmlns=\"" + Ns + "\"" : "") + "><infMDFe Id=\"MDFe" + chave + "\" versao=\"3.00\"><ide><cUF>43</cUF><tpAmb>2</tpAmb><mod>58</mod></ide>" +
            "<emit><CNPJ>" + cnpj + "</CNPJ></emit></infMDFe></MDFe>";

        /// <summary>
        /// The Id is 'ID' + event type + key + '01'. The CNPJ is sliced from the key, so it always
        /// matches the one Chave embedded.
        /// </summary>
        private static string Evento(string chave, string tpEvento) =>
            "<eventoMDFe xmlns=\"" + Ns + "\" versao=\"3.00\"><infEvento Id=\"ID" + tpEvento + chave + "01\"><cOrgao>43</cOrgao><tpAmb>2</tpAmb><CNPJ>" + chave.Substring(6, 14) +
            "</CNPJ><chMDFe>" + chave + "</chMDFe><dhEvento>2026-01-10T10:00:00-03:00</dhEvento><tpEvento>" + tpEvento + "</tpEvento><nSeqEvento>1</nSeqEvento></infEvento></eventoMDFe>";

        private static string Consulta(string chave) =>
            "<consSitMDFe xmlns=\"" + Ns + "\" versao=\"3.00\"><tpAmb>2</tpAmb><xServ>CONSULTAR</xServ><chMDFe>" + chave + "</chMDFe></consSitMDFe>";

        private static string NaoEncerrados(string cnpj) =>
            "<consMDFeNaoEnc xmlns=\"" + Ns + "\" versao=\"3.00\"><tpAmb>2</tpAmb><xServ>CONSULTAR NÃO ENCERRADOS</xServ><CNPJ>" + cnpj + "</CNPJ></consMDFeNaoEnc>";

        /// <summary>Sends the XML as a caller does and returns the saved reply.</summary>
        private static XmlDocument Enviar(string servico, string xml, string uf = "RS")
        {
            // codigo starts at -1, so a 0 afterwards proves WSInvocation set it. mensagem becomes
            // the assertion's failure text.
            bool semInternet = false;
            int codigo = -1;
            string mensagem = null;
            string arquivo = Ambiente.Arquivo("mdfe.xml", xml);
            // QualelorMDFe3 takes modelo before uf, while WSSefaz takes them the other way round.
            // The reply is written next to the request file, and its path is returned.
            string resposta = new QualelorMDFe3().WSInvocation(servico, "58", uf, true, false, Ambiente.Serie, "", "", "", arquivo, ref semInternet, ref codigo, ref mensagem);
            Assert.True(codigo == 0, mensagem);
            Assert.Equal(arquivo + ".response.xml", resposta);
            // A successful call also leaves a side file with the certificate's expiry date beside
            // the reply.
            Assert.True(File.Exists(resposta + ".certExpirDate"));
            var doc = new XmlDocument();
            doc.Load(resposta);
            return doc;
        }

        private static string Texto(XmlDocument doc, string caminho)
        {
            // An XPath 1.0 path cannot match a default namespace without a prefix, so 'm' is bound
            // to the MDF-e namespace and every path uses it. A node that is not found yields null
            // rather than an exception.
            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("m", Ns);
            return doc.SelectSingleNode(caminho, ns)?.InnerText;
        }

        [Fact]
        public void RecepcaoSinc_AutorizaOManifestoCompactado()
        {
            string chave = Chave(Cnpj());
            var r = Enviar("MDFeRecepcaoSinc", Manifesto(chave, "11111111000191"));
            // The batch status and the protocol's status are separate elements. cUF 43 comes back
            // for uf RS.
            Assert.Equal("104", Texto(r, "/m:retMDFe/m:cStat"));
            Assert.Equal("43", Texto(r, "/m:retMDFe/m:cUF"));
            Assert.Equal(chave, Texto(r, "/m:retMDFe/m:protMDFe/m:infProt/m:chMDFe"));
            Assert.Equal("100", Texto(r, "/m:retMDFe/m:protMDFe/m:infProt/m:cStat"));
        }

        private static string EnviarLote(string chave)
        {
            var r = Enviar("MDFeRecepcao", "<enviMDFe xmlns=\"" + Ns + "\" versao=\"3.00\"><idLote>1</idLote>" + Manifesto(chave, Cnpj(), false) + "</enviMDFe>");
            Assert.Equal("103", Texto(r, "/m:retEnviMDFe/m:cStat"));
            // Returns the receipt number that MDFeRetRecepcao later looks up.
            return Texto(r, "/m:retEnviMDFe/m:infRec/m:nRec");
        }

        [Fact]
        public void Recepcao_DevolveORecibo()
        {
            Assert.Matches("^[0-9]{15}$", EnviarLote(Chave(Cnpj())));
        }

        [Fact]
        public void RetRecepcao_DevolveOProtocoloDoLote()
        {
            string chave = Chave(Cnpj());
            string nRec = EnviarLote(chave);
            // The stub finds the batch by receipt alone and must return the key that was sent with
            // it.
            var r = Enviar("MDFeRetRecepcao", "<consReciMDFe xmlns=\"" + Ns + "\" versao=\"3.00\"><tpAmb>2</tpAmb><nRec>" + nRec + "</nRec></consReciMDFe>");
            Assert.Equal(nRec, Texto(r, "/m:retConsReciMDFe/m:nRec"));
            Assert.Equal(chave, Texto(r, "/m:retConsReciMDFe/m:protMDFe/m:infProt/m:chMDFe"));
            Assert.Equal("100", Texto(r, "/m:retConsReciMDFe/m:protMDFe/m:infProt/m:cStat"));
        }

        [Fact]
        public void RecepcaoEvento_RegistraOEncerramento()
        {
            string chave = Chave(Cnpj());
            // The manifest is authorized first, so the event refers to a key the server already
            // holds.
            Enviar("MDFeRecepcaoSinc", Manifesto(chave, Cnpj()));
            var r = Enviar("MDFeRecepcaoEvento", Evento(chave, "110112"));
            Assert.Equal("135", Texto(r, "/m:retEventoMDFe/m:infEvento/m:cStat"));
            Assert.Equal(chave, Texto(r, "/m:retEventoMDFe/m:infEvento/m:chMDFe"));
            Assert.Equal("110112", Texto(r, "/m:retEventoMDFe/m:infEvento/m:tpEvento"));
        }

        [Fact]
        public void Consulta_DevolveASituacaoDoManifesto()
        {
            // Two separately authorized manifests let one event of each type change each
            // manifest's status on its own.
            string cancelado = Chave(Cnpj()), encerrado = Chave(Cnpj());
            Enviar("MDFeRecepcaoSinc", Manifesto(cancelado, Cnpj()));
            Enviar("MDFeRecepcaoSinc", Manifesto(encerrado, Cnpj()));
            var r = Enviar("MDFeConsulta", Consulta(cancelado));
            Assert.Equal("retConsSitMDFe", r.DocumentElement.LocalName);
            Assert.Equal("100", Texto(r, "/m:retConsSitMDFe/m:cStat"));
            Assert.Equal(cancelado, Texto(r, "/m:retConsSitMDFe/m:protMDFe/m:infProt/m:chMDFe"));
            Enviar("MDFeRecepcaoEvento", Evento(cancelado, "110111"));
            Enviar("MDFeRecepcaoEvento", Evento(encerrado, "110112"));
            // After the events, the same query reports 101 for the key that got event 110111 and
            // 132 for the one that got 110112. A key never sent reports 217.
            Assert.Equal("101", Texto(Enviar("MDFeConsulta", Consulta(cancelado)), "/m:retConsSitMDFe/m:cStat"));
            Assert.Equal("132", Texto(Enviar("MDFeConsulta", Consulta(encerrado)), "/m:retConsSitMDFe/m:cStat"));
            Assert.Equal("217", Texto(Enviar("MDFeConsulta", Consulta(Chave(Cnpj()))), "/m:retConsSitMDFe/m:cStat"));
        }

        [Fact]
        public void StatusServico_EmOperacaoParaOUfDoCabecalho()
        {
            // The body carries no state code, so the expected cUF 35 comes from the uf argument
            // SP.
            var r = Enviar("MDFeStatusServico", "<consStatServMDFe xmlns=\"" + Ns + "\" versao=\"3.00\"><tpAmb>2</tpAmb><xServ>STATUS</xServ></consStatServMDFe>", "SP");
            Assert.Equal("107", Texto(r, "/m:retConsStatServMDFe/m:cStat"));
            Assert.Equal("35", Texto(r, "/m:retConsStatServMDFe/m:cUF"));
            Assert.Equal("2", Texto(r, "/m:retConsStatServMDFe/m:tpAmb"));
        }

        [Fact]
        public void ConsNaoEnc_ListaOsManifestosAbertosDoCnpj()
        {
            string cnpj = Cnpj(), chave = Chave(cnpj);
            // A fresh CNPJ has no manifests yet, so the first query reports 112. After one
            // authorization it reports 111 and lists that key with the protocol number the
            // authorization returned.
            Assert.Equal("112", Texto(Enviar("MDFeConsNaoEnc", NaoEncerrados(cnpj)), "/m:retConsMDFeNaoEnc/m:cStat"));
            // '//m:nProt' takes the first nProt found anywhere in the reply.
            string nProt = Texto(Enviar("MDFeRecepcaoSinc", Manifesto(chave, cnpj)), "//m:nProt");
            var r = Enviar("MDFeConsNaoEnc", NaoEncerrados(cnpj));
            Assert.Equal("111", Texto(r, "/m:retConsMDFeNaoEnc/m:cStat"));
            Assert.Equal(chave, Texto(r, "/m:retConsMDFeNaoEnc/m:infMDFe/m:chMDFe"));
            Assert.Equal(nProt, Texto(r, "/m:retConsMDFeNaoEnc/m:infMDFe/m:nProt"));
        }

        [Fact]
        public void GetCompleteUrl_AssinaAChaveEmContingencia()
        {
            bool semInternet = false;
            // mensagem starts non-null, so the later Assert.Null shows that GetCompleteUrl clears
            // it.
            string mensagem = "antes";
            string chave = Chave(Cnpj());
            // With the first flag true, the URL carries tpAmb=2 and no signature. With the second
            // flag true, it carries tpAmb=1 and a sign parameter.
            Assert.Equal("https://dfe-portal.svrs.rs.gov.br/Mdfe/QrCode?chMDFe=" + chave + "&tpAmb=2",
                QualelorMDFe3.GetCompleteUrl(chave, true, false, Ambiente.Serie, ref semInternet, ref mensagem));
            string url = QualelorMDFe3.GetCompleteUrl(chave, false, true, Ambiente.Serie, ref semInternet, ref mensagem);
            Assert.StartsWith("https://dfe-portal.svrs.rs.gov.br/Mdfe/QrCode?chMDFe=" + chave + "&tpAmb=1&sign=", url);
            Assert.Null(mensagem);
            // Read back as a query string is: '+' would turn into a space.
            byte[] assinatura = Convert.FromBase64String(WebUtility.UrlDecode(url.Substring(url.IndexOf("&sign=") + 6)));
            // The Substring above skips the 6 characters of '&sign='. The decoded bytes must
            // verify with the test certificate's public key as RSA PKCS#1 v1.5 over SHA-1 of the
            // key's UTF-8 bytes.
            using (var rsa = SignXml.WinCertificatesStore.GetCertificate(Ambiente.Serie).GetRSAPublicKey())
                Assert.True(rsa.VerifyData(Encoding.UTF8.GetBytes(chave), assinatura, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
        }

        [Fact]
        public void Gzip_IdaEVoltaDeDocumentoGrande()
        {
            // Each repetition is 22 characters and includes non-ASCII ones. 30000 repetitions give
            // 660000 characters, plus 13 for the root element, 660013 in all. The round trip
            // therefore checks that both size and encoding survive CompactarXml and DecodeGzip.
            string xml = "<MDFe>" + string.Concat(Enumerable.Repeat("<xObs>ação nº 1</xObs>", 30000)) + "</MDFe>";
            Assert.True(xml.Length > 600000);
            Assert.Equal(xml, MDFeRecepcao.DecodeGzip(MDFeRecepcao.CompactarXml(xml)));
        }

        // arquivo: null = a real file, "" = none given, "?" = a path that doesn't exist; serie: null = the test certificate.
        [Theory]
        [InlineData("MDFeStatusServico", "58", "XX", null, null, Enums.RetCodes.R_UNKNOWN_ERR, "O UF informado não foi encontrado.")]
        [InlineData("MDFeInexistente", "58", "RS", null, null, Enums.RetCodes.R_RUNTIME_ERR, "")]
        [InlineData("MDFeDistribuicaoDFe", "58", "RS", null, null, Enums.RetCodes.R_INVALID_SERVICENAME, "MDFeDistribuicaoDFe")]
        [InlineData("MDFeStatusServico", "57", "RS", null, null, Enums.RetCodes.R_INVALID_WS_RESPONSE, "não retornou nenhuma informação")]
        [InlineData(" ", "58", "RS", null, null, Enums.RetCodes.R_NO_SERVICENAME, "Nome do serviço não especificado.")]
        [InlineData("MDFeStatusServico", "58", "RS", "", null, Enums.RetCodes.R_NO_XMLSOURCE_FILE, "não especificado")]
        [InlineData("MDFeStatusServico", "58", "RS", "?", null, Enums.RetCodes.R_NO_XMLSOURCE_FILE, "não encontrado")]
        [InlineData("MDFeStatusServico", "58", "RS", null, " ", Enums.RetCodes.R_INVALID_CERTIF_LOCATION, "Certificado digital não especificado.")]
        [InlineData("MDFeStatusServico", "58", "RS", null, "0BADC0DE", Enums.RetCodes.R_CERTIF_NOT_LOADED, "0BADC0DE")]
        public void Erros_NadaESalvo(string servico, string modelo, string uf, string arquivo, string serie, Enums.RetCodes esperado, string trecho)
        {
            // A valid status request is always written, so real has a path even in rows that
            // replace it.
            string real = Ambiente.Arquivo("mdfe.xml", "<consStatServMDFe xmlns=\"" + Ns + "\" versao=\"3.00\"><tpAmb>2</tpAmb><xServ>STATUS</xServ></consStatServMDFe>");
            // null uses the real file, '?' uses a sibling path that is never created, and anything
            // else ('' here) is passed as is.
            arquivo = arquivo == null ? real : arquivo == "?" ? real + ".nao-existe" : arquivo;
            bool semInternet = false;
            int codigo = -1;
            string mensagem = null;
            // A null serie falls back to the test certificate. The ' ' and '0BADC0DE' rows reach
            // the certificate checks with a real file and a known service.
            string resposta = new QualelorMDFe3().WSInvocation(servico, modelo, uf, true, false, serie ?? Ambiente.Serie, "", "", "", arquivo, ref semInternet, ref codigo, ref mensagem);
            Assert.Equal((int)esperado, codigo);
            // An empty trecho, as in the MDFeInexistente row, puts no demand on the wording.
            Assert.Contains(trecho, mensagem);
            Assert.Equal("", resposta);
            // No row may leave a reply file beside the request.
            Assert.False(File.Exists(real + ".response.xml"));
        }
    }
}
