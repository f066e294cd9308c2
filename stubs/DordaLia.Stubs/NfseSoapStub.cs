// Stand-in: the SOAP 1.1 side of the NFS-e provider of src/ServiceReference1 (contracts INFSEGeracao,
// INFSeDeclaracao, INFSeIntegracaoDEISS and INFSEConsultas), on /nfse. It reads the XML text the request
// carries and answers in that operation's reply message with a protocol number it makes, the operation
// and the root element of the XML it got.
using System;
using System.Net;
using System.Security;
using System.Threading;
using System.Xml;

namespace DordaLia.Stubs
{
    internal static class NfseSoapStub
    {
        private const string Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Tempuri = "http://tempuri.org/";
        // INFSEGeracao replies whose member is <message>Result; its other replies use <message>ResponseResult.
        private static readonly string[] SoResult = { "RecepcionarLoteRps", "EnviarLoteRpsSincrono", "CancelarNfse", "SubstituirNfse" };
        private static int protocolo;

        public static void Handle(HttpListenerContext ctx)
        {
            var envelope = new XmlDocument();
            envelope.LoadXml(StubServer.ReadBody(ctx));
            var ns = new XmlNamespaceManager(envelope.NameTable);
            ns.AddNamespace("s", Soap11);
            var pedido = (XmlElement)envelope.SelectSingleNode("/s:Envelope/s:Body/*", ns);
            var cabecalho = envelope.SelectSingleNode("/s:Envelope/s:Header/*", ns);
            string[] acao = (ctx.Request.Headers["SOAPAction"] ?? "").Trim('"').Split('/');
            string contrato = acao[acao.Length - 2], operacao = acao[acao.Length - 1];

            // The reply is named after the request message (EnviarLoteDeclaracaoNotaReceive ->
            // EnviarLoteDeclaracaoNotaResponse); INFSeDeclaracao answers WebServiceResponse.
            string nome = pedido.LocalName.EndsWith("Receive") ? pedido.LocalName.Substring(0, pedido.LocalName.Length - 7) : pedido.LocalName;
            string resposta = nome + "Response", membro;
            switch (contrato)
            {
                case "INFSeDeclaracao": resposta = "WebServiceResponse"; membro = "response"; break;
                case "INFSEGeracao": membro = nome + (Array.IndexOf(SoResult, nome) >= 0 ? "Result" : "ResponseResult"); break;
                default: membro = nome + "Result"; break; // INFSEConsultas, INFSeIntegracaoDEISS
            }

            var xml = new XmlDocument();
            xml.LoadXml(pedido.SelectSingleNode("*").InnerText);
            string resultado = string.Format("<Resposta><Operacao>{0}</Operacao><Protocolo>{1:D10}</Protocolo><Recebido>{2}</Recebido></Resposta>",
                operacao, Interlocked.Increment(ref protocolo), xml.DocumentElement.LocalName);

            string cabecalhoResposta = cabecalho == null ? "" : string.Format("<s:Header><{0} xmlns=\"{1}\" /></s:Header>", cabecalho.LocalName, Tempuri);
            StubServer.Write(ctx, 200, "text/xml; charset=utf-8", string.Format(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"{0}\">{1}<s:Body><{2} xmlns=\"{3}\"><{4}>{5}</{4}></{2}></s:Body></s:Envelope>",
                Soap11, cabecalhoResposta, resposta, Tempuri, membro, SecurityElement.Escape(resultado)));
        }
    }
}
