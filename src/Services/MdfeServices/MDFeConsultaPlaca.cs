/*
 * Queries the national MDF-e service for unclosed manifests over SOAP 1.2, using the homologation
 * or production URL. The XML node is sent only when the model is 58 and the ping finds the service
 * reachable. Results come back through the ref parameters. r_urlServico and r_semInternet are
 * always set. On a skipped call the other ref parameters keep whatever the caller passed in.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Xml;

namespace DordaLia.Services.MdfeServices
{
    /// <summary>
    /// Asks the national service for the transport manifests of an emitter that are not closed yet.
    /// </summary>
    public class MDFeConsultaPlaca
    {
        public static void ConsultaPlaca(
            string p_modeloDocumentoFiscal,
            bool p_homologacao,
            string p_uf,
            X509Certificate2 p_certificado,
            WebProxy p_proxy,
            XmlNode p_xmlAEnviar,
            ref string r_urlServico,
            ref bool r_semInternet,
            ref int r_wsTimeOut,
            ref XmlNode r_respostaWS,
            ref string r_metodoInvocado)
        {
            // Same steps as MDFeRecepcao.Recepcao, but the document goes as an XML node.
            int modeloDocumento = System.Convert.ToInt32(p_modeloDocumentoFiscal);
            r_urlServico = p_homologacao == true ? Url.Nacional_MDFe_H_MDFeConsNaoEnc : Url.Nacional_MDFe_P_MDFeConsNaoEnc;
            r_semInternet = Ping.SemInternet(r_urlServico);

            if (modeloDocumento == (int)Enums.Modelo.Modelo58 && !r_semInternet)
            {
                var WSServico = new MDFeConsNaoEncWebReference.MDFeConsNaoEnc();
                var cabec = new MDFeConsNaoEncWebReference.mdfeCabecMsg();
                cabec.cUF = p_uf;
                cabec.versaoDados = "3.00";
                WSServico.mdfeCabecMsgValue = cabec;
                // The client must use SOAP 1.2, matching the Soap12 binding of the web reference.
                WSServico.SoapVersion = SoapProtocolVersion.Soap12;
                WSServico.Url = r_urlServico;
                WSServico.ClientCertificates.Add(p_certificado);
                // Reports the client's default Timeout, since no timeout is set here.
                r_wsTimeOut = WSServico.Timeout;
                if (p_proxy != null)
                {
                    // The proxy is changed only when one is given; otherwise the client's default
                    // proxy handling stays in place.
                    WSServico.Proxy = p_proxy;
                }
                // The call is synchronous, and SOAP faults or network errors propagate to the
                // caller.
                r_respostaWS = WSServico.mdfeConsNaoEnc(p_xmlAEnviar);
                r_metodoInvocado = WSServico.ToString();
            }
        }
    }
}
