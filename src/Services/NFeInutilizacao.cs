/*
 * Sends a numbering-voiding request XML to one of several SOAP web services and returns the
 * service's reply through ref parameters. One static entry point matches the server code against a
 * fixed list of string literals, builds the proxy class generated for that server, picks one of
 * four URLs from the Url class by document model and environment flag, and checks reachability
 * through Ping.SemInternet before calling. Only when that check reports a connection does it
 * attach the certificate and optional proxy, read the timeout and invoke the service; the URL and
 * the reachability flag are written either way. Each branch ends by passing its proxy to a
 * DisposeWS overload of the matching type, which disposes it, nulls the caller's variable and
 * swallows any exception.
 */
using System.Xml;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;

namespace DordaLia.Services
{
    /// <summary>
    /// Has no fields and keeps no state between calls; callers use the static NFeInutilizacao4
    /// directly, and each call builds and releases its own proxy.
    /// </summary>
    class NFeInutilizacao
    {
        // parametro gerado com a classe : inutNFe_v4.00 - Pedido de Inutilização de Numeração de NF-e
        public static void NFeInutilizacao4(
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
            // Every branch below runs the same steps with its own proxy type and Url constants.
            // Only MG and MS call the service differently: MG uses another operation name and MS
            // wraps the XML in message objects.
            if (p_servidor == "AM")
            {
                // The proxy is created before the reachability check, so it is built and then
                // disposed even on the path where no request is sent.
                DordaLia.WebReferences.NFeInutilizacao.AM.NfeInutilizacao4Soap wsObj = new WebReferences.NFeInutilizacao.AM.NfeInutilizacao4Soap();
                // Sets the proxy to frame its requests as SOAP 1.2 messages instead of the
                // SoapHttpClientProtocol default.
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                // The model is compared to "55" exactly. Every other value, including null or an
                // empty string, falls into the else arm and gets the NFCe-named constants.
                if (p_modeloDocumentoFiscal == "55")
                {
                    // true picks the constant with H in its name, false the one with P; e.g. model
                    // "55" with p_homologacao false gives Url.AM_NFe_P_NFeInutilizacao.
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.AM_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.AM_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    // Example: model "65" with p_homologacao true ends here and takes
                    // Url.AM_NFCe_H_NFeInutilizacao.
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.AM_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.AM_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // The chosen URL is passed to Ping.SemInternet and its result is stored for the
                // caller; a true result skips the whole block below, while r_urlServico still
                // holds the chosen URL on return.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    // The proxy's Url is assigned only on this path, from the same value that was
                    // just checked, so the request goes to the address that was tested.
                    wsObj.Url = r_urlServico;
                    // Adds the certificate to the proxy's client certificate collection, which the
                    // HTTP layer offers for client authentication on the TLS connection.
                    wsObj.ClientCertificates.Add(p_certificado);
                    // With a null p_proxy, the generated class keeps its own Proxy setting
                    // unchanged.
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    // Reports the timeout already configured on the proxy, in milliseconds; this
                    // method never changes it, so the caller gets the value the request runs
                    // under.
                    r_wsTimeOut = wsObj.Timeout;

                    // Blocks until the service answers or the timeout passes. The returned XmlNode
                    // becomes r_respostaWS, and any exception thrown by the call propagates to the
                    // caller.
                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    // Stores whatever the proxy's ToString returns; this runs only after the call
                    // has returned a result.
                    r_metodoInvocado = wsObj.ToString();
                }

                // Reached on both paths, whether or not the service was called, and sets wsObj to
                // null through the ref parameter.
                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "BA")
            {
                // BA uses the same flow as AM, with proxy class NFeInutilizacao4 and operation
                // nfeInutilizacaoNF taking and returning a bare XmlNode.
                DordaLia.WebReferences.NFeInutilizacao.BA.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.BA.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                // Model and environment pick one of the four BA_ constants in the same way as for
                // AM.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.BA_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.BA_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.BA_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.BA_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // The reachability check again runs on the URL before it is assigned to the proxy,
                // so the proxy's address stays unchanged when the check fails.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    // Same XmlNode-in, XmlNode-out call as AM; the request node is passed as
                    // received, without copying or altering it here.
                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                // Resolves to the BA overload of DisposeWS, because the static type of the ref
                // variable selects the overload.
                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "CE")
            {
                // CE repeats the BA pattern with its own proxy class and CE_ constants.
                DordaLia.WebReferences.NFeInutilizacao.CE.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.CE.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.CE_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.CE_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.CE_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.CE_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // When this returns true for CE, r_respostaWS keeps its incoming value, so a
                // caller cannot tell the service's reply apart from a preset value without also
                // checking r_semInternet.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "GO")
            {
                // GO follows the same pattern with its own proxy class and GO_ URL constants.
                DordaLia.WebReferences.NFeInutilizacao.GO.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.GO.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.GO_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.GO_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.GO_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.GO_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // Ping result for the GO URL decides whether any of the setup below happens.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "MG")
            {
                // MG builds its proxy the same way, but its generated class names the service
                // operation differently.
                DordaLia.WebReferences.NFeInutilizacao.MG.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.MG.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.MG_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.MG_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.MG_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.MG_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // Reachability is checked against the MG URL chosen above.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    // MG's proxy exposes the operation as nfeInutilizacao4 rather than
                    // nfeInutilizacaoNF; the XmlNode in and out are handled as in the other
                    // branches.
                    r_respostaWS = wsObj.nfeInutilizacao4(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "MS")
            {
                // The MS proxy works with wrapper message types instead of a bare XmlNode, so its
                // request and reply steps differ from the other branches.
                DordaLia.WebReferences.NFeInutilizacao.MS.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.MS.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.MS_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.MS_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.MS_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.MS_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // Same reachability gate as the other branches; on failure no wrapper message is
                // built.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    // The request object is of type nfeResultMsg and the reply of type
                    // nfeResultMsg1; both carry the XML in an Any array.
                    WebReferences.NFeInutilizacao.MS.nfeResultMsg req = new WebReferences.NFeInutilizacao.MS.nfeResultMsg();
                    // Writes into an existing slot, so it relies on the nfeResultMsg constructor
                    // having created Any with at least one element.
                    req.Any[0] = p_xmlAEnviar;

                    // The wrapper goes out and a separate response wrapper comes back; the XML
                    // reply lives inside it rather than being returned directly.
                    WebReferences.NFeInutilizacao.MS.nfeResultMsg1 response = wsObj.nfeInutilizacaoNF(req);

                    // Only the first element of the response's Any array is passed back as
                    // r_respostaWS; any later elements are not read.
                    r_respostaWS = response.Any[0];
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "MT")
            {
                // The MT proxy class is spelled NfeInutilizacao4 with a lowercase f, so it is a
                // distinct type and needs its own DisposeWS overload.
                DordaLia.WebReferences.NFeInutilizacao.MT.NfeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.MT.NfeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.MT_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.MT_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.MT_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.MT_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // The MT branch otherwise uses the standard flow: the Ping check, then URL,
                // certificate, optional proxy, timeout and a direct XmlNode call.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "PE")
            {
                // PE uses the standard XmlNode flow with its own proxy class and PE_ constants.
                DordaLia.WebReferences.NFeInutilizacao.PE.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.PE.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.PE_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.PE_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.PE_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.PE_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // No retry is made when the check fails; the caller receives r_semInternet true
                // and decides what to do next.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "PR")
            {
                // PR uses the standard flow with the PR proxy class and PR_ URL constants.
                DordaLia.WebReferences.NFeInutilizacao.PR.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.PR.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.PR_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.PR_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.PR_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.PR_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // As elsewhere, the reachability result is overwritten on every matched call, so
                // r_semInternet always reflects the latest check for a known server code.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "RS")
            {
                // RS uses the standard flow with its own generated proxy and RS_ URL constants.
                DordaLia.WebReferences.NFeInutilizacao.RS.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.RS.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.RS_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.RS_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.RS_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.RS_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // Example: "RS", model "55", production environment: r_urlServico becomes
                // Url.RS_NFe_P_NFeInutilizacao, and that value is what gets checked here.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "SP")
            {
                // SP uses the standard flow with its own proxy class and SP_ URL constants.
                DordaLia.WebReferences.NFeInutilizacao.SP.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.SP.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SP_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SP_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SP_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SP_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    // Reply XML is handed back unparsed; interpreting its status is left to the
                    // caller.
                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "SVAN")
            {
                // SVAN is matched as a whole literal, like the two-letter codes; it selects its
                // own proxy class and SVAN_ constants.
                DordaLia.WebReferences.NFeInutilizacao.SVAN.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.SVAN.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SVAN_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SVAN_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SVAN_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SVAN_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // Same gate: the certificate and proxy are attached only when the SVAN URL is
                // reported reachable.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "SVRS")
            {
                // SVRS selects its own proxy class and SVRS_ constants; the comparison does not
                // overlap with "SVAN" or "SVCRS" because it is an exact string match.
                DordaLia.WebReferences.NFeInutilizacao.SVRS.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.SVRS.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SVRS_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SVRS_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SVRS_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SVRS_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // The reachability result for SVRS is stored before anything else is configured on
                // the proxy.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "SVCAN")
            {
                // SVCAN is handled like the other codes, with its own proxy type and URL
                // constants.
                DordaLia.WebReferences.NFeInutilizacao.SVCAN.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.SVCAN.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SVCAN_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SVCAN_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SVCAN_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SVCAN_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // Reachability for the SVCAN URL controls whether a request is sent at all.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }
            else if (p_servidor == "SVCRS")
            {
                // SVCRS is the last literal tested; any other p_servidor value leaves the method
                // without doing anything.
                DordaLia.WebReferences.NFeInutilizacao.SVCRS.NFeInutilizacao4 wsObj = new WebReferences.NFeInutilizacao.SVCRS.NFeInutilizacao4();
                wsObj.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;

                #region url ambos os servicos
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SVCRS_NFe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SVCRS_NFe_P_NFeInutilizacao;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = DordaLia.Services.Url.SVCRS_NFCe_H_NFeInutilizacao;
                    }
                    else
                    {
                        r_urlServico = DordaLia.Services.Url.SVCRS_NFCe_P_NFeInutilizacao;
                    }
                }
                #endregion

                // Same reachability gate as every other branch, checked against the SVCRS URL.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;

                    r_respostaWS = wsObj.nfeInutilizacaoNF(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                // This is the last statement reached for SVCRS, and it releases the proxy on both
                // paths.
                DisposeWS(ref wsObj);
            }
        }

        /// <summary>
        /// One overload exists per proxy type because every call site passes a typed ref variable,
        /// and a ref argument must match the parameter type exactly. A new server code therefore
        /// needs its own overload, or its DisposeWS call will not compile.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.AM.NfeInutilizacao4Soap wsObj)
        {
            // The empty catch discards any exception from Dispose, so releasing the proxy cannot
            // turn a call whose results are already stored into a failure.
            try
            {
                // The null test makes a repeated call on an already cleared variable a no-op.
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    // Clearing through ref nulls the caller's local, so the calling branch cannot
                    // touch the disposed proxy afterward.
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the BA proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.BA.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the CE proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.CE.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the GO proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.GO.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the MG proxy type, whose operation name differs but whose
        /// disposal does not.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.MG.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the MS proxy; the request and response wrappers are not disposed
        /// here.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.MS.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Overload for MT's NfeInutilizacao4, a different type from the NFeInutilizacao4 classes
        /// despite the similar name.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.MT.NfeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the PE proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.PE.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the PR proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.PR.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the RS proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.RS.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the SP proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.SP.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the SVAN proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.SVAN.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the SVRS proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.SVRS.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the SVCAN proxy type.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.SVCAN.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Same release logic for the SVCRS proxy type; an exception from its Dispose is swallowed
        /// like the rest.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeInutilizacao.SVCRS.NFeInutilizacao4 wsObj)
        {
            try
            {
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    wsObj = null;
                }
            }
            catch { }
        }
    }
}
