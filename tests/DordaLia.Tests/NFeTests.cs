using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using Xunit;

namespace DordaLia.Tests
{
    public class NFeTests
    {
        private const string Nfe = "http://www.portalfiscal.inf.br/nfe";
        private const string Emitente = "11222333000181";
        private const string Destinatario = "99888777000166";
        private const string Status = "<consStatServ xmlns=\"" + Nfe + "\" versao=\"4.00\"><tpAmb>2</tpAmb><cUF>35</cUF><xServ>STATUS</xServ></consStatServ>";
        /// <summary>
        /// Incremented by NovaChave. Tests never run in parallel, so each key in a run is distinct.
        /// </summary>
        private static int numero;

        private static string Chamar(string servico, string uf, string arquivo, string serie, out bool semInternet, out int erro, out string mensagem, bool semInternetAntes = false)
        {
            // erro starts at -1, so a 0 afterwards proves the call set it. semInternetAntes lets a
            // test pass in a stale no-internet flag.
            semInternet = semInternetAntes; erro = -1; mensagem = null;
            // WSSefaz takes uf before modelo, the reverse of QualelorMDFe3.
            return new WSSefaz().WSInvocation(servico, uf, "55", true, false, serie, "", "", "", arquivo, ref semInternet, ref erro, ref mensagem);
        }

        // Sends the document as a caller does and returns the reply element saved in <file>.response.xml
        // (ret + the request's root, in its namespace).
        private static XmlElement Enviar(string servico, string xml, string uf = "SP")
        {
            var pedido = new XmlDocument();
            pedido.LoadXml(xml);
            string arquivo = Ambiente.Arquivo("doc.xml", xml);
            string resposta = Chamar(servico, uf, arquivo, Ambiente.Serie, out bool semInternet, out int erro, out string mensagem);
            Assert.True(erro == 0, mensagem);
            Assert.False(semInternet);
            Assert.Equal(arquivo + ".response.xml", resposta);
            var doc = new XmlDocument();
            doc.Load(resposta);
            string raiz = pedido.DocumentElement.LocalName;
            // The name is 'ret' plus the request root with its first letter upper-cased, in the
            // request's namespace. For example, consStatServ gives retConsStatServ and enviNFe
            // gives retEnviNFe. If there is no match, the indexer yields null and the next
            // assertion fails.
            var ret = (XmlElement)doc.GetElementsByTagName("ret" + char.ToUpper(raiz[0]) + raiz.Substring(1), pedido.DocumentElement.NamespaceURI)[0];
            Assert.NotNull(ret);
            return ret;
        }

        private static string Texto(XmlElement e, string nome, int i = 0)
        {
            // GetElementsByTagName searches all descendants in document order, so i picks among
            // repeated names. cStat 0 is the batch status, and cStat 1 is the one inside the
            // protocol. An index past the end gives null.
            return e.GetElementsByTagName(nome, e.NamespaceURI)[i]?.InnerText;
        }

        private static string EnviNFe(string indSinc, string chave, string dest)
        {
            string xml = "<enviNFe xmlns=\"" + Nfe + "\" versao=\"4.00\"><idLote>1</idLote><indSinc>" + indSinc + "</indSinc><NFe><infNFe versao=\"4.00\" Id=\"NFe" + chave
                + "\"><ide><cUF>35</cUF><mod>55</mod><tpAmb>2</tpAmb></ide><emit><CNPJ>" + Emitente + "</CNPJ></emit><dest><CNPJ>" + dest + "</CNPJ></dest></infNFe></NFe></enviNFe>";
            // infNFe is signed with the test certificate before sending.
            return SignXml.AddXmlSignatureXmlValue("infNFe", Ambiente.Serie, false, xml);
        }

        private static string NovaChave()
        {
            // The key has 44 characters: 6 fixed digits, the emitter CNPJ, 5 fixed digits, the
            // counter padded to 9 digits, and 10 fixed digits. For example, the third key gets
            // 000000003.
            return "352401" + Emitente + "55001" + (++numero).ToString("D9") + "1123456780";
        }

        // A batch (indSinc 0) sent through NFeAutorizacao: 103 and a receipt.
        private static string Lote(out string nRec, string dest = Destinatario, string uf = "SP")
        {
            string chave = NovaChave();
            // indSinc '0' asks for a batch answered with a receipt, unlike the '1' in the
            // synchronous test.
            var ret = Enviar("NFeAutorizacao", EnviNFe("0", chave, dest), uf);
            Assert.Equal("103", Texto(ret, "cStat"));
            Assert.Equal("Lote recebido com sucesso", Texto(ret, "xMotivo"));
            nRec = Texto(ret, "nRec");
            // The receipt has 15 digits starting with 35. The same pattern is expected when uf is
            // MS or MG, so the prefix does not follow the uf argument.
            Assert.Matches(@"^35\d{13}$", nRec);
            return chave;
        }

        private static void ReciboAutoriza(string nRec, string chave, string uf)
        {
            var ret = Enviar("NFeRetAutorizacao", "<consReciNFe xmlns=\"" + Nfe + "\" versao=\"4.00\"><tpAmb>2</tpAmb><nRec>" + nRec + "</nRec></consReciNFe>", uf);
            Assert.Equal("104", Texto(ret, "cStat"));
            Assert.Equal(nRec, Texto(ret, "nRec"));
            Assert.Equal(chave, Texto(ret, "chNFe"));
            // Index 1 is the cStat inside protNFe, and index 0 is the receipt-level status.
            Assert.Equal("100", Texto(ret, "cStat", 1));
        }

        private static string Consulta(string chave)
        {
            return "<consSitNFe xmlns=\"" + Nfe + "\" versao=\"4.00\"><tpAmb>2</tpAmb><xServ>CONSULTAR</xServ><chNFe>" + chave + "</chNFe></consSitNFe>";
        }

        private static string Evento(params string[] chaves)
        {
            string xml = "<envEvento xmlns=\"" + Nfe + "\" versao=\"1.00\"><idLote>7</idLote>";
            // Each key adds a separate cancellation event to one envEvento. All events share the
            // same nProt and sequence number 1.
            foreach (string chave in chaves)
                xml += "<evento versao=\"1.00\"><infEvento Id=\"ID110111" + chave + "01\"><cOrgao>35</cOrgao><tpAmb>2</tpAmb><CNPJ>" + Emitente + "</CNPJ><chNFe>" + chave
                    + "</chNFe><dhEvento>2024-01-10T10:00:00-03:00</dhEvento><tpEvento>110111</tpEvento><nSeqEvento>1</nSeqEvento><verEvento>1.00</verEvento>"
                    + "<detEvento versao=\"1.00\"><descEvento>Cancelamento</descEvento><nProt>135240000000001</nProt><xJust>Pedido cancelado pelo cliente</xJust></detEvento></infEvento></evento>";
            return xml + "</envEvento>";
        }

        private static void SemResolver(Action acao)
        {
            // Serie is read first, so Ambiente's one-time setup, which sets DORDALIA_URL_BASE,
            // cannot run inside acao and undo the redirect.
            _ = Ambiente.Serie;
            Environment.SetEnvironmentVariable("DORDALIA_URL_BASE", "http://nao-resolve.invalid");
            // finally restores the base URL even when an assertion in acao throws, so later tests
            // reach the stub again.
            try { acao(); }
            finally { Environment.SetEnvironmentVariable("DORDALIA_URL_BASE", Ambiente.UrlBase); }
        }

        [Fact]
        public void NFeAutorizacao_sincrona_autoriza_a_nota()
        {
            string chave = NovaChave();
            var ret = Enviar("NFeAutorizacao", EnviNFe("1", chave, Destinatario));
            Assert.Equal("104", Texto(ret, "cStat"));
            Assert.Equal("Lote processado", Texto(ret, "xMotivo"));
            Assert.Equal(chave, Texto(ret, "chNFe"));
            Assert.Equal("100", Texto(ret, "cStat", 1));
            Assert.Equal("Autorizado o uso da NF-e", Texto(ret, "xMotivo", 1));
            Assert.Matches(@"^135\d{12}$", Texto(ret, "nProt"));
            Assert.False(string.IsNullOrEmpty(Texto(ret, "digVal")));
            // BaseURI is the file URI the reply was loaded from. LocalPath turns it back into a
            // path for the expiry-date side file, whose text must match digits in the form
            // 00/00/0000 00:00:00,000.
            Assert.Matches(@"^\d\d/\d\d/\d{4} \d\d:\d\d:\d\d,\d{3}$", File.ReadAllText(new Uri(ret.BaseURI).LocalPath + ".certExpirDate"));
        }

        [Fact]
        public void NFeRetAutorizacao_devolve_o_protocolo_do_lote()
        {
            string chave = Lote(out string nRec);
            ReciboAutoriza(nRec, chave, "SP");
        }

        [Fact]
        public void NFeStatusServico_em_operacao()
        {
            var ret = Enviar("NFeStatusServico", Status);
            Assert.Equal("107", Texto(ret, "cStat"));
            Assert.Equal("Serviço em Operação", Texto(ret, "xMotivo"));
            Assert.Equal("2", Texto(ret, "tpAmb"));
            Assert.Equal("35", Texto(ret, "cUF"));
        }

        [Fact]
        public void NFeInutilizacao_homologa_a_faixa()
        {
            var ret = Enviar("NFeInutilizacao", "<inutNFe xmlns=\"" + Nfe + "\" versao=\"4.00\"><infInut Id=\"ID35241122233300018155001000000100000000199\"><tpAmb>2</tpAmb>"
                + "<xServ>INUTILIZAR</xServ><cUF>35</cUF><ano>24</ano><CNPJ>" + Emitente + "</CNPJ><mod>55</mod><serie>1</serie><nNFIni>100</nNFIni><nNFFin>199</nNFFin>"
                + "<xJust>Falha do sistema pulou a numeracao</xJust></infInut></inutNFe>");
            Assert.Equal("102", Texto(ret, "cStat"));
            Assert.Equal("Inutilização de número homologado", Texto(ret, "xMotivo"));
            // The reply echoes the CNPJ and the 100 to 199 range from the request.
            Assert.Equal(Emitente, Texto(ret, "CNPJ"));
            Assert.Equal("100", Texto(ret, "nNFIni"));
            Assert.Equal("199", Texto(ret, "nNFFin"));
            Assert.Matches(@"^135\d{12}$", Texto(ret, "nProt"));
        }

        [Fact]
        public void NFeConsulta_nota_do_lote_autorizada()
        {
            string chave = Lote(out _);
            // The note is only submitted in a batch with no receipt query, yet this query expects
            // it authorized.
            var ret = Enviar("NFeConsulta", Consulta(chave));
            Assert.Equal("100", Texto(ret, "cStat"));
            Assert.Equal("Autorizado o uso da NF-e", Texto(ret, "xMotivo"));
            Assert.Equal(chave, Texto(ret, "chNFe", 1)); // the one in protNFe
            // A fresh key that was never sent gives 217.
            Assert.Equal("217", Texto(Enviar("NFeConsulta", Consulta(NovaChave())), "cStat"));
        }

        [Fact]
        public void RecepcaoEvento_cancela_a_nota()
        {
            string chave = Lote(out _), outra = NovaChave();
            // One request carries two events: one for the authorized note's key and one for a key
            // that was never sent.
            var ret = Enviar("RecepcaoEvento", Evento(chave, outra));
            // cStat 0 (128) is the envelope's status. Indexes 1 and 2 are the per-event statuses,
            // in the order the events were sent.
            Assert.Equal("128", Texto(ret, "cStat"));
            Assert.Equal("135", Texto(ret, "cStat", 1));
            Assert.Equal("Evento registrado e vinculado a NF-e", Texto(ret, "xMotivo", 1));
            Assert.Equal(chave, Texto(ret, "chNFe"));
            Assert.Equal("136", Texto(ret, "cStat", 2)); // a key it never authorized
            // After the cancellation, the query reports 101 instead of the 100 seen before.
            Assert.Equal("101", Texto(Enviar("NFeConsulta", Consulta(chave)), "cStat"));
        }

        [Fact]
        public void NFeDistribuicaoDFe_entrega_a_nota_do_destinatario()
        {
            // Ticks modulo 10^14, padded to 14 digits, give a recipient CNPJ unlikely to hold
            // documents from earlier runs. That way the distribution starting at NSU 0 returns
            // this test's note.
            string dest = (DateTime.Now.Ticks % 100000000000000).ToString("D14");
            string chave = Lote(out _, dest);
            var ret = Enviar("NFeDistribuicaoDFe", "<distDFeInt xmlns=\"" + Nfe + "\" versao=\"1.01\"><tpAmb>2</tpAmb><cUFAutor>35</cUFAutor><CNPJ>" + dest
                + "</CNPJ><distNSU><ultNSU>000000000000000</ultNSU></distNSU></distDFeInt>");
            Assert.Equal("138", Texto(ret, "cStat"));
            // docZip holds the processed note, gzipped and Base64-encoded. Its NSU must equal
            // ultNSU, the last NSU the reply reports.
            var zip = (XmlElement)ret.GetElementsByTagName("docZip", Nfe)[0];
            Assert.Equal("procNFe_v4.00.xsd", zip.GetAttribute("schema"));
            Assert.Equal(zip.GetAttribute("NSU"), Texto(ret, "ultNSU"));
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(zip.InnerText)), CompressionMode.Decompress))
            {
                string proc = new StreamReader(gzip).ReadToEnd();
                Assert.StartsWith("<nfeProc", proc);
                Assert.Contains("Id=\"NFe" + chave + "\"", proc);
            }
        }

        [Fact]
        public void CTeDistribuicaoDFe_sem_documentos_apos_o_NSU()
        {
            var ret = Enviar("CTeDistribuicaoDFe", "<distDFeInt xmlns=\"http://www.portalfiscal.inf.br/cte\" versao=\"1.00\"><tpAmb>2</tpAmb><cUFAutor>35</cUFAutor><CNPJ>"
                + Emitente + "</CNPJ><distNSU><ultNSU>000000000000042</ultNSU></distNSU></distDFeInt>");
            // There are no documents after NSU 42, and that NSU is echoed back unchanged.
            Assert.Equal("137", Texto(ret, "cStat"));
            Assert.Equal("Nenhum documento localizado", Texto(ret, "xMotivo"));
            Assert.Equal("000000000000042", Texto(ret, "ultNSU"));
        }

        [Theory]
        [InlineData("NFeAutorizacao", "BR", "55", false, "AN")]
        [InlineData("NFeDistribuicaoDFe", "SP", "55", false, "AN")]
        [InlineData("CTeDistribuicaoDFe", "RS", "57", false, "AN")]
        [InlineData("NFeAutorizacao", "PA", "55", false, "SVRS")]
        [InlineData("NFeAutorizacao", "MA", "55", false, "SVAN")]
        [InlineData("NFeAutorizacao", "SP", "55", false, "SP")]
        [InlineData("NFeAutorizacao", "AM", "55", true, "SVCRS")]
        [InlineData("NFeAutorizacao", "SP", "55", true, "SVCAN")]
        [InlineData("NFeAutorizacao", "PA", "65", false, "SVRS")]
        [InlineData("NFeAutorizacao", "MG", "65", false, "MG")]
        public void BuscaServidor_regras(string servico, string uf, string modelo, bool contingencia, string servidor)
        {
            // The rows show that distribution services go to AN for any uf, and contingency picks
            // SVCRS for AM and SVCAN for SP. Model 65 from MG stays on MG, while PA uses SVRS for
            // both models.
            Assert.Equal(servidor, new WSSefaz().BuscaServidor(servico, uf, modelo, true, contingencia));
        }

        [Fact]
        public void RecepcaoEvento_no_AM_verifica_a_internet()
        {
            string arquivo = Ambiente.Arquivo("evento.xml", Evento(Lote(out _)));
            // A caller's stale "no internet" no longer skips the send when the host resolves.
            string resposta = Chamar("RecepcaoEvento", "AM", arquivo, Ambiente.Serie, out bool semInternet, out int erro, out string mensagem, true);
            Assert.True(erro == 0, mensagem);
            Assert.False(semInternet);
            // Deleting the reply lets the check below show that the failed call writes none.
            File.Delete(resposta);
            SemResolver(() =>
            {
                // With the base URL unresolvable, the call returns an empty string and sets
                // semInternet, although the caller passed false.
                Assert.Equal("", Chamar("RecepcaoEvento", "AM", arquivo, Ambiente.Serie, out semInternet, out erro, out _));
                Assert.True(semInternet);
                Assert.False(File.Exists(resposta));
            });
        }

        [Theory]
        [InlineData("MS")] // wrapper messages
        [InlineData("MG")] // its own operation names
        public void Servidores_de_outra_forma(string uf)
        {
            string chave = Lote(out string nRec, Destinatario, uf);
            ReciboAutoriza(nRec, chave, uf);
        }

        [Theory]
        [InlineData("", "NFeStatusServico", "cert", Enums.RetCodes.R_NO_XMLSOURCE_FILE)]
        [InlineData("falta", "NFeStatusServico", "cert", Enums.RetCodes.R_NO_XMLSOURCE_FILE)]
        [InlineData("ok", "", "cert", Enums.RetCodes.R_NO_SERVICENAME)]
        [InlineData("ok", "NFeStatusServico", "", Enums.RetCodes.R_INVALID_CERTIF_LOCATION)]
        [InlineData("ok", "NFeStatusServico", "0BADC0FFEE", Enums.RetCodes.R_CERTIF_NOT_LOADED)]
        public void Erros_de_entrada(string arquivo, string servico, string serie, Enums.RetCodes codigo)
        {
            string ok = Ambiente.Arquivo("status.xml", Status);
            // 'ok' is a real status request, 'falta' is a path beside it that is never created,
            // and anything else gives an empty path. 'cert' selects the test certificate.
            string caminho = arquivo == "ok" ? ok : arquivo == "falta" ? ok + ".falta" : "";
            Assert.Equal("", Chamar(servico, "SP", caminho, serie == "cert" ? Ambiente.Serie : serie, out _, out int erro, out string mensagem));
            Assert.Equal((int)codigo, erro);
            Assert.False(string.IsNullOrEmpty(mensagem));
            // No failing row may leave a reply file.
            Assert.False(File.Exists(ok + ".response.xml"));
        }

        [Fact]
        public void Sem_internet_nada_e_enviado()
        {
            string arquivo = Ambiente.Arquivo("status.xml", Status);
            SemResolver(() =>
            {
                // semInternet goes in false and comes back true, with an empty result and no reply
                // file.
                Assert.Equal("", Chamar("NFeStatusServico", "SP", arquivo, Ambiente.Serie, out bool semInternet, out _, out _));
                Assert.True(semInternet);
                Assert.False(File.Exists(arquivo + ".response.xml"));
            });
        }

        [Fact]
        public void Servico_desconhecido()
        {
            string arquivo = Ambiente.Arquivo("status.xml", Status);
            Assert.Equal("", Chamar("NFeQualquer", "SP", arquivo, Ambiente.Serie, out _, out int erro, out string mensagem));
            Assert.Equal((int)Enums.RetCodes.R_INVALID_SERVICENAME, erro);
            Assert.StartsWith("Nome do Serviço não é um nome válido", mensagem);
        }
    }
}
