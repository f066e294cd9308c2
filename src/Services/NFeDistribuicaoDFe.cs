/*
 * Sends one XML request to the AN NFe distribution service and reports the outcome through ref
 * parameters. NFeDistribuicaoDFe1 takes one of two Url constants by p_homologacao and asks
 * Ping.SemInternet about it. Only when that returns false does it set the URL, certificate and
 * optional proxy on a SOAP 1.2 client and call nfeDistDFeInteresse. DisposeWS releases the client
 * on both paths.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Xml;

namespace DordaLia.Services
{
    internal class NFeDistribuicaoDFe
    {
        public static void NFeDistribuicaoDFe1(bool p_homologacao, X509Certificate2 p_certificado, WebProxy p_proxy,
                                               XmlNode p_xmlAEnviar,
                                               ref string r_urlServico, ref bool r_semInternet,
                                               ref int r_wsTimeOut, ref XmlNode r_respostaWS, ref string r_metodoInvocado)
        {
            WebReferences.NFeDistribuicaoDFe.AN.NFeDistribuicaoDFe wsObj = null;

            wsObj = new WebReferences.NFeDistribuicaoDFe.AN.NFeDistribuicaoDFe();
            wsObj.SoapVersion = SoapProtocolVersion.Soap12;
            if (p_homologacao == true)
            {
                r_urlServico = Url.AN_NFe_H_NFeDistribuicaoDFe;
            }
            else
            {
                r_urlServico = Url.AN_NFe_P_NFeDistribuicaoDFe;
            }
            r_semInternet = Ping.SemInternet(r_urlServico);
            // On a true result, only r_urlServico and r_semInternet are written; the other ref
            // outputs keep the caller's values.
            if (r_semInternet == false)
            {
                wsObj.Url = r_urlServico;
                wsObj.ClientCertificates.Add(p_certificado);

                if (p_proxy != null)
                {
                    wsObj.Proxy = p_proxy;
                }

                r_wsTimeOut = wsObj.Timeout;
                // An exception from this call propagates, leaving r_respostaWS and
                // r_metodoInvocado unchanged.
                r_respostaWS = wsObj.nfeDistDFeInteresse(p_xmlAEnviar);
                r_metodoInvocado = wsObj.ToString();
            }

            DisposeWS(ref wsObj);
        }

        /// <summary>
        /// Disposes the client and nulls the caller's reference; null input is ignored and Dispose
        /// exceptions are swallowed.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeDistribuicaoDFe.AN.NFeDistribuicaoDFe wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch
            {
            }
        }//DisposeWS
    }
}
