/*
 * Sends a signed NF-e, event or distribution XML file to a SEFAZ web service, saves the reply
 * beside it, and is exposed to COM as WSSefaz. The constructor installs process-wide certificate
 * validation and turns off Expect: 100-continue. WSInvocation validates its inputs in one if/else
 * chain, loads the certificate and sets an optional default proxy. It then asks BuscaServidor
 * which authorizer serves the service, UF, model and contingency, and matches the service name,
 * ignoring case, to a Services helper that fills the reply through ref parameters. The reply is
 * saved as a .response.xml file with a .certExpirDate file, and its path is returned; failures
 * return empty with a code and message.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;

namespace DordaLia
{
    /// <summary>
    /// No class interface is generated, so COM clients reach the class only through IWSSefaz, under
    /// a fixed GUID and ProgID.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("3CB20AD9-8A32-4E70-925C-03EE53227B47")]
    [ProgId("DordaLia.WSSefaz")]
    public class WSSefaz : IWSSefaz
    {
        /// <summary>
        /// Puts a UTF-8 declaration in front of the reply's outer XML before the reply is parsed
        /// again and saved.
        /// </summary>
        private const string WS_RESPONSE_FULL_XML = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>{0}";
        /// <summary>
        /// Accepts a server certificate only when the TLS handshake reported no policy error. A
        /// name mismatch or an untrusted chain returns false, and the request then fails.
        /// </summary>
        protected bool OnCertificateValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Each new instance replaces the process-wide validation callback and the
        /// Expect100Continue setting, which affects every HTTP request in the process and not only
        /// this class's.
        /// </summary>
        public WSSefaz()
        {
            // Validate all server certificates
            ServicePointManager.ServerCertificateValidationCallback = OnCertificateValidation;
            // For using POST and large content volume
            ServicePointManager.Expect100Continue = false;
        }

        /// <summary>
        /// The parameter order differs from QualelorMDFe3.WSInvocation, because the UF comes before
        /// the model here. Validation failures fall through to the single return at the end instead
        /// of returning early, and the UF is passed on as text rather than as a numeric code.
        /// </summary>
        public string WSInvocation
        (
            string p_servico,
            string p_uf,
            string p_modeloDocumentoFiscal,
            bool p_homologacao,
            bool p_contingencia,
            string p_numeroSerieCertifDigital,
            string p_proxyServidor,
            string p_proxyUsuario,
            string p_proxySenha,
            string p_arquivoXMLAssinado,
            ref bool r_semInternet,
            ref int r_codigoErro,
            ref string r_mensagemErro
        )
        {
            //major update of minimal required version to use TLS1.2 protocol 19112019
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            X509Certificate2 certificado = null;
            XmlDocument arqRetornoXML = null;
            XmlTextWriter xmlTextWriter = null;
            NetworkCredential proxyCredentials = null;
            WebProxy proxy = null;
            string returnValue = string.Empty;
            string arqRetornoXMLPath = string.Empty;
            string WSResponse = string.Empty;
            bool validService = false;
            string SiteAcessado = string.Empty;
            // The helper fills this, and error messages divide it by 1000 and label it seconds, so
            // 30000 shows as 30.
            int ConnectionTimeOut = 0;
            // Holds BuscaServidor's result, such as SVRS, AN or the UF itself. Each NF-e helper
            // receives it as its first argument; the two distribution helpers do not receive it.
            string urlWS = string.Empty;
            XmlNode arquivoDadosXML = null;  //O XML assinado que será enviado
            XmlNode retornoServicoXML = null;
            string CertExpirationDate = string.Empty;//Data de expiração do certificado que enviou o lote
            // Text the helper returns alongside the reply. When the reply is null, it becomes the
            // name of the fault code.
            string result = null;
            try
            {
            #region Check parametros
            // Preset so that every path that sets no code of its own, such as a failed authorizer
            // lookup or a no-internet flag, still reports a failure.
            r_codigoErro = (int)Enums.RetCodes.R_UNKNOWN_ERR;
            r_mensagemErro = "Erro desconhecido.";

            // Each check runs only when the earlier ones passed. A failing check sets its code and
            // message and falls through to the final return. Calling Trim on a null argument
            // throws into the general catch.
            if (p_arquivoXMLAssinado.Trim() == string.Empty)
            {
                r_codigoErro = (int)Enums.RetCodes.R_NO_XMLSOURCE_FILE;
                r_mensagemErro = "Arquivo XML de origem não especificado.";
            }
            else if (p_servico.Trim() == string.Empty)
            {
                r_codigoErro = (int)Enums.RetCodes.R_NO_SERVICENAME;
                r_mensagemErro = "Nome do serviço não especificado.";
            }
            else if (!File.Exists(p_arquivoXMLAssinado.Trim()))
            {
                r_codigoErro = (int)Enums.RetCodes.R_NO_XMLSOURCE_FILE;
                r_mensagemErro = string.Format("Arquivo XML de origem não encontrado, ou você não tem direitos suficientes.\r\n(Arquivo: {0}).", p_arquivoXMLAssinado.Trim());
            }
            else if (p_numeroSerieCertifDigital.Trim() == string.Empty)
            {
                r_codigoErro = (int)Enums.RetCodes.R_INVALID_CERTIF_LOCATION;
                r_mensagemErro = "Certificado digital não especificado.";
            }
            #endregion
            else
            {
                // The trimmed serial number selects the certificate from the Windows store. A null
                // result and a certificate without a private key are rejected with separate codes.
                certificado = SignXml.WinCertificatesStore.GetCertificate(p_numeroSerieCertifDigital.Trim());

                if (certificado == null)
                {
                    r_codigoErro = (int)Enums.RetCodes.R_CERTIF_NOT_LOADED;
                    r_mensagemErro = string.Format("Falha na leitura do certificao digital. (Certificado digital: {0}).", p_numeroSerieCertifDigital.Trim());
                }
                else if (!certificado.HasPrivateKey)
                {
                    r_codigoErro = (int)Enums.RetCodes.R_INVALID_PRIVATEKEY;
                    r_mensagemErro = string.Format("Certificado digital não tem chave privada. (Certificado digital: {0}). ", p_numeroSerieCertifDigital.Trim());
                }
                else
                {
                    // The '/', ':' and ',' separators are quoted literals, so the text does not
                    // depend on the culture's separators. The value is written beside the reply on
                    // success.
                    CertExpirationDate = string.Format("{0:dd'/'MM'/'yyyy' 'HH':'mm':'ss','fff}", certificado.NotAfter);
                    //Configurar Proxy se for necessário

                    if (p_proxyServidor.Trim() != string.Empty)
                    {
                        // A server without ':' gets port 80, so "srv" becomes "srv:80". A server
                        // with any colon is used as given.
                        if (p_proxyServidor.Trim().IndexOf(":") < 0)
                            p_proxyServidor = p_proxyServidor.Trim() + ":80";//default
                        proxy = new WebProxy(p_proxyServidor.Trim());
                        proxy.BypassProxyOnLocal = true;
                        // Default system credentials stay in place unless both user and password
                        // are non-blank after trimming.
                        proxy.Credentials = CredentialCache.DefaultCredentials;
                        if ((p_proxyUsuario.Trim() != string.Empty) && (p_proxySenha.Trim() != string.Empty))
                        {
                            proxyCredentials = new NetworkCredential(p_proxyUsuario.Trim(), p_proxySenha.Trim());
                            proxy.Credentials = proxyCredentials;
                        }
                        // This sets the process-wide default proxy. It is never reset here, so
                        // later requests keep using it, even after calls made with no proxy
                        // server.
                        WebRequest.DefaultWebProxy = proxy;
                    }

                    //Requisição XML

                    XmlDocument arquivoXML = new XmlDocument();

                    // A malformed or unreadable file throws, and the general catch reports it as
                    // R_RUNTIME_ERR.
                    arquivoXML.Load(p_arquivoXMLAssinado.Trim());
                    arquivoDadosXML = arquivoXML.DocumentElement;

                    // Runs before the service name is matched. An unknown service name with UF SP
                    // and model 55 still gets "SP" and goes on to the invalid-name report below.
                    urlWS = BuscaServidor(p_servico, p_uf, p_modeloDocumentoFiscal, p_homologacao, p_contingencia);

                    // An empty result, for example an empty UF with an NF-e service, sets a
                    // message but leaves r_codigoErro at R_UNKNOWN_ERR, and no helper is called.
                    if(urlWS.Trim() == "" ){
                        r_mensagemErro = string.Format("Não existe servidor para o serviço e UF desejados." + System.Environment.NewLine +
                                                    "Serviço: " + p_servico + System.Environment.NewLine + 
                                                    "UF: " + p_uf);

                    }
                    else{

                        // Both sides are trimmed and lowered before comparing, so " nfeconsulta "
                        // matches NFeConsulta. The first matching branch sets validService and
                        // calls its helper.
                        if (p_servico.Trim().ToLower() == "NFeAutorizacao".ToLower())
                        {
                            validService = true;
                            DordaLia.Services.NFeAutorizacao.NFeAutorizacao4(urlWS, p_modeloDocumentoFiscal, p_homologacao, certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);

                        }
                        else if (p_servico.Trim().ToLower() == "NFeRetAutorizacao".ToLower())
                        {
                            validService = true;
                            DordaLia.Services.NFeRetAutorizacao.NFeRetAutorizacao4(urlWS, p_modeloDocumentoFiscal, p_homologacao, certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);

                        }
                        else if (p_servico.Trim().ToLower() == "NFeStatusServico".ToLower())
                        {
                            validService = true;
                            DordaLia.Services.NFeStatusServico.NFeStatusServico4(urlWS, p_modeloDocumentoFiscal, p_homologacao, certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);

                        }
                        else if (p_servico.Trim().ToLower() == "NFeInutilizacao".ToLower())
                        {
                            validService = true;
                            DordaLia.Services.NFeInutilizacao.NFeInutilizacao4(urlWS, p_modeloDocumentoFiscal, p_homologacao, certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);

                        }
                        else if (p_servico.Trim().ToLower() == "NFeConsulta".ToLower())
                        {
                            validService = true;
                            DordaLia.Services.NFeConsultaProtocolo.NFeConsultaProtocolo4(urlWS, p_modeloDocumentoFiscal, p_homologacao, certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);

                        }
                        else if (p_servico.Trim().ToLower() == "RecepcaoEvento".ToLower())
                        {
                            validService = true;
                            DordaLia.Services.NFeRecepcaoEvento.NFeRecepcaoEvento4(urlWS, p_modeloDocumentoFiscal, p_homologacao, certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);

                        }
                        else if (p_servico.Trim().ToLower() == "NFeDistribuicaoDFe".ToLower())
                        {
                            validService = true;

                            // The distribution helpers take no authorizer or model argument.
                            // BuscaServidor's result is used here only to get past the empty check
                            // above.
                            DordaLia.Services.NFeDistribuicaoDFe.NFeDistribuicaoDFe1(p_homologacao, certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);

                        }
                        else if (p_servico.Trim().ToLower() == "CTeDistribuicaoDFe".ToLower())
                        {
                            validService = true;

                            DordaLia.Services.CTeDistribuicaoDFe.CTeDistribuicaoDFe1(p_homologacao, certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);

                        }

                        // When no name matched, no call was made and retornoServicoXML stays null.
                        // That case is reported as an invalid name below, not thrown as the SOAP fault.
                        if (!r_semInternet)
                        {
                            if (retornoServicoXML == null && validService)
                            {
                                // XmlQualifiedName renders namespace:name, so a result R becomes
                                // InvokeFailed:R in the fault path built by the SOAP catch. The
                                // subcode adds Response:NULL at the end.
                                var faultCode = new XmlQualifiedName(result, "InvokeFailed");
                                SoapFaultSubCode subcode = new SoapFaultSubCode(new XmlQualifiedName(name: "NULL", ns: "Response"));

                                throw (new SoapException(
                                    "Método chamado/invocado não retornou nenhuma informação",
                                    faultCode,
                                    ("Serviço" + p_servico),
                                    "Admin",
                                    "pt-BR",
                                    null,
                                    subcode,
                                    null));
                            }
                            else
                            {

                                if (!validService)
                                {
                                    r_codigoErro = (int)Enums.RetCodes.R_INVALID_SERVICENAME;
                                    r_mensagemErro = string.Format("Nome do Serviço não é um nome válido (reconhecido)." + System.Environment.NewLine +
                                                                    "Nome do serviço: {0}", p_servico.Trim());
                                }
                                else
                                {
                                    // The reply is parsed again with whitespace dropped and
                                    // written as UTF-8 without a byte-order mark to the input path
                                    // plus .response.xml, so nota.xml produces
                                    // nota.xml.response.xml and any earlier reply file is
                                    // replaced.
                                    WSResponse = string.Format(WS_RESPONSE_FULL_XML, retornoServicoXML.OuterXml);

                                    if (WSResponse.Trim() != string.Empty)
                                    {
                                        arqRetornoXML = new XmlDocument();
                                        arqRetornoXML.PreserveWhitespace = false;
                                        arqRetornoXML.LoadXml(WSResponse.Trim());
                                        arqRetornoXMLPath = p_arquivoXMLAssinado.Trim() + ".response.xml";
                                        xmlTextWriter = new XmlTextWriter(arqRetornoXMLPath, new UTF8Encoding(false));
                                        // Close in finally releases the file even when WriteTo
                                        // throws, and that exception still reaches the general
                                        // catch.
                                        try
                                        {
                                            arqRetornoXML.WriteTo(xmlTextWriter);
                                        }
                                        finally
                                        {
                                            xmlTextWriter.Close();
                                        }
                                        // Success is judged by whether the file exists afterwards.
                                        // Only then does the code become R_NOERROR and the path
                                        // become the return value.
                                        if (File.Exists(arqRetornoXMLPath))
                                        {
                                            r_codigoErro = (int)Enums.RetCodes.R_NOERROR;
                                            r_mensagemErro = string.Empty;
                                            returnValue = arqRetornoXMLPath;
                                            //Data de expiração do certificado
                                            if (!String.IsNullOrEmpty(CertExpirationDate)) { File.WriteAllText(returnValue + ".certExpirDate", CertExpirationDate); }
                                        }
                                        else
                                        {
                                            r_codigoErro = (int)Enums.RetCodes.R_XMLTARGET_WRITE_ERR;
                                            r_mensagemErro = string.Format("Erro de gravação do arquivo XML de resposta ou você não possui direitos suficientes." + System.Environment.NewLine +
                                                                           "Arquivo: {0}", arqRetornoXMLPath);
                                        }
                                    }
                                    else
                                    {
                                        returnValue = string.Empty;
                                        r_codigoErro = (int)Enums.RetCodes.R_INVALID_WS_RESPONSE;

                                        // Builds a message that names the site, or
                                        // "(desconhecido)" when it is unknown, and the proxy
                                        // settings with the password shown as ****.
                                        string tmpMsg_Site = (SiteAcessado != string.Empty) ? SiteAcessado : "(desconhecido)";
                                        string tmpMsg_Proxy_ServerAddr = (proxy.Address == null) ? "(sem)" : proxy.Address.ToString();
                                        string tmpMsg_Proxy_User = (((NetworkCredential)proxy.Credentials).UserName == null) ? "(nenhum)" : ((NetworkCredential)proxy.Credentials).UserName;
                                        string tmpMsg_Proxy_Pwd = (((NetworkCredential)proxy.Credentials).Password == null) ? "(nenhum)" : "****";
                                        string tmpMsg_ProxySettings = (proxy == null) ? "(credencial padrão do sistema)" :
                                                                                        "(address = " + tmpMsg_Proxy_ServerAddr + ", user = " + tmpMsg_Proxy_User + ", password = " + tmpMsg_Proxy_Pwd;

                                        r_mensagemErro = string.Format("Resposta inválida do WebService." + System.Environment.NewLine + "Site: {0}" + System.Environment.NewLine + "Proxy: {1}", tmpMsg_Site, tmpMsg_ProxySettings);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            }
            catch (WebException webEx)
            {
                // Network failures from the helper land here. The message gives the WebException
                // status, its text, the site when known and the timeout in seconds.
                returnValue = string.Empty;
                r_codigoErro = (int)Enums.RetCodes.R_INVALID_WS_RESPONSE;

                r_mensagemErro = string.Format("WebFail: (Internet Access Failed), code = {0}, message = {1}, timeOut settings = {2}seg",
                                               webEx.Status,
                                               webEx.Message + ((SiteAcessado != string.Empty) ?
                                                                                         " (site addr: " + SiteAcessado + ")" :
                                                                                         string.Empty),
                                               ConnectionTimeOut / 1000);

            }
            catch (SoapException soapEx)
            {
                // Catches both faults raised by the service and the fault thrown above for a null
                // reply. Both cases report R_INVALID_WS_RESPONSE.
                returnValue = string.Empty;
                r_codigoErro = (int)Enums.RetCodes.R_INVALID_WS_RESPONSE;

                //Age na montagem da mensagem

                var faultCode = soapEx.Code;
                // The fault path is Actor, then Code, then each nested subcode, joined by '/'. For
                // service NFeConsulta with result R, the thrown fault gives
                // ServiçoNFeConsulta/InvokeFailed:R/Response:NULL.
                string soapFault = ((soapEx.Actor != null) ? soapEx.Actor.ToString() : string.Empty) + "/" + ((faultCode != null) ? faultCode.ToString() : string.Empty); //Na verdade esse primeiro tem que ser string.empty (nunca analisei o pq direito)

                // Follows the subcode chain from the outermost to the innermost until SubCode is
                // null.
                for (SoapFaultSubCode soapFaultSubCode = soapEx.SubCode;
                     soapFaultSubCode != null;
                     soapFaultSubCode = soapFaultSubCode.SubCode)
                {
                    var faultSubCode = soapFaultSubCode.Code;
                    soapFault += "/" + ((faultSubCode != null) ? faultSubCode.ToString() : string.Empty);
                }

                // The message adds the fault's Detail XML when present and the site when known.
                r_mensagemErro = string.Format("WebFail: (Internet Access Failed) (*SOAP FAULT*) -> {0}, message = {1}, timeOut settings = {2}seg",
                                               soapFault,
                                               soapEx.Message + ((soapEx.Detail != null) ?
                                                                                   " (Details=" + soapEx.Detail.OuterXml + ") " :
                                                                                   string.Empty) +
                                                                                   ((SiteAcessado != string.Empty) ?
                                                                                   " (site addr: " + SiteAcessado + ")" :
                                                                                    string.Empty),
                                               ConnectionTimeOut / 1000);

            }
            catch (Exception ex)
            {
                // Any other exception, including null arguments and file or XML errors, reports
                // R_RUNTIME_ERR with the chain text from ExceptionAnalyzer.MsgBuilder.
                returnValue = string.Empty;
                r_codigoErro = (int)Enums.RetCodes.R_RUNTIME_ERR;
                r_mensagemErro = ExceptionAnalyzer.MsgBuilder("(WebService Call)", ex);
            }
            // Every path ends here. returnValue is empty unless the reply file was written and
            // found.
            return returnValue;
        }

        /// <summary>
        /// Returns the code of the authorizer that serves a request. Examples: NFeConsulta with SP,
        /// model 55 and no contingency gives SP; MA under the same conditions gives SVAN. SP with
        /// model 65 gives SP, and BA with model 65 gives SVRS. SP with model 55 in contingency
        /// gives SVCAN, and UF BR gives AN.
        /// </summary>
        public string BuscaServidor(string p_servico, string p_uf, string p_modeloDocumentoFiscal, bool p_homologacao, bool p_contingencia)
        {
            string uf = "";

            // use default environment
            if (p_uf == "BR" || p_servico.Trim().ToLower() == "NFeDistribuicaoDFe".ToLower() || p_servico.Trim().ToLower() == "CTeDistribuicaoDFe".ToLower())
            {
                uf = "AN";
            }
            // model 55
            else if (p_modeloDocumentoFiscal == "55")
            {
                // contingency
                if (p_contingencia)
                {
                    // SVCRS contingency
                    if (p_uf == "AM" || p_uf == "BA" || p_uf == "CE" || p_uf == "GO" || p_uf == "MA" || p_uf == "MS" || p_uf == "MT" || p_uf == "PE" || p_uf == "PR")
                    {
                        uf = "SVCRS";
                    }
                    // SVCAN contingency
                    else
                    {
                        uf = "SVCAN";
                    }
                }
                // normal environment
                else
                {
                    // SVRS
                    if (p_uf == "AC" || p_uf == "AL" || p_uf == "AP" || p_uf == "DF" || p_uf == "ES" || p_uf == "PA" || p_uf == "PB" || p_uf == "PI" || p_uf == "RJ" || p_uf == "RN" || p_uf == "RO" || p_uf == "RR" || p_uf == "SC" || p_uf == "SE" || p_uf == "TO")
                    {
                        uf = "SVRS";
                    }
                    // SVAN
                    else if (p_uf == "MA")
                    {
                        uf = "SVAN";
                    }
                    // SEFAZ provider (no secondary system provider)
                    else
                    {
                        uf = p_uf;
                    }
                }
            }
            // other models
            else
            {
                // secondary system provider
                if (p_uf == "AC" || p_uf == "AL" || p_uf == "AP" || p_uf == "BA" || p_uf == "DF" || p_uf == "ES" || p_uf == "MA" || p_uf == "PA" || p_uf == "PB" || p_uf == "PE" ||
                    p_uf == "PI" || p_uf == "RJ" || p_uf == "RN" || p_uf == "RO" || p_uf == "RR" || p_uf == "SE" || p_uf == "SC" || p_uf == "TO")
                {
                    uf = "SVRS";
                }
                // SEFAZ provider (no secondary system provider)
                else
                {
                    uf = p_uf;
                }
            }

            return uf;
        }
    }
}
