/*
 * Calls each generated NFS-e SOAP client against a local HTTP endpoint under /nfse and checks the
 * reply it returns. Endereco builds the endpoint address for a service name, and Confere matches
 * the reply against one fixed pattern. Three tests go through the generated client classes, and
 * one goes through a ChannelFactory with the request and response message types.
 */
using System.ServiceModel;
using DordaLia.ServiceReference1;
using Xunit;

namespace DordaLia.Tests
{
    /// <summary>The NFS-e SOAP clients against the stand-in on /nfse.</summary>
    public class ServiceReference1Tests
    {
        /// <summary>
        /// Gets the address for a service name, so "geracao" becomes UrlBase + "/nfse/geracao".
        /// Serie is read first so the endpoint is up before the URL is used.
        /// </summary>
        private static EndpointAddress Endereco(string servico)
        {
            _ = Ambiente.Serie; // starts the stand-in
            return new EndpointAddress(Ambiente.UrlBase + "/nfse/" + servico);
        }

        // The stand-in answers with the operation, a protocol it makes and the root of the XML it got.
        private static void Confere(string operacao, string raiz, string resultado) =>
            Assert.Matches("^<Resposta><Operacao>" + operacao + "</Operacao><Protocolo>\\d{10}</Protocolo><Recebido>" + raiz + "</Recebido></Resposta>$", resultado);

        /// <summary>
        /// The reply must match exactly, for example
        /// "&lt;Resposta&gt;&lt;Operacao&gt;GerarNfse&lt;/Operacao&gt;&lt;Protocolo&gt;0123456789&lt;/Protocolo&gt;&lt;Recebido&gt;GerarNfseEnvio&lt;/Recebido&gt;&lt;/Resposta&gt;",
        /// with a protocol of exactly ten digits.
        /// </summary>
        [Fact]
        public void NFSEGeracaoClient_GerarNfse()
        {
            // The header goes by ref, so it has to be a local variable.
            var cabecalho = new Cabecalho();
            using (var cliente = new NFSEGeracaoClient(new BasicHttpBinding(), Endereco("geracao")))
                Confere("GerarNfse", "GerarNfseEnvio", cliente.GerarNfse(ref cabecalho, "<GerarNfseEnvio><Rps /></GerarNfseEnvio>"));
        }

        [Fact]
        public void NFSeDeclaracaoClient_EnviarDeclaracaoNota()
        {
            var cabecalho = new Cabecalho();
            using (var cliente = new NFSeDeclaracaoClient(new BasicHttpBinding(), Endereco("declaracao")))
                Confere("EnviarDeclaracaoNota", "DeclaracaoNota", cliente.EnviarDeclaracaoNota(ref cabecalho, "<DeclaracaoNota><Nota /></DeclaracaoNota>"));
        }

        [Fact]
        public void NFSeIntegracaoDEISSClient_ConsultarNFSeDEISS()
        {
            // This operation takes only the XML and no header.
            using (var cliente = new NFSeIntegracaoDEISSClient(new BasicHttpBinding(), Endereco("deiss")))
                Confere("ConsultarNFSeDEISS", "ConsultaNFSeDEISS", cliente.ConsultarNFSeDEISS("<ConsultaNFSeDEISS><Numero>7</Numero></ConsultaNFSeDEISS>"));
        }

        [Fact]
        public void INFSEConsultas_ConsultarNfse_PorChannelFactory()
        {
            // Disposing the factory also closes the channel that CreateChannel makes here.
            using (var fabrica = new ChannelFactory<INFSEConsultas>(new BasicHttpBinding(), Endereco("consultas")))
            {
                // The request wraps the header and the XML in one message object, and the reply
                // text is read from ConsultarNfseResult.
                var pedido = new ConsultarNfse { cabecalho = new Cabecalho(), xmlEnvio = "<ConsultarNfseEnvio><Prestador /></ConsultarNfseEnvio>" };
                Confere("ConsultarNfse", "ConsultarNfseEnvio", fabrica.CreateChannel().ConsultarNfse(pedido).ConsultarNfseResult);
            }
        }
    }
}
