// Stand-in: the national MDF-e services (reception, batch result, events, situation, status and
// the not-closed query). It computes each reply from the request and keeps, while it runs, the
// MDF-e it authorized, their receipts and the cancellations and closures registered on them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

namespace DordaLia.Stubs
{
    /// <summary>
    /// Answers each MDF-e request by the name of its root element, inside one lock that guards the
    /// static maps and the counter used by Numero across pool threads. Autorizar marks every MDF-e
    /// it is given as authorized (Situacao 100), keyed by its access key, with no checks. A receipt
    /// maps to the keys of its batch. Cancellation and closure events then move a stored MDF-e to
    /// 101 or 132, which the situation and not-closed queries read back.
    /// </summary>
    internal static class MdfeStub
    {
        private const string Ns = "http://www.portalfiscal.inf.br/mdfe";
        private const string VerAplic = "DordaLia-Stub";

        private class Mdfe { public string Chave, Cnpj, TpAmb, NProt, DhRecbto, DigVal; public int Situacao = 100; }

        private static readonly object trava = new object();
        private static readonly Dictionary<string, Mdfe> mdfes = new Dictionary<string, Mdfe>();
        private static readonly Dictionary<string, List<string>> recibos = new Dictionary<string, List<string>>();
        private static long sequencia;

        public static string Responder(XmlElement documento, string cUF)
        {
            lock (trava)
            {
                string tpAmb = Texto(documento, "tpAmb");
                switch (documento.LocalName)
                {
                    case "MDFe":
                        {
                            var m = Autorizar(documento);
                            return Raiz("retMDFe", Campos("tpAmb", tpAmb, "cUF", m.Chave.Substring(0, 2), "verAplic", VerAplic, "cStat", "104", "xMotivo", "Arquivo Processado") + Protocolo(m));
                        }
                    case "enviMDFe":
                        {
                            string uf = cUF ?? Texto(documento, "cUF");
                            string nRec = Numero(uf, "1");
                            // Every MDF-e in the batch is authorized before the receipt is
                            // returned, so a later consReciMDFe on that receipt already lists all
                            // their protocols.
                            recibos[nRec] = documento.GetElementsByTagName("MDFe", Ns).Cast<XmlElement>().Select(e => Autorizar(e).Chave).ToList();
                            return Raiz("retEnviMDFe", Campos("tpAmb", tpAmb, "cUF", uf, "verAplic", VerAplic, "cStat", "103", "xMotivo", "Arquivo recebido com sucesso")
                                + "<infRec>" + Campos("nRec", nRec, "dhRecbto", Agora(), "tMed", "1") + "</infRec>");
                        }
                    case "consReciMDFe":
                        {
                            string nRec = Texto(documento, "nRec");
                            if (!recibos.TryGetValue(nRec, out var chaves))
                                return Raiz("retConsReciMDFe", Campos("tpAmb", tpAmb, "verAplic", VerAplic, "nRec", nRec, "cStat", "106", "xMotivo", "Arquivo não localizado", "cUF", cUF));
                            return Raiz("retConsReciMDFe", Campos("tpAmb", tpAmb, "verAplic", VerAplic, "nRec", nRec, "cStat", "104", "xMotivo", "Arquivo processado", "cUF", cUF)
                                + string.Concat(chaves.Select(c => Protocolo(mdfes[c]))));
                        }
                    case "eventoMDFe":
                        {
                            string chave = Texto(documento, "chMDFe"), tpEvento = Texto(documento, "tpEvento"), cOrgao = Texto(documento, "cOrgao");
                            string cStat = "135", xMotivo = "Evento registrado e vinculado a MDF-e", nProt = null;
                            if (!mdfes.TryGetValue(chave, out var m))
                            {
                                cStat = "217";
                                xMotivo = "Rejeição: MDF-e não consta na base de dados da SEFAZ";
                            }
                            else
                            {
                                nProt = Numero(cOrgao, "9");
                                // Any other event type is still answered 135, but the MDF-e keeps
                                // its current Situacao.
                                if (tpEvento == "110111") m.Situacao = 101;
                                if (tpEvento == "110112") m.Situacao = 132;
                            }
                            string xEvento = tpEvento == "110111" ? "Cancelamento" : tpEvento == "110112" ? "Encerramento" : Texto(documento, "descEvento");
                            return Raiz("retEventoMDFe", "<infEvento>" + Campos("tpAmb", tpAmb, "verAplic", VerAplic, "cOrgao", cOrgao, "cStat", cStat, "xMotivo", xMotivo,
                                "chMDFe", chave, "tpEvento", tpEvento, "xEvento", xEvento, "nSeqEvento", Texto(documento, "nSeqEvento"), "dhRegEvento", Agora(), "nProt", nProt) + "</infEvento>");
                        }
                    case "consSitMDFe":
                        {
                            string chave = Texto(documento, "chMDFe");
                            string ufChave = chave.Length >= 2 ? chave.Substring(0, 2) : cUF;
                            if (!mdfes.TryGetValue(chave, out var m))
                                return Raiz("retConsSitMDFe", Campos("tpAmb", tpAmb, "verAplic", VerAplic, "cStat", "217", "xMotivo", "Rejeição: MDF-e não consta na base de dados da SEFAZ", "cUF", ufChave));
                            string xMotivo = m.Situacao == 101 ? "Cancelamento de MDF-e homologado" : m.Situacao == 132 ? "Encerramento de MDF-e homologado" : "Autorizado o uso do MDF-e";
                            return Raiz("retConsSitMDFe", Campos("tpAmb", tpAmb, "verAplic", VerAplic, "cStat", m.Situacao.ToString(), "xMotivo", xMotivo, "cUF", ufChave) + Protocolo(m));
                        }
                    case "consStatServMDFe":
                        return Raiz("retConsStatServMDFe", Campos("tpAmb", tpAmb, "verAplic", VerAplic, "cStat", "107", "xMotivo", "Serviço em Operação", "cUF", cUF, "dhRecbto", Agora(), "tMed", "1"));
                    case "consMDFeNaoEnc":
                        {
                            string cnpj = Texto(documento, "CNPJ");
                            // Only MDF-e still at 100 count as not closed, so a cancelled (101) or
                            // closed (132) one drops out of this list.
                            var abertos = mdfes.Values.Where(m => m.Cnpj == cnpj && m.Situacao == 100).ToList();
                            string corpo = abertos.Count > 0
                                ? Campos("tpAmb", tpAmb, "verAplic", VerAplic, "cStat", "111", "xMotivo", "Consulta MDF-e não encerrados localizou MDF-e nessa situação", "cUF", cUF)
                                : Campos("tpAmb", tpAmb, "verAplic", VerAplic, "cStat", "112", "xMotivo", "Consulta MDF-e não encerrados não localizou MDF-e nessa situação", "cUF", cUF);
                            return Raiz("retConsMDFeNaoEnc", corpo + string.Concat(abertos.Select(m => "<infMDFe>" + Campos("chMDFe", m.Chave, "nProt", m.NProt) + "</infMDFe>")));
                        }
                    default:
                        // StubServer turns this exception into an HTTP 500 reply.
                        throw new NotSupportedException("Documento MDF-e não tratado: " + documento.LocalName);
                }
            }
        }

        // Records an MDF-e as authorized (the key is the infMDFe Id without "MDFe").
        private static Mdfe Autorizar(XmlElement mdfe)
        {
            var inf = (XmlElement)mdfe.GetElementsByTagName("infMDFe", Ns)[0];
            string chave = inf.GetAttribute("Id").Replace("MDFe", "");
            var emit = (XmlElement)mdfe.GetElementsByTagName("emit", Ns)[0];
            var m = new Mdfe
            {
                Chave = chave, TpAmb = Texto(mdfe, "tpAmb"), Cnpj = emit == null ? null : Texto(emit, "CNPJ"),
                NProt = Numero(chave.Substring(0, 2), "9"), DhRecbto = Agora(),
                DigVal = mdfe.GetElementsByTagName("DigestValue", "http://www.w3.org/2000/09/xmldsig#").Cast<XmlNode>().FirstOrDefault()?.InnerText,
            };
            // A repeated key is not rejected: it overwrites the earlier entry with a new protocol
            // and resets Situacao to 100.
            mdfes[chave] = m;
            return m;
        }

        private static string Protocolo(Mdfe m) =>
            "<protMDFe versao=\"3.00\"><infProt Id=\"MDFe" + m.NProt + "\">" + Campos("tpAmb", m.TpAmb, "verAplic", VerAplic, "chMDFe", m.Chave, "dhRecbto", m.DhRecbto,
                "nProt", m.NProt, "digVal", m.DigVal, "cStat", "100", "xMotivo", "Autorizado o uso do MDF-e") + "</infProt></protMDFe>";

        // 15 digits: a type digit, the state code, the year and a sequence.
        private static string Numero(string uf, string tipo) =>
            tipo + (uf ?? "").PadLeft(2, '0') + DateTime.Now.ToString("yy") + (++sequencia).ToString("D10");

        private static string Agora() => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");

        private static string Texto(XmlElement e, string nome) => e.GetElementsByTagName(nome, Ns).Cast<XmlNode>().FirstOrDefault()?.InnerText;

        private static string Raiz(string nome, string conteudo) => "<" + nome + " xmlns=\"" + Ns + "\" versao=\"3.00\">" + conteudo + "</" + nome + ">";

        // Name/value pairs as elements; a null value leaves its element out.
        private static string Campos(params string[] pares)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < pares.Length; i += 2)
                if (pares[i + 1] != null)
                    sb.Append('<').Append(pares[i]).Append('>').Append(System.Security.SecurityElement.Escape(pares[i + 1])).Append("</").Append(pares[i]).Append('>');
            return sb.ToString();
        }
    }
}
