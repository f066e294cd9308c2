/*
 * Submits one XML node to an NFeAutorizacao web service chosen by a server code, a document model
 * and an environment flag, and reports the outcome through ref parameters. NFeAutorizacao4
 * compares p_servidor against fifteen codes, and each code is bound to its own generated client
 * class. Inside a branch it builds the client for SOAP 1.2, picks one of four Url constants and
 * asks Ping.SemInternet about that URL. Only when the check returns false does it set the URL,
 * certificate and optional proxy and invoke the batch operation. Each branch then passes its
 * client to the DisposeWS overload for that exact type, so every client class needs a matching
 * overload.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Xml;


namespace DordaLia.Services
{
    internal class NFeAutorizacao
    {
        /// <summary>
        /// When p_servidor matches a branch, r_urlServico and r_semInternet are always written.
        /// r_wsTimeOut is written only when the check returns false, and r_respostaWS and
        /// r_metodoInvocado only after the service call returns. A p_servidor outside the fifteen
        /// codes matches nothing: null, a different letter case such as "am", or extra spaces. In
        /// that case the method returns with every ref value as the caller passed it, and nothing
        /// is sent.
        /// </summary>
        public static void NFeAutorizacao4(
            string p_servidor, string p_modeloDocumentoFiscal,
            bool p_homologacao, X509Certificate2 p_certificado, WebProxy p_proxy,
            XmlNode p_xmlAEnviar,
            ref string r_urlServico, ref bool r_semInternet, 
            ref int r_wsTimeOut, ref XmlNode r_respostaWS, ref string r_metodoInvocado)
        {
            // Comparisons use string ==, which is ordinal and case-sensitive; the first equal code
            // wins and the rest of the chain is skipped.
            if (p_servidor == "AM")
            {
                // AM uses the class name NfeAutorizacao4Soap, unlike most branches, so its
                // DisposeWS overload takes that type.
                WebReferences.NFeAutorizacao.AM.NfeAutorizacao4Soap wsObj = new WebReferences.NFeAutorizacao.AM.NfeAutorizacao4Soap();
                // SOAP 1.2 is set right after construction; without it the client keeps whatever
                // protocol version the generated class defaults to.
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                // Only the exact string "55" selects the NFe URLs; any other model value,
                // including null, empty or "55 " with a space, falls to the NFCe URLs. Example:
                // model "55" with p_homologacao false yields Url.AM_NFe_P_NFeAutorizacao.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.AM_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.AM_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.AM_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.AM_NFCe_P_NFeAutorizacao;
                    }
                }
                // r_urlServico is stored before the check, so the caller learns which URL was
                // tried even when Ping.SemInternet returns true and no request is made.
                r_semInternet = Ping.SemInternet(r_urlServico);
                // Only on a false result is the client configured and called. Otherwise
                // r_wsTimeOut, r_respostaWS and r_metodoInvocado keep the caller's values, and the
                // client is disposed without being used.
                if (r_semInternet == false)
                {
                    // The check and the call use the same r_urlServico, so the address reported to
                    // the caller is the one contacted.
                    wsObj.Url = r_urlServico;
                    // A fresh client is built for each call, so its certificate collection holds
                    // just this certificate and nothing from earlier calls.
                    wsObj.ClientCertificates.Add(p_certificado);

                    // A null proxy leaves the client's own proxy setting untouched rather than
                    // clearing it.
                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    // The timeout is read, not set, before the call. It therefore reports the
                    // value the generated client starts with, because nothing in this method
                    // changes it.
                    r_wsTimeOut = wsObj.Timeout;
                    // Blocks until the service replies or the timeout passes. A SOAP fault or
                    // network exception propagates to the caller; r_urlServico, r_semInternet and
                    // r_wsTimeOut are already written by then, and r_respostaWS keeps its old
                    // value.
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    // Records the text returned by the client object's ToString(), read only after
                    // the call has returned.
                    r_metodoInvocado = wsObj.ToString();
                }

                // Runs after both the called and the skipped path; it nulls wsObj, which nothing
                // reads afterwards.
                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "BA")
            {
                // BA follows the same steps as AM with its own generated class, Url constants and
                // DisposeWS overload; only the type and the constant prefixes differ.
                WebReferences.NFeAutorizacao.BA.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.BA.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                // Example: model "65" with p_homologacao true is not "55", so
                // Url.BA_NFCe_H_NFeAutorizacao is chosen.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.BA_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.BA_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.BA_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.BA_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                // A true result skips straight to DisposeWS with nothing sent, and the three
                // response outputs keep the caller's values.
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    // BA, like most branches, passes the XmlNode straight to nfeAutorizacaoLote
                    // and receives an XmlNode back.
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "CE")
            {
                // CE repeats the shared sequence. Changing a common step, such as the proxy or
                // certificate handling, means editing each of the fifteen branches separately.
                WebReferences.NFeAutorizacao.CE.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.CE.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                // Example: model null with p_homologacao false fails the "55" test and yields
                // Url.CE_NFCe_P_NFeAutorizacao.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.CE_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.CE_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.CE_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.CE_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    // The certificate is attached only after the reachability check passes, so a
                    // skipped call never touches p_certificado.
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "GO")
            {
                // GO keeps the same order: construct, set the protocol, choose the URL, check,
                // configure, call, dispose.
                WebReferences.NFeAutorizacao.GO.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.GO.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                // The four URLs per server come from two independent flags, the "55" test and
                // p_homologacao, giving 2 × 2 combinations.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.GO_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.GO_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.GO_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.GO_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    // Any exception here leaves r_metodoInvocado unchanged, because it is assigned
                    // only after the call returns.
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "MG")
            {
                // MG uses the common class name NFeAutorizacao4 in its own namespace, but its
                // batch operation is named differently.
                WebReferences.NFeAutorizacao.MG.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.MG.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                // Example: model "55" with p_homologacao true yields Url.MG_NFe_H_NFeAutorizacao.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.MG_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.MG_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.MG_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.MG_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {                    
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    // MG exposes the batch operation as NFeAutorizacao4Lote instead of
                    // nfeAutorizacaoLote, so this branch calls it by that name; the argument and
                    // the result are still plain XmlNode values.
                    r_respostaWS = wsObj.NFeAutorizacao4Lote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "MS")
            {
                // MS is the only branch whose generated operation takes and returns wrapper
                // messages instead of a bare XmlNode.
                WebReferences.NFeAutorizacao.MS.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.MS.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.MS_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.MS_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.MS_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.MS_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    // The request wrapper is created fresh for each call, and the node to send
                    // goes into its Any array at index 0.
                    WebReferences.NFeAutorizacao.MS.nfeResultMsg msnfeResultMsg = new WebReferences.NFeAutorizacao.MS.nfeResultMsg();
                    msnfeResultMsg.Any[0] = p_xmlAEnviar;
                    // The reply arrives as a separate wrapper type, nfeResultMsg1, not the request
                    // type.
                    WebReferences.NFeAutorizacao.MS.nfeResultMsg1 retornomsnfeResultMsg = wsObj.nfeAutorizacaoLote(msnfeResultMsg);
                    // Only the node at index 0 of the reply's Any array is handed back, so callers
                    // see a single XmlNode, as in the other branches; any later nodes are not
                    // passed on.
                    r_respostaWS = retornomsnfeResultMsg.Any[0];
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "MT")
            {
                // MT, like AM, uses the NfeAutorizacao4 spelling with lowercase "fe", so its
                // client type and DisposeWS overload differ from the others in letter case.
                WebReferences.NFeAutorizacao.MT.NfeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.MT.NfeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                // Example: model "55" with p_homologacao false yields Url.MT_NFe_P_NFeAutorizacao.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.MT_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.MT_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.MT_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.MT_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "PE")
            {
                // PE follows the common pattern, calling nfeAutorizacaoLote with the bare XmlNode.
                WebReferences.NFeAutorizacao.PE.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.PE.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                // Example: model "55" with p_homologacao true gives Url.PE_NFe_H_NFeAutorizacao;
                // any other model with the same flag gives Url.PE_NFCe_H_NFeAutorizacao.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.PE_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.PE_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.PE_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.PE_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "PR")
            {
                // PR follows the common pattern with its own client class and Url constants.
                WebReferences.NFeAutorizacao.PR.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.PR.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.PR_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.PR_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.PR_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.PR_NFCe_P_NFeAutorizacao;
                    }
                }
                // The result of the check is returned to the caller in r_semInternet whether or
                // not the call is made.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "RS")
            {
                // RS follows the common pattern with its own client class and Url constants.
                WebReferences.NFeAutorizacao.RS.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.RS.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                // Example: model "" with p_homologacao false is not "55", so
                // Url.RS_NFCe_P_NFeAutorizacao is chosen.
                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.RS_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.RS_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.RS_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.RS_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "SP")
            {
                // SP follows the common pattern with its own client class and Url constants.
                WebReferences.NFeAutorizacao.SP.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.SP.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SP_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SP_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SP_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SP_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    // Because a new client is created for each call, certificates and proxy set
                    // here do not carry over to the next call.
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "SVAN")
            {
                // Codes beginning with SV are matched exactly like the two-letter codes; each has
                // its own client class and four Url constants.
                WebReferences.NFeAutorizacao.SVAN.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.SVAN.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                // SVAN also chooses between the NFe and NFCe URLs by the same "55" test.
                if (p_modeloDocumentoFiscal == "55") 
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SVAN_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVAN_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SVAN_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVAN_NFCe_P_NFeAutorizacao;
                    }
                }                
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }


            else if (p_servidor == "SVRS")
            {
                // SVRS follows the common pattern with its own client class and Url constants.
                WebReferences.NFeAutorizacao.SVRS.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.SVRS.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SVRS_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVRS_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SVRS_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVRS_NFCe_P_NFeAutorizacao;
                    }
                }
                // As in every branch, a true result leaves r_wsTimeOut unwritten, so callers must
                // not read it as the timeout actually applied.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "SVCAN")
            {
                // SVCAN is tested after SVAN and SVRS. Because == needs full equality, the order
                // of the codes never changes which branch runs; for example, "SVCAN" is never
                // caught by the "SVAN" test.
                WebReferences.NFeAutorizacao.SVCAN.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.SVCAN.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SVCAN_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVCAN_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SVCAN_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVCAN_NFCe_P_NFeAutorizacao;
                    }
                }
                // Check, call and reported URL all use the same value chosen just above.
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                DisposeWS(ref wsObj);
            }

            else if (p_servidor == "SVCRS")
            {
                // SVCRS is the last code in the chain; any value not matched by this point leaves
                // the method without touching any output.
                WebReferences.NFeAutorizacao.SVCRS.NFeAutorizacao4 wsObj = new WebReferences.NFeAutorizacao.SVCRS.NFeAutorizacao4();
                wsObj.SoapVersion = SoapProtocolVersion.Soap12;

                if (p_modeloDocumentoFiscal == "55")
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SVCRS_NFe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVCRS_NFe_P_NFeAutorizacao;
                    }
                }
                else
                {
                    if (p_homologacao == true)
                    {
                        r_urlServico = Url.SVCRS_NFCe_H_NFeAutorizacao;
                    }
                    else
                    {
                        r_urlServico = Url.SVCRS_NFCe_P_NFeAutorizacao;
                    }
                }
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (r_semInternet == false)
                {
                    wsObj.Url = r_urlServico;
                    wsObj.ClientCertificates.Add(p_certificado);

                    if (p_proxy != null)
                    {
                        wsObj.Proxy = p_proxy;
                    }

                    r_wsTimeOut = wsObj.Timeout;
                    r_respostaWS = wsObj.nfeAutorizacaoLote(p_xmlAEnviar);
                    r_metodoInvocado = wsObj.ToString();
                }

                // Every branch ends with the DisposeWS overload for its own client type, which the
                // compiler picks from the variable's static type.
                DisposeWS(ref wsObj);
            }
        }

        /// <summary>
        /// Releases the AM client and nulls the caller's variable through ref. A null argument does
        /// nothing, and any exception from Dispose is caught and dropped, so disposal never fails
        /// the outer call.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.AM.NfeAutorizacao4Soap wsObj)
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

        /// <summary>
        /// Same body for the BA client type; the overload is chosen at compile time from the
        /// argument's declared type.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.BA.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Needed because CE.NFeAutorizacao4 is a distinct type from the classes of the same name
        /// in other namespaces.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.CE.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the GO client; the empty catch keeps a failing Dispose from surfacing
        /// after a successful call.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.GO.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the MG client type, whose operation name differs from the other branches
        /// but whose disposal does not.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.MG.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Takes the MS client class; the nfeResultMsg wrappers built in that branch are not passed
        /// here.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.MS.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Matches the MT spelling NfeAutorizacao4, which is a different type from NFeAutorizacao4
        /// in the other namespaces.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.MT.NfeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the PE client; setting the ref to null clears the branch's local variable.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.PE.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the PR client type.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.PR.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the RS client type.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.RS.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the SP client type.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.SP.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the SVAN client type.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.SVAN.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the SVRS client type.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.SVRS.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the SVCAN client type.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.SVCAN.NFeAutorizacao4 wsObj)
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

        /// <summary>
        /// Same body for the SVCRS client type; adding a new server code needs a new overload like
        /// this for its client class.
        /// </summary>
        private static void DisposeWS(ref WebReferences.NFeAutorizacao.SVCRS.NFeAutorizacao4 wsObj)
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
