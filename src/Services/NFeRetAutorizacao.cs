/*
 * Posts an XML request to a SOAP web service chosen by a server code, one generated proxy type per
 * code. NFeRetAutorizacao4 matches the code and picks one of four URLs from the model (exactly
 * "55" versus anything else) and the homologation flag. It then checks connectivity and, only when
 * the host is reachable, configures the proxy with URL, client certificate and optional web proxy
 * before posting. Results flow back through ref parameters, and every branch ends by handing its
 * proxy to the DisposeWS overload for that exact type.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Xml;

namespace DordaLia.Services
{
    /// <summary>
    /// Holds no state. Every member is static, and each call creates and releases its own proxy
    /// instance.
    /// </summary>
    internal class NFeRetAutorizacao
    {
        /// <summary>
        /// Codes are compared ordinally and case-sensitively, so an unknown code or a variant such
        /// as "am" matches no branch and leaves every ref parameter untouched. For a known code,
        /// r_urlServico and r_semInternet are always set, while r_wsTimeOut, r_respostaWS and
        /// r_metodoInvocado are set only once the request goes out.
        /// </summary>
        public static void NFeRetAutorizacao4(
            string p_servidor,
            string p_modeloDocumentoFiscal,
            bool p_homologacao,
            X509Certificate2 p_certificado,
            WebProxy p_proxy,
            XmlNode p_xmlAEnviar,
            ref string r_urlServico,
            ref bool r_semInternet,
            ref int r_wsTimeOut,
            ref XmlNode r_respostaWS,
            ref string r_metodoInvocado
        )
        {

            // AM is the only branch whose proxy type is NfeRetAutorizacao4Soap. Otherwise it
            // follows the shared pattern.
            if (p_servidor == "AM")
            {
                var WSServico = new WebReferences.NFeRetAutorizacao.AM.NfeRetAutorizacao4Soap();

                // SOAP 1.2 is set before any request because the proxy uses whatever version it
                // holds when the call is made.
                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                // Only the exact string "55" selects the NFe URLs. "65", an empty string or null
                // all fall to the NFCe URLs.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.AM_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.AM_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.AM_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.AM_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // Connectivity is tested against the URL just chosen. If it reports no internet,
                // the proxy is never configured and is only disposed.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    // The certificate is offered as the client credential during the TLS handshake
                    // with the service.
                    WSServico.ClientCertificates.Add(p_certificado);

                    // A null proxy argument leaves the web service proxy's own default proxy
                    // setting in place.
                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    // Timeout is only read here, never set, so the caller learns the value in
                    // effect for the coming request.
                    r_wsTimeOut = WSServico.Timeout;

                    // The call blocks until the service answers or the timeout elapses. A SOAP
                    // fault or network error leaves this method as an exception, so the lines
                    // after it do not run.
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Runs whether or not a request was sent, because the proxy is created before the
                // connectivity check.
                DisposeWS(ref WSServico);

            }
            else if (p_servidor == "BA")
            {
                // BA, CE, GO, PE, PR, RS, SP and the four SV-prefixed codes use a type named
                // NFeRetAutorizacao4 and the nfeRetAutorizacaoLote call, differing only in
                // namespace and Url entries.
                var WSServico = new WebReferences.NFeRetAutorizacao.BA.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                // As in every branch, any model code other than "55" is treated as NFCe.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.BA_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.BA_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.BA_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.BA_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // When this reports no connection, only the URL and the flag reach the caller.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // The XmlNode is passed as is and the response node is returned unchanged.
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Needs the BA overload, since a ref argument must match the parameter type
                // exactly.
                DisposeWS(ref WSServico);

            }
            else if (p_servidor == "CE")
            {
                // CE follows the same select, ping, configure and call sequence as BA.
                var WSServico = new WebReferences.NFeRetAutorizacao.CE.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.CE_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.CE_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.CE_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.CE_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // The ping targets the CE URL chosen above, not a fixed host.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // The answer node is stored directly into r_respostaWS.
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Releases the CE proxy even if the request was skipped.
                DisposeWS(ref WSServico);

            }
            else if (p_servidor == "GO")
            {
                // GO uses the common shape: its own proxy type, four Url entries and
                // nfeRetAutorizacaoLote.
                var WSServico = new WebReferences.NFeRetAutorizacao.GO.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.GO_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.GO_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.GO_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.GO_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // Reachability decides whether anything beyond URL selection happens in this
                // branch.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // Any exception raised here propagates to the caller, and r_metodoInvocado
                    // stays unchanged.
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Disposed through the GO overload.
                DisposeWS(ref WSServico);
            }
            else if (p_servidor == "MG")
            {
                // MG differs at the call itself: its proxy exposes nfeRetAutorizacao4 rather than
                // nfeRetAutorizacaoLote.
                var WSServico = new WebReferences.NFeRetAutorizacao.MG.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MG_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.MG_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MG_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.MG_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // Same connectivity gate as the other branches, applied to the MG URL.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // The operation name differs, but the argument and the returned XmlNode are
                    // handled as elsewhere.
                    r_respostaWS = WSServico.nfeRetAutorizacao4(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Releases the MG proxy through its matching overload.
                DisposeWS(ref WSServico);
            }
            else if (p_servidor == "MS")
            {
                // MS is the only branch that wraps the request and unwraps the response around the
                // call.
                var WSServico = new WebReferences.NFeRetAutorizacao.MS.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MS_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.MS_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MS_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.MS_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // If the MS host is unreachable, neither wrapper object is created.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // The MS proxy takes an nfeDadosMsg wrapper rather than a bare XmlNode.
                    var dadosMsg = new WebReferences.NFeRetAutorizacao.MS.nfeDadosMsg();
                    // The request XML goes into the first slot of the wrapper's Any array.
                    dadosMsg.Any[0] = p_xmlAEnviar;

                    var respostaWS =
                        WSServico.nfeRetAutorizacaoLote(dadosMsg);

                    // Only the first node of the response's Any array reaches the caller. Any
                    // further nodes are dropped.
                    r_respostaWS = respostaWS.Any[0];

                    r_metodoInvocado = WSServico.ToString();
                }

                // Disposed through the MS overload.
                DisposeWS(ref WSServico);

            }
            else if (p_servidor == "MT")
            {
                // The MT type is spelled NfeRetAutorizacao4, a distinct type that needs its own
                // DisposeWS overload.
                var WSServico = new WebReferences.NFeRetAutorizacao.MT.NfeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MT_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.MT_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MT_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.MT_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // Connectivity is checked on the MT URL before the proxy is touched.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // MT posts the bare node and receives a bare node, like the shared pattern.
                    r_respostaWS =
                        WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Uses the MT overload matching the NfeRetAutorizacao4 spelling.
                DisposeWS(ref WSServico);
            }
            else if (p_servidor == "PE")
            {
                // PE follows the shared pattern with its own namespace and Url entries.
                var WSServico = new WebReferences.NFeRetAutorizacao.PE.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PE_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.PE_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PE_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.PE_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // Skips configuration and sending when the PE host cannot be reached.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // The result replaces whatever r_respostaWS held on entry.
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Releases the PE proxy.
                DisposeWS(ref WSServico);
            }
            else if (p_servidor == "PR")
            {
                // PR repeats the shared pattern.
                var WSServico = new WebReferences.NFeRetAutorizacao.PR.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PR_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.PR_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PR_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.PR_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // The ping result is also handed back through r_semInternet for the caller to
                // inspect.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // Sent only after URL, certificate and proxy are all set on the instance.
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Disposed via the PR overload.
                DisposeWS(ref WSServico);
            }
            else if (p_servidor == "RS")
            {
                // RS uses the shared pattern with its own generated type.
                var WSServico = new WebReferences.NFeRetAutorizacao.RS.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.RS_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.RS_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.RS_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.RS_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // The check runs against the RS URL chosen by model and environment.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // The RS response node goes straight to the caller.
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Releases the RS proxy.
                DisposeWS(ref WSServico);
            }
            else if (p_servidor == "SP")
            {

                // SP follows the same sequence.
                var WSServico = new WebReferences.NFeRetAutorizacao.SP.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SP_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SP_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SP_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.SP_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // Reachability of the chosen SP URL gates the request.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    // Timeout is captured just before the call so it reflects the setting used for
                    // this request.
                    r_wsTimeOut = WSServico.Timeout;
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Disposed through the SP overload.
                DisposeWS(ref WSServico);
            }
            else if (p_servidor == "SVAN")
            {
                // SVAN has the same shape as the state branches, with its own type and URLs.
                var WSServico = new WebReferences.NFeRetAutorizacao.SVAN.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVAN_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVAN_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVAN_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.SVAN_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // When the SVAN URL is unreachable, no request is made.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // The node is passed through without wrapping.
                    r_respostaWS =
                        WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Releases the SVAN proxy.
                DisposeWS(ref WSServico);
            }
            else if (p_servidor == "SVRS")
            {
                // SVRS repeats the shared pattern.
                var WSServico = new WebReferences.NFeRetAutorizacao.SVRS.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVRS_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVRS_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVRS_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.SVRS_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // Ping before configuration, as in every branch.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // The response is stored as returned, with no unwrapping.
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Disposed with the SVRS overload.
                DisposeWS(ref WSServico);

            }
            else if (p_servidor == "SVCAN")
            {
                // SVCAN has its own proxy type and four Url entries.
                var WSServico = new WebReferences.NFeRetAutorizacao.SVCAN.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCAN_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVCAN_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCAN_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.SVCAN_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // The connectivity result decides whether the SVCAN proxy is used at all.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // Same bare-node call as the shared pattern.
                    r_respostaWS =
                        WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Releases the SVCAN proxy.
                DisposeWS(ref WSServico);
            }
            else if (p_servidor == "SVCRS")
            {
                // SVCRS is the last code tried. Any later code matches nothing and leaves the
                // outputs alone.
                var WSServico = new WebReferences.NFeRetAutorizacao.SVCRS.NFeRetAutorizacao4();

                WSServico.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCRS_NFe_H_NFeRetAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVCRS_NFe_P_NFeRetAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCRS_NFCe_H_NFeRetAutorizacao;

                    }
                    else
                    {
                        r_urlServico = Url.SVCRS_NFCe_P_NFeRetAutorizacao;

                    }
                }

                // Checks the SVCRS URL before any network call on the proxy.
                r_semInternet = Ping.SemInternet(r_urlServico);

                if (!r_semInternet)
                {
                    WSServico.Url = r_urlServico;

                    WSServico.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        WSServico.Proxy = p_proxy;
                    }

                    r_wsTimeOut = WSServico.Timeout;

                    // The response node goes back through r_respostaWS.
                    r_respostaWS = WSServico.nfeRetAutorizacaoLote(p_xmlAEnviar);

                    r_metodoInvocado = WSServico.ToString();
                }

                // Disposed through the SVCRS overload.
                DisposeWS(ref WSServico);
            }
        }

        #region DISPOSE


        /// <summary>
        /// There is one overload per proxy type because a ref argument must match its parameter
        /// type exactly. A single overload on a shared base type would not accept these variables.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.AM.NfeRetAutorizacao4Soap wsObj)
        {
            // Exceptions from Dispose are swallowed, so cleanup cannot undo a response already
            // stored in the ref outputs.
            try
            {
                // A null reference is simply ignored.
                if (wsObj != null)
                {

                    wsObj.Dispose();

                    // Assigning null through ref clears the caller's WSServico variable itself,
                    // not just this parameter.
                    wsObj = null;

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same null check, dispose, clear and swallow sequence, for the BA proxy type.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.BA.NFeRetAutorizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {

                    // Releases resources held by the BA proxy instance.
                    wsObj.Dispose();

                    // Clears the BA caller's variable.
                    wsObj = null;

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// CE variant of the same cleanup.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.CE.NFeRetAutorizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {

                    // Any failure here falls into the empty catch below.
                    wsObj.Dispose();

                    wsObj = null;

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// GO variant of the cleanup.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.GO.NFeRetAutorizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {

                    wsObj.Dispose();

                    // The caller's GO variable is set to null.
                    wsObj = null;

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// MG variant, matching the MG proxy type.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.MG.NFeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// MS variant. Only the proxy is released, not the wrapper objects built around the call.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.MS.NFeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// Overload for the MT type spelled NfeRetAutorizacao4.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.MT.NfeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// PE variant of the cleanup.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.PE.NFeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// PR variant of the cleanup.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.PR.NFeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// RS variant of the cleanup.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.RS.NFeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// SP variant of the cleanup.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.SP.NFeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// SVAN variant of the cleanup.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.SVAN.NFeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// SVRS variant of the cleanup.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.SVRS.NFeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// SVCAN variant of the cleanup.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.SVCAN.NFeRetAutorizacao4 wsObj)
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
        }

        /// <summary>
        /// SVCRS variant, the last overload, used by the final branch.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeRetAutorizacao.SVCRS.NFeRetAutorizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {

                    // As in every overload, an exception here is swallowed and the caller's
                    // variable keeps its reference.
                    wsObj.Dispose();

                    wsObj = null;

                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
