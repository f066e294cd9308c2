/*
 * Sends an event XML document to an NF-e event reception web service (layout 4.00) and returns the
 * reply through ref parameters. The server code in p_servidor chooses which generated SOAP proxy
 * is used, and the Url class supplies the endpoint for the document model and environment. Before
 * any call, Ping.SemInternet is given the chosen URL, and the call is made only when it reports
 * false. When the call goes ahead, the client certificate and the optional web proxy are attached
 * to the proxy object before the request is sent. Every matched branch ends by passing its proxy
 * to the DisposeWS overload for that type, which disposes it, sets the caller's variable to null
 * and ignores any error.
 */
using System;
using System.Xml;
using System.Net;
using System.Threading;
using System.Security.Cryptography.X509Certificates;

namespace DordaLia.Services
{
    /// <summary>
    /// Has no fields. Each call creates, uses and disposes its own proxy object, and results leave
    /// only through the ref parameters of NFeRecepcaoEvento4, so nothing is kept inside this class
    /// from one call to the next.
    /// </summary>
    class NFeRecepcaoEvento
    {
        #region NFeRecepcaoEvento

        /// <summary>
        /// Envia arquivo xml de evento versao 4.00
        /// </summary>
        public static void NFeRecepcaoEvento4(string p_servidor, string p_modeloDocumentoFiscal, bool p_homologacao, X509Certificate2 p_certificado, WebProxy p_proxy, XmlNode p_xmlAEnviar, ref string r_urlServico, ref bool r_semInternet, ref int r_wsTimeOut, ref XmlNode r_respostaWS, ref string r_metodoInvocado)
        {
            // Dispatch is a chain of exact, case-sensitive string comparisons on p_servidor. Each
            // matched branch returns right after its cleanup, so at most one proxy is created per
            // call. If no code matches, for example "am" in lower case or null, the method returns
            // without assigning any ref parameter, and the caller keeps the values it passed in.
            if (p_servidor == "AM")
            {
                // AM's generated proxy type is RecepcaoEvento4Soap, not the NFeRecepcaoEvento4
                // name most branches use, so it binds to its own DisposeWS overload.
                DordaLia.WebReferences.NFeRecepcaoEvento.AM.RecepcaoEvento4Soap wsAM = new DordaLia.WebReferences.NFeRecepcaoEvento.AM.RecepcaoEvento4Soap();
                // Set before the call so the request goes out as a SOAP 1.2 envelope instead of
                // the client protocol's default SOAP 1.1. Every branch does this.
                wsAM.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                // Only the exact string "55" selects the NFe URLs. Any other value, such as "65",
                // an empty string or null, falls through to the NFCe URLs. Example: model "65"
                // with p_homologacao true yields Url.AM_NFCe_H_NFeRecepcaoEvento.
                if (p_modeloDocumentoFiscal == "55")
                {
                    // true picks the Url member whose name carries H, and false picks the one
                    // carrying P, inside whichever model group was chosen.
                    if (p_homologacao)
                    {
                        r_urlServico = Url.AM_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.AM_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.AM_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.AM_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                // r_urlServico is assigned before any network activity, so the caller learns which
                // endpoint was chosen even when the call is skipped. The result of
                // Ping.SemInternet goes out through r_semInternet and also decides whether the
                // call below happens.
                r_semInternet = Ping.SemInternet(r_urlServico);
                // When r_semInternet is true, no certificate, proxy, timeout or call is set up.
                // r_wsTimeOut, r_respostaWS and r_metodoInvocado keep the caller's values, but the
                // proxy is still disposed below.
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    // Assigned at run time so the request goes to the URL chosen above rather than
                    // any address the proxy object would otherwise use.
                    wsAM.Url = r_urlServico;
                    // The certificate is added to this proxy's own collection before the call,
                    // because a client certificate can only be offered during the HTTPS handshake
                    // of the request.
                    wsAM.ClientCertificates.Add(p_certificado);
                    // A null p_proxy leaves the proxy object's own Proxy setting as it is rather
                    // than clearing it.
                    if (p_proxy != null)
                    {
                        wsAM.Proxy = p_proxy;
                    }
                    // Reports the proxy's Timeout in milliseconds as it stands before the call.
                    // Nothing in this method changes it, so the value is the proxy object's
                    // default.
                    r_wsTimeOut = wsAM.Timeout;
                    // The call is synchronous and blocks for up to that timeout. If it throws, the
                    // exception leaves this method at once: r_metodoInvocado is not written and
                    // the DisposeWS call for this branch does not run.
                    r_respostaWS = wsAM.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    // Written only after the call has returned. The text is whatever the proxy's
                    // ToString() yields.
                    r_metodoInvocado = wsAM.ToString();
                }
                // Reached on both the skipped path and the success path, so the proxy is released
                // whether or not the service was contacted.
                DisposeWS(ref wsAM);
                return;
            }
            // From here each branch repeats the AM sequence: SOAP 1.2, URL choice by model and
            // environment, connectivity check, certificate, optional proxy, call and dispose. Only
            // the proxy type, the Url members and the operation name differ, so a change to the
            // sequence has to be repeated in every branch.
            if (p_servidor == "BA")
            {
                // The proxy is created before the connectivity check, so an object is allocated
                // and disposed even on calls that never contact the service.
                DordaLia.WebReferences.NFeRecepcaoEvento.BA.NFeRecepcaoEvento4 wsBA = new DordaLia.WebReferences.NFeRecepcaoEvento.BA.NFeRecepcaoEvento4();
                wsBA.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.BA_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.BA_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.BA_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.BA_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                // Same gate as in the AM branch: r_urlServico is already set when r_semInternet
                // comes back true.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsBA.Url = r_urlServico;
                    wsBA.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsBA.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsBA.Timeout;
                    // BA calls nfeRecepcaoEventoNF rather than nfeRecepcaoEvento. Each server's
                    // generated proxy fixes its own operation name, so a copied branch must call
                    // the operation its own proxy defines. CE, MG, PR and AN also use the NF
                    // suffix.
                    r_respostaWS = wsBA.nfeRecepcaoEventoNF(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsBA.ToString();
                }
                // Each DisposeWS overload takes its concrete proxy type by ref, so overload
                // resolution picks the one matching wsBA, and wsBA is null afterwards.
                DisposeWS(ref wsBA);
                return;
            }
            // CE follows the BA pattern exactly, including the nfeRecepcaoEventoNF operation.
            if (p_servidor == "CE")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.CE.NFeRecepcaoEvento4 wsCE = new DordaLia.WebReferences.NFeRecepcaoEvento.CE.NFeRecepcaoEvento4();
                wsCE.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                // This model test and the environment flag together select one of four CE members
                // of Url. For example, model "55" with p_homologacao false leads to
                // Url.CE_NFe_P_NFeRecepcaoEvento.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.CE_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.CE_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.CE_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.CE_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsCE.Url = r_urlServico;
                    wsCE.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsCE.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsCE.Timeout;
                    // The reply node is passed straight to r_respostaWS without any inspection
                    // here, so reading its content and status is up to the caller.
                    r_respostaWS = wsCE.nfeRecepcaoEventoNF(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsCE.ToString();
                }
                DisposeWS(ref wsCE);
                return;
            }
            // GO, unlike BA and CE before it, calls the operation without the NF suffix.
            if (p_servidor == "GO")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.GO.NFeRecepcaoEvento4 wsGO = new DordaLia.WebReferences.NFeRecepcaoEvento.GO.NFeRecepcaoEvento4();
                wsGO.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.GO_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.GO_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.GO_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.GO_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsGO.Url = r_urlServico;
                    wsGO.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsGO.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsGO.Timeout;
                    // Request and reply are plain XmlNode values with no wrapper object, as in
                    // most branches. MS, further down, is the exception.
                    r_respostaWS = wsGO.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsGO.ToString();
                }
                DisposeWS(ref wsGO);
                return;
            }
            // MG uses the nfeRecepcaoEventoNF operation, like BA, CE, PR and AN.
            if (p_servidor == "MG")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.MG.NFeRecepcaoEvento4 wsMG = new DordaLia.WebReferences.NFeRecepcaoEvento.MG.NFeRecepcaoEvento4();
                wsMG.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MG_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.MG_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MG_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.MG_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsMG.Url = r_urlServico;
                    wsMG.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsMG.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsMG.Timeout;
                    // r_respostaWS takes whatever the proxy returns, including null, with no check
                    // in this method.
                    r_respostaWS = wsMG.nfeRecepcaoEventoNF(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsMG.ToString();
                }
                DisposeWS(ref wsMG);
                return;
            }
            // MS is the only branch whose proxy exchanges wrapper message objects instead of bare
            // XmlNode values, so its call step differs from every other branch.
            if (p_servidor == "MS")
            {
                // The simple type name NFeRecepcaoEvento4 matches most branches, but the MS
                // namespace makes it a distinct type with its own DisposeWS overload.
                DordaLia.WebReferences.NFeRecepcaoEvento.MS.NFeRecepcaoEvento4 wsMS = new DordaLia.WebReferences.NFeRecepcaoEvento.MS.NFeRecepcaoEvento4();
                wsMS.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MS_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.MS_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MS_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.MS_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsMS.Url = r_urlServico;
                    wsMS.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsMS.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsMS.Timeout;
                    // Created only once the service is reachable. The request wrapper carries the
                    // event XML inside its Any array.
                    DordaLia.WebReferences.NFeRecepcaoEvento.MS.nfeResultMsg nfeResultMsgObj = new DordaLia.WebReferences.NFeRecepcaoEvento.MS.nfeResultMsg();
                    // The event XML goes into the first slot of Any. This relies on Any already
                    // referring to an array with at least one element; otherwise the assignment
                    // throws before any request is sent.
                    nfeResultMsgObj.Any[0] = p_xmlAEnviar;
                    // The call returns a separate response wrapper type, nfeResultMsg1, rather
                    // than an XmlNode.
                    DordaLia.WebReferences.NFeRecepcaoEvento.MS.nfeResultMsg1 nfeResultMsg1Obj = wsMS.nfeRecepcaoEvento(nfeResultMsgObj);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    // Only the first node of the reply's Any array is handed back, and any further
                    // nodes are dropped. A null or empty array makes this line throw, and then
                    // r_metodoInvocado and the disposal below are skipped.
                    r_respostaWS = nfeResultMsg1Obj.Any[0];
                    r_metodoInvocado = wsMS.ToString();
                }
                // Only the proxy is disposed. The two wrapper objects are ordinary locals that go
                // out of scope with the branch.
                DisposeWS(ref wsMS);
                return;
            }
            // MT's generated proxy type is RecepcaoEvento4, another name that differs from the
            // common NFeRecepcaoEvento4.
            if (p_servidor == "MT")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.MT.RecepcaoEvento4 wsMT = new DordaLia.WebReferences.NFeRecepcaoEvento.MT.RecepcaoEvento4();
                wsMT.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MT_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.MT_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MT_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.MT_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsMT.Url = r_urlServico;
                    wsMT.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsMT.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsMT.Timeout;
                    // MT calls nfeRecepcaoEvento without the NF suffix.
                    r_respostaWS = wsMT.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsMT.ToString();
                }
                DisposeWS(ref wsMT);
                return;
            }
            // PE matches the GO pattern: the usual proxy type name and the operation without the
            // suffix.
            if (p_servidor == "PE")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.PE.NFeRecepcaoEvento4 wsPE = new DordaLia.WebReferences.NFeRecepcaoEvento.PE.NFeRecepcaoEvento4();
                wsPE.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PE_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.PE_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PE_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.PE_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsPE.Url = r_urlServico;
                    wsPE.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsPE.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsPE.Timeout;
                    // The XmlNode passed in is sent as given. This method neither copies,
                    // validates nor changes it.
                    r_respostaWS = wsPE.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsPE.ToString();
                }
                DisposeWS(ref wsPE);
                return;
            }
            // PR uses the nfeRecepcaoEventoNF operation, like BA, CE, MG and AN.
            if (p_servidor == "PR")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.PR.NFeRecepcaoEvento4 wsPR = new DordaLia.WebReferences.NFeRecepcaoEvento.PR.NFeRecepcaoEvento4();
                wsPR.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PR_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.PR_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PR_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.PR_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsPR.Url = r_urlServico;
                    wsPR.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsPR.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsPR.Timeout;
                    // As in every branch, r_metodoInvocado is set only after this call, so a
                    // thrown exception leaves it at the caller's value.
                    r_respostaWS = wsPR.nfeRecepcaoEventoNF(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsPR.ToString();
                }
                DisposeWS(ref wsPR);
                return;
            }
            // RS endpoints come from the four RS_ members of Url, chosen by the same model and
            // environment rules as every other branch.
            if (p_servidor == "RS")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.RS.NFeRecepcaoEvento4 wsRS = new DordaLia.WebReferences.NFeRecepcaoEvento.RS.NFeRecepcaoEvento4();
                wsRS.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.RS_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.RS_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.RS_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.RS_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsRS.Url = r_urlServico;
                    wsRS.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsRS.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsRS.Timeout;
                    // A SOAP fault returned by the service surfaces here as an exception from the
                    // proxy call and is not caught in this method.
                    r_respostaWS = wsRS.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsRS.ToString();
                }
                DisposeWS(ref wsRS);
                return;
            }
            // SP follows the shared sequence and uses the operation name without the suffix.
            if (p_servidor == "SP")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.SP.NFeRecepcaoEvento4 wsSP = new DordaLia.WebReferences.NFeRecepcaoEvento.SP.NFeRecepcaoEvento4();
                wsSP.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SP_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SP_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SP_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SP_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsSP.Url = r_urlServico;
                    wsSP.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsSP.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsSP.Timeout;
                    r_respostaWS = wsSP.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsSP.ToString();
                }
                DisposeWS(ref wsSP);
                return;
            }
            // SVAN, SVRS, SVCAN and SVCRS are matched by exact string just like the state codes,
            // so the caller must pass them in upper case exactly as written.
            if (p_servidor == "SVAN")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.SVAN.NFeRecepcaoEvento4 wsSVAN = new DordaLia.WebReferences.NFeRecepcaoEvento.SVAN.NFeRecepcaoEvento4();
                wsSVAN.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVAN_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SVAN_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVAN_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SVAN_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                // Ping.SemInternet gets the URL just chosen for SVAN, and the decision to call the
                // service rests entirely on what it returns.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsSVAN.Url = r_urlServico;
                    wsSVAN.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsSVAN.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsSVAN.Timeout;
                    r_respostaWS = wsSVAN.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsSVAN.ToString();
                }
                DisposeWS(ref wsSVAN);
                return;
            }
            // SVRS uses the same sequence and the same operation without the suffix as SVAN.
            if (p_servidor == "SVRS")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.SVRS.NFeRecepcaoEvento4 wsSVRS = new DordaLia.WebReferences.NFeRecepcaoEvento.SVRS.NFeRecepcaoEvento4();
                wsSVRS.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                // Example trace: model "65" with p_homologacao true fails this test, and the inner
                // check then picks Url.SVRS_NFCe_H_NFeRecepcaoEvento.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVRS_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SVRS_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVRS_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SVRS_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsSVRS.Url = r_urlServico;
                    wsSVRS.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsSVRS.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsSVRS.Timeout;
                    r_respostaWS = wsSVRS.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsSVRS.ToString();
                }
                DisposeWS(ref wsSVRS);
                return;
            }
            // SVCAN is built the same way as SVAN and SVRS, with its own proxy type and SVCAN_ URL
            // members.
            if (p_servidor == "SVCAN")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.SVCAN.NFeRecepcaoEvento4 wsSVCAN = new DordaLia.WebReferences.NFeRecepcaoEvento.SVCAN.NFeRecepcaoEvento4();
                wsSVCAN.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCAN_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SVCAN_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCAN_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SVCAN_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsSVCAN.Url = r_urlServico;
                    wsSVCAN.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsSVCAN.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsSVCAN.Timeout;
                    r_respostaWS = wsSVCAN.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsSVCAN.ToString();
                }
                DisposeWS(ref wsSVCAN);
                return;
            }
            // SVCRS is built the same way as SVCAN, with its own proxy type and SVCRS_ URL
            // members.
            if (p_servidor == "SVCRS")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.SVCRS.NFeRecepcaoEvento4 wsSVCRS = new DordaLia.WebReferences.NFeRecepcaoEvento.SVCRS.NFeRecepcaoEvento4();
                wsSVCRS.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCRS_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SVCRS_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCRS_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.SVCRS_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                // r_semInternet is overwritten on every matched call, so a true left over from an
                // earlier call is replaced by this call's result.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsSVCRS.Url = r_urlServico;
                    wsSVCRS.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsSVCRS.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsSVCRS.Timeout;
                    r_respostaWS = wsSVCRS.nfeRecepcaoEvento(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsSVCRS.ToString();
                }
                DisposeWS(ref wsSVCRS);
                return;
            }
            // AN is tested last and has no return after its DisposeWS. The method simply ends
            // after it, which has the same effect.
            if (p_servidor == "AN")
            {
                DordaLia.WebReferences.NFeRecepcaoEvento.AN.NFeRecepcaoEvento4 wsAN = new DordaLia.WebReferences.NFeRecepcaoEvento.AN.NFeRecepcaoEvento4();
                wsAN.SoapVersion = System.Web.Services.Protocols.SoapProtocolVersion.Soap12;
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.AN_NFe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.AN_NFe_P_NFeRecepcaoEvento;
                    }
                }
                else
                {
                    if (p_homologacao)
                    {
                        r_urlServico = Url.AN_NFCe_H_NFeRecepcaoEvento;
                    }
                    else
                    {
                        r_urlServico = Url.AN_NFCe_P_NFeRecepcaoEvento;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
#pragma warning disable SYSLIB0014 // Type or member is obsolete
                    wsAN.Url = r_urlServico;
                    wsAN.ClientCertificates.Add(p_certificado);
                    if (p_proxy != null)
                    {
                        wsAN.Proxy = p_proxy;
                    }
                    r_wsTimeOut = wsAN.Timeout;
                    // AN uses nfeRecepcaoEventoNF, like BA, CE, MG and PR.
                    r_respostaWS = wsAN.nfeRecepcaoEventoNF(p_xmlAEnviar);
#pragma warning restore SYSLIB0014 // Type or member is obsolete
                    r_metodoInvocado = wsAN.ToString();
                }
                DisposeWS(ref wsAN);
            }
        }

        #endregion NFeRecepcaoEvento

        #region DisposeWS
        /// <summary>
        /// Disposes a proxy and clears the caller's variable through the ref parameter. A null
        /// argument is ignored, and the empty catch swallows any exception from Dispose, so cleanup
        /// cannot break the caller's flow.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.AM.RecepcaoEvento4Soap wsObj)
        {
            try
            {
                // The null test means a variable that has already been cleared is skipped instead
                // of calling Dispose on null.
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    // Because wsObj is passed by ref, this null is written into the caller's local
                    // variable itself.
                    wsObj = null;
                }
            }
            catch { }
        }
        /// <summary>
        /// There is one overload for each of the sixteen proxy types, all with the same body as the
        /// AM one, so a change to the cleanup means editing all sixteen.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.BA.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.CE.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.GO.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.MG.NFeRecepcaoEvento4 wsObj)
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
        /// The MS overload takes only the MS proxy. The nfeResultMsg wrappers used in that branch
        /// are never passed here.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.MS.NFeRecepcaoEvento4 wsObj)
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
        /// This overload matches MT's differently named proxy type, RecepcaoEvento4.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.MT.RecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.PE.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.PR.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.RS.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.SP.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.SVAN.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.SVRS.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.SVCAN.NFeRecepcaoEvento4 wsObj)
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
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.SVCRS.NFeRecepcaoEvento4 wsObj)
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
        /// The AN overload, the last one. Like the others, it sets the caller's variable to null
        /// after Dispose.
        /// </summary>
        private static void DisposeWS(ref DordaLia.WebReferences.NFeRecepcaoEvento.AN.NFeRecepcaoEvento4 wsObj)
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
        #endregion DisposeWS
    }
}
