/*
 * Sends one XML request to the AN CTe distribution service and reports the outcome through ref
 * parameters. CTeDistribuicaoDFe1 picks one of two Url constants by p_homologacao and asks
 * Ping.SemInternet about that URL. Only when the check returns false does it set the URL,
 * certificate and optional proxy on a SOAP 1.2 client and call cteDistDFeInteresse. DisposeWS
 * releases the client on both paths.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Xml;

namespace DordaLia.Services
{
    internal class CTeDistribuicaoDFe
    {
        public static void CTeDistribuicaoDFe1(bool p_homologacao,
                                               X509Certificate2 p_certificado,
                                               WebProxy p_proxy,
                                               XmlNode p_xmlAEnviar,
                                               ref string r_urlServico,
                                               ref bool r_semInternet,
                                               ref int r_wsTimeOut,
                                               ref XmlNode r_respostaWS,
                                               ref string r_metodoInvocado)
        {
            WebReferences.CTeDistribuicaoDFe.AN.CTeDistribuicaoDFe wsObj = null;

            wsObj = new WebReferences.CTeDistribuicaoDFe.AN.CTeDistribuicaoDFe();
            wsObj.SoapVersion = SoapProtocolVersion.Soap12;

            if (p_homologacao == true)
            {
                r_urlServico = Url.AN_CTe_H_CTeDistribuicaoDFe;
            }
            else
            {
                r_urlServico = Url.AN_CTe_P_CTeDistribuicaoDFe;
            }
            r_semInternet = Ping.SemInternet(r_urlServico);
            // When the check returns true, only r_urlServico and r_semInternet are written;
            // r_wsTimeOut, r_respostaWS and r_metodoInvocado keep the caller's values.
            if (r_semInternet == false)
            {
                wsObj.Url = r_urlServico;
                wsObj.ClientCertificates.Add(p_certificado);

                if (p_proxy != null)
                {
                    wsObj.Proxy = p_proxy;
                }

                r_wsTimeOut = wsObj.Timeout;
                // An exception from the service call propagates to the caller, with r_urlServico,
                // r_semInternet and r_wsTimeOut already written.
                r_respostaWS = wsObj.cteDistDFeInteresse(p_xmlAEnviar);
                r_metodoInvocado = wsObj.ToString();
            }

            DisposeWS(ref wsObj);
        }

        /// <summary>
        /// Disposes the client and nulls the caller's variable through ref; a null argument does
        /// nothing, and any exception from Dispose is swallowed.
        /// </summary>
        private static void DisposeWS(ref WebReferences.CTeDistribuicaoDFe.AN.CTeDistribuicaoDFe wsObj)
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
