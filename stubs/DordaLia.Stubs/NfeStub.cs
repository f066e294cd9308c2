// Stand-in: computes the documents that the SEFAZ NF-e, NFC-e and CT-e services return (authorization,
// receipt query, status, voiding of numbers, protocol query, events, DF-e distribution) from the
// request document. While it runs it keeps the NF-e it authorized and the events registered on them.
// No schema or signature checks.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace DordaLia.Stubs
{
    /// <summary>
    /// Parses each request into an XElement inside one lock and answers by the name of its root
    /// element. Autorizar stores every NF-e of a batch as authorized, with a protocol and a rising
    /// NSU. consReciNFe finds the stored notes by receipt, consSitNFe by key, and distDFeInt by
    /// recipient CNPJ. consSitNFe reports 101 once a 110111 event is stored. Receipts and protocols
    /// draw on the same counter, sequencia, so their sequence parts interleave.
    /// </summary>
    internal static class NfeStub
    {
        private const string VerAplic = "DordaLiaStub_1.0";
        private static readonly XNamespace NfeNs = "http://www.portalfiscal.inf.br/nfe";
        private static readonly object trava = new object();
        private static readonly Dictionary<string, Nota> notas = new Dictionary<string, Nota>();
        private static long sequencia, nsu;

        private class Nota
        {
            public string Chave, Recibo, Emitente, Destinatario;
            public long Nsu;
            public XElement NFe, Prot;
            public List<XElement> Eventos = new List<XElement>();
        }

        public static string Responder(XmlElement documento)
        {
            lock (trava)
            {
                XElement d = XElement.Parse(documento.OuterXml, LoadOptions.PreserveWhitespace);
                XNamespace ns = d.Name.Namespace;
                string tpAmb = Texto(d, "tpAmb"), cUF = Texto(d, "cUF");
                XElement resposta;
                switch (d.Name.LocalName)
                {
                    case "enviNFe":
                        string nRec = cUF + "1" + (++sequencia).ToString("D12");
                        // Every note is authorized here whatever indSinc says. In the asynchronous
                        // case the receipt's query therefore finds them all at once.
                        var prots = d.Elements(ns + "NFe").Select(n => Autorizar(n, nRec)).ToList();
                        resposta = Texto(d, "indSinc") == "1"
                            ? Doc(ns, "retEnviNFe", "4.00", prots, "tpAmb", tpAmb, "verAplic", VerAplic, "cStat", "104", "xMotivo", "Lote processado", "cUF", cUF, "dhRecbto", Agora())
                            : Doc(ns, "retEnviNFe", "4.00", new XElement(ns + "infRec", Campos(ns, "nRec", nRec, "tMed", "1")),
                                  "tpAmb", tpAmb, "verAplic", VerAplic, "cStat", "103", "xMotivo", "Lote recebido com sucesso", "cUF", cUF, "dhRecbto", Agora());
                        break;
                    case "consReciNFe":
                        string recibo = Texto(d, "nRec");
                        var lote = notas.Values.Where(n => n.Recibo == recibo).Select(n => n.Prot).ToList();
                        resposta = Doc(ns, "retConsReciNFe", "4.00", lote, "tpAmb", tpAmb, "verAplic", VerAplic, "nRec", recibo,
                            "cStat", lote.Any() ? "104" : "106", "xMotivo", lote.Any() ? "Lote processado" : "Lote não localizado",
                            "cUF", recibo.Substring(0, 2), "dhRecbto", Agora());
                        break;
                    case "consStatServ":
                        resposta = Doc(ns, "retConsStatServ", "4.00", null, "tpAmb", tpAmb, "verAplic", VerAplic, "cStat", "107",
                            "xMotivo", "Serviço em Operação", "cUF", cUF, "dhRecbto", Agora(), "tMed", "1");
                        break;
                    case "inutNFe":
                        resposta = new XElement(ns + "retInutNFe", new XAttribute("versao", "4.00"), new XElement(ns + "infInut",
                            Campos(ns, "tpAmb", tpAmb, "verAplic", VerAplic, "cStat", "102", "xMotivo", "Inutilização de número homologado", "cUF", cUF,
                                "ano", Texto(d, "ano"), "CNPJ", Texto(d, "CNPJ"), "mod", Texto(d, "mod"), "serie", Texto(d, "serie"), "nNFIni", Texto(d, "nNFIni"),
                                "nNFFin", Texto(d, "nNFFin"), "dhRecbto", Agora(), "nProt", Protocolo(cUF))));
                        break;
                    case "consSitNFe":
                        string chave = Texto(d, "chNFe");
                        notas.TryGetValue(chave, out Nota nota);
                        bool cancelada = nota != null && nota.Eventos.Any(e => Texto(e, "tpEvento") == "110111");
                        resposta = Doc(ns, "retConsSitNFe", "4.00", nota == null ? null : new[] { nota.Prot }.Concat(nota.Eventos),
                            "tpAmb", tpAmb, "verAplic", VerAplic,
                            "cStat", nota == null ? "217" : cancelada ? "101" : "100",
                            "xMotivo", nota == null ? "Rejeição: NF-e não consta na base de dados da SEFAZ" : cancelada ? "Cancelamento de NF-e homologado" : "Autorizado o uso da NF-e",
                            "cUF", chave.Substring(0, 2), "dhRecbto", Agora(), "chNFe", chave);
                        break;
                    case "envEvento":
                        var retornos = d.Elements(ns + "evento").Select(e => Evento(ns, e)).ToList();
                        resposta = Doc(ns, "retEnvEvento", "1.00", retornos, "idLote", Texto(d, "idLote"), "tpAmb", tpAmb, "verAplic", VerAplic,
                            "cOrgao", Texto(d, "cOrgao"), "cStat", "128", "xMotivo", "Lote de evento processado");
                        break;
                    case "distDFeInt":
                        // NF-e addressed to that CNPJ, by last NSU, one NSU or key. The stand-in
                        // authorizes no CT-e, so the CT-e distribution finds none past the request's NSU.
                        string cnpj = Texto(d, "CNPJ") ?? Texto(d, "CPF"), ult = Texto(d, "ultNSU"), um = Texto(d, "NSU"), ch = Texto(d, "chNFe");
                        var doDestinatario = ns == NfeNs ? notas.Values.Where(n => n.Destinatario == cnpj).ToList() : new List<Nota>();
                        // Example: if this CNPJ has notes at NSU 4 and 5, ultNSU "3" returns both,
                        // with ultNSU 5 and maxNSU 5. ultNSU "5" returns none (137), keeping
                        // ultNSU 5. At most 50 documents are returned per reply.
                        var achados = doDestinatario.Where(n => ult != null ? n.Nsu > long.Parse(ult) : um != null ? n.Nsu == long.Parse(um) : n.Chave == ch)
                            .OrderBy(n => n.Nsu).Take(50).ToList();
                        long ultimo = achados.Any() ? achados.Last().Nsu : long.Parse(ult ?? um ?? "0");
                        long maximo = Math.Max(ultimo, doDestinatario.Select(n => n.Nsu).DefaultIfEmpty(0).Max());
                        var docs = achados.Select(n => new XElement(ns + "docZip", new XAttribute("NSU", n.Nsu.ToString("D15")), new XAttribute("schema", "procNFe_v4.00.xsd"),
                            Zip(new XElement(ns + "nfeProc", new XAttribute("versao", "4.00"), n.NFe, n.Prot).ToString(SaveOptions.DisableFormatting))));
                        resposta = Doc(ns, "retDistDFeInt", (string)d.Attribute("versao"), achados.Any() ? new XElement(ns + "loteDistDFeInt", docs) : null,
                            "tpAmb", tpAmb, "verAplic", VerAplic, "cStat", achados.Any() ? "138" : "137",
                            "xMotivo", achados.Any() ? "Documento(s) localizado(s)" : "Nenhum documento localizado",
                            "dhResp", Agora(), "ultNSU", ultimo.ToString("D15"), "maxNSU", maximo.ToString("D15"));
                        break;
                    default:
                        throw new NotSupportedException(d.Name.ToString());
                }
                return resposta.ToString(SaveOptions.DisableFormatting);
            }
        }

        // Authorizes one NF-e of a batch (key = infNFe Id without "NFe") and returns its protNFe.
        private static XElement Autorizar(XElement nfe, string nRec)
        {
            XNamespace ns = nfe.Name.Namespace;
            XElement inf = nfe.Element(ns + "infNFe");
            string chave = ((string)inf.Attribute("Id")).Substring(3);
            var prot = new XElement(ns + "protNFe", new XAttribute("versao", "4.00"), new XElement(ns + "infProt",
                Campos(ns, "tpAmb", Texto(inf, "tpAmb"), "verAplic", VerAplic, "chNFe", chave, "dhRecbto", Agora(), "nProt", Protocolo(chave.Substring(0, 2)),
                    "digVal", Texto(nfe, "DigestValue"), "cStat", "100", "xMotivo", "Autorizado o uso da NF-e")));
            // A repeated key is not rejected: it replaces the stored note, taking a new NSU and
            // dropping its earlier events.
            notas[chave] = new Nota
            {
                Chave = chave, Recibo = nRec, NFe = nfe, Prot = prot, Nsu = ++nsu,
                Emitente = inf.Element(ns + "emit")?.Element(ns + "CNPJ")?.Value,
                Destinatario = inf.Element(ns + "dest")?.Element(ns + "CNPJ")?.Value,
            };
            return prot;
        }

        // Registers one event: 135 on a key it authorized (kept for later queries), 136 otherwise.
        private static XElement Evento(XNamespace ns, XElement evento)
        {
            string chave = Texto(evento, "chNFe");
            notas.TryGetValue(chave, out Nota nota);
            var ret = new XElement(ns + "retEvento", new XAttribute("versao", "1.00"), new XElement(ns + "infEvento",
                Campos(ns, "tpAmb", Texto(evento, "tpAmb"), "verAplic", VerAplic, "cOrgao", Texto(evento, "cOrgao"), "cStat", nota != null ? "135" : "136",
                    "xMotivo", nota != null ? "Evento registrado e vinculado a NF-e" : "Evento registrado, mas não vinculado a NF-e",
                    "chNFe", chave, "tpEvento", Texto(evento, "tpEvento"), "xEvento", Texto(evento, "descEvento"), "nSeqEvento", Texto(evento, "nSeqEvento"),
                    "dhRegEvento", Agora(), "nProt", Protocolo(chave.Substring(0, 2)))));
            nota?.Eventos.Add(new XElement(ns + "procEventoNFe", new XAttribute("versao", "1.00"), evento, ret));
            return ret;
        }

        private static XElement Doc(XNamespace ns, string raiz, string versao, object depois, params string[] pares)
        {
            return new XElement(ns + raiz, new XAttribute("versao", versao), Campos(ns, pares), depois);
        }

        // Elements from name/value pairs, leaving out the null values.
        private static IEnumerable<XElement> Campos(XNamespace ns, params string[] pares)
        {
            for (int i = 0; i < pares.Length; i += 2)
                if (pares[i + 1] != null) yield return new XElement(ns + pares[i], pares[i + 1]);
        }

        private static string Texto(XElement e, string nome)
        {
            return e.Descendants().FirstOrDefault(x => x.Name.LocalName == nome)?.Value;
        }

        private static string Protocolo(string cUF)
        {
            return "1" + cUF + DateTime.Now.ToString("yy") + (++sequencia).ToString("D10");
        }

        private static string Agora()
        {
            return DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:sszzz");
        }

        private static string Zip(string xml)
        {
            var saida = new MemoryStream();
            using (var gzip = new GZipStream(saida, CompressionMode.Compress))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(xml);
                gzip.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(saida.ToArray());
        }
    }
}
