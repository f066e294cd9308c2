// Stand-in: the SOAP 1.2 side of the SEFAZ services (NF-e, NFC-e, CT-e, MDF-e). It takes the
// document out of the request, has NfeStub or MdfeStub compute the reply, and answers inside the
// element that the library's proxy reads. The path only carries the original host and path.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Xml;

namespace DordaLia.Stubs
{
    internal static class SefazStub
    {
        private const string Soap12 = "http://www.w3.org/2003/05/soap-envelope";

        public static void Handle(HttpListenerContext ctx)
        {
            var envelope = new XmlDocument();
            envelope.LoadXml(StubServer.ReadBody(ctx));
            var ns = new XmlNamespaceManager(envelope.NameTable);
            ns.AddNamespace("s", Soap12);
            var pedido = (XmlElement)envelope.SelectSingleNode("/s:Envelope/s:Body/*", ns);
            var cabecalho = envelope.SelectSingleNode("/s:Envelope/s:Header/*[local-name()='mdfeCabecMsg']/*[local-name()='cUF']", ns);

            // nfeDadosMsg / mdfeDadosMsg hold the document; a wrapped operation holds the message
            // element (nfeDadosMsg, cteDadosMsg) inside it.
            bool embrulhado = !pedido.LocalName.EndsWith("DadosMsg");
            XmlElement dados = embrulhado ? (XmlElement)pedido.SelectSingleNode("*") : pedido;
            XmlElement documento = dados.SelectSingleNode("*") as XmlElement ?? Descompactar(dados.InnerText);

            string resposta = documento.NamespaceURI == "http://www.portalfiscal.inf.br/mdfe"
                ? MdfeStub.Responder(documento, cabecalho?.InnerText)
                : NfeStub.Responder(documento);

            string corpo;
            if (embrulhado)
                corpo = string.Format("<{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response>", pedido.LocalName, pedido.NamespaceURI, resposta);
            else if (pedido.LocalName == "nfeDadosMsg")
                corpo = string.Format("<nfeResultMsg xmlns=\"{0}\">{1}</nfeResultMsg>", pedido.NamespaceURI, resposta);
            else
                corpo = string.Format("<{0}Result xmlns=\"{1}\">{2}</{0}Result>", Operacao(ctx), pedido.NamespaceURI, resposta);

            StubServer.Write(ctx, 200, "application/soap+xml; charset=utf-8",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + Soap12 + "\"><soap:Body>" + corpo + "</soap:Body></soap:Envelope>");
        }

        // The operation is the last segment of the SOAP 1.2 action in the content type.
        private static string Operacao(HttpListenerContext ctx)
        {
            string tipo = ctx.Request.ContentType;
            string acao = tipo.Substring(tipo.IndexOf("action=", StringComparison.OrdinalIgnoreCase) + 7).Split(';')[0].Trim().Trim('"');
            return acao.Substring(acao.LastIndexOf('/') + 1);
        }

        // MDF-e synchronous reception sends the document as gzip bytes in base64 text.
        private static XmlElement Descompactar(string base64)
        {
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(base64.Trim())), CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
            {
                var doc = new XmlDocument();
                doc.LoadXml(reader.ReadToEnd());
                return doc.DocumentElement;
            }
        }
    }
}
