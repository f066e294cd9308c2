/*
 * Sends a signed MDF-e XML file to one of the MDF-e web services, saves the reply next to it, and
 * builds the MDF-e QR-code URL. WSInvocation checks its inputs and loads the certificate by serial
 * number from the Windows store. It then sets an optional process-wide default proxy, turns the UF
 * name into its numeric code and the service name into Enums.Servico, and hands the file's root
 * element to the matching MdfeServices helper. The helper fills the reply node, site, timeout,
 * offline flag and result text through ref parameters. WSInvocation writes the reply as a
 * .response.xml file with a .certExpirDate file beside it and returns that path; on failure it
 * returns empty with an error code and message.
 */
using DordaLia.Services.MdfeServices;
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;

namespace DordaLia
{
    /// <summary>
    /// Holds no instance state, so each call stands alone apart from the process-wide network
    /// settings that WSInvocation changes.
    /// </summary>
    public class QualelorMDFe3 : IQualelorMDF
    {
        /// <summary>
        /// Puts a UTF-8 declaration in front of the reply's outer XML before the reply is parsed
        /// again and saved.
        /// </summary>
        private const string WS_RESPONSE_FULL_XML = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>{0}";

        public QualelorMDFe3()
        {
        }

        /// <summary>
        /// Builds the QR-code query for an MDF-e key. tpAmb is 2 for homologation and 1 otherwise,
        /// and in contingency a sign parameter carries the key signed with the certificate whose
        /// serial number is given. If anything in that build throws, the method returns null with
        /// an error message; the offline flag is set before the build starts.
        /// </summary>
        public static string GetCompleteUrl(
            string p_chMDFe,
            bool p_homologacao,
            bool p_contingencia,
            string p_serieCertificadoDigital,
            ref bool r_semInternet,
            ref string p_mensagemErro)

        {
            string urlQrCode = "https://dfe-portal.svrs.rs.gov.br/Mdfe/QrCode?";
            // The DNS check runs on the base URL before any parameter is added, and its result is
            // only reported back; it does not stop the URL from being built.
            r_semInternet = Ping.SemInternet(urlQrCode);

            try
            {
                // Example: key K with homologation and no contingency yields the base URL followed
                // by chMDFe=K&tpAmb=2.
                int tpAmb = p_homologacao ? 2 : 1;
                urlQrCode += $"chMDFe={p_chMDFe}&tpAmb={tpAmb}";

                if (p_contingencia)
                {
                    // Any exception from the certificate lookup or from signing falls into the
                    // catch below, which discards the partial URL.
                    var cert = SignXml.WinCertificatesStore.GetCertificate(p_serieCertificadoDigital.Trim());
                    var signature = SignWithCertificate(cert, p_chMDFe, ref p_mensagemErro);
                    // The Base64 text is URL-encoded, so its '+', '/' and '=' survive the query string.
                    urlQrCode += $"&sign={Uri.EscapeDataString(signature)}";
                }
            }
            catch (Exception)
            {
                p_mensagemErro = "Erro ao criptografar os parâmetros da url.";
                return null;
            }

            return urlQrCode;
        }

        /// <summary>
        /// Signs the UTF-8 bytes of the key with the certificate's RSA private key (SHA-1,
        /// PKCS#1 v1.5) and returns the signature as Base64. mensagemErro is cleared only on
        /// success.
        /// </summary>
        private static string SignWithCertificate(X509Certificate2 certificate, string chMDFe, ref string mensagemErro)
        {
            byte[] signature;
            var data = System.Text.Encoding.UTF8.GetBytes(chMDFe);

            // GetRSAPrivateKey returns null for a non-RSA certificate. SignData then throws,
            // and the exception propagates to the caller.
            using (var rsa = certificate.GetRSAPrivateKey())
            {
                signature = rsa.SignData(data, System.Security.Cryptography.HashAlgorithmName.SHA1, System.Security.Cryptography.RSASignaturePadding.Pkcs1);
            }

            mensagemErro = null;
            return Convert.ToBase64String(signature);
        }

        /// <summary>
        /// Runs one MDF-e service call from start to finish and returns the path of the saved
        /// reply, or an empty string on any failure. r_codigoErro becomes R_NOERROR only once the
        /// reply file exists, and r_mensagemErro is cleared at the same point. p_contingencia plays
        /// no part in the steps below.
        /// </summary>
        public string WSInvocation(
                string p_servico,
                string p_modeloDocumentoFiscal,
                string p_uf,
                bool p_homologacao,
                bool p_contingencia,
                string p_numeroSerieCertifDigital,
                string p_proxyServidor,
                string p_proxyUsuario,
                string p_proxySenha,
                string p_arquivoXMLAssinado,
                ref bool r_semInternet,
                ref int r_codigoErro,
                ref string r_mensagemErro)
        {
            // This sets a process-wide static, so every later request in the process uses these
            // protocols.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12
                                                 | SecurityProtocolType.Tls13;

            X509Certificate2 certificado = null;
            XmlDocument arqRetornoXML = null;
            XmlTextWriter xmlTextWriter = null;
            NetworkCredential proxyCredentials = null;
            WebProxy proxy = null;
            string returnValue = string.Empty;
            string arqRetornoXMLPath = string.Empty;
            string WSResponse = string.Empty;
            bool validService = false;
            // Address the helper actually called. It is appended to error messages when it is not
            // empty.
            string SiteAcessado = string.Empty;
            // The service helper fills this, and error messages divide it by 1000 and label it
            // seconds, so 30000 shows as 30.
            int ConnectionTimeOut = 0;
            XmlNode arquivoDadosXML = null;  //O XML assinado que será enviado
            XmlNode retornoServicoXML = null;
            string CertExpirationDate = string.Empty;
            // Text the helper returns alongside the reply. When the reply is null, it becomes the
            // name of the fault code.
            string result = null;
            try
            {
                // Preset so that any exit that sets no code of its own still reports a failure,
                // including the exit after a helper flags no internet.
                r_codigoErro = (int)Enums.RetCodes.R_UNKNOWN_ERR;
                r_mensagemErro = "Erro desconhecido.";
                #region Check parametros
                // Calling Trim on a null argument throws NullReferenceException inside the try,
                // and the general catch reports it as R_RUNTIME_ERR.
                if (p_arquivoXMLAssinado.Trim() == string.Empty)
                {
                    r_codigoErro = (int)Enums.RetCodes.R_NO_XMLSOURCE_FILE;
                    r_mensagemErro = "Arquivo XML de origem não especificado.";
                    return returnValue;
                }
                if (p_servico.Trim() == string.Empty)
                {
                    r_codigoErro = (int)Enums.RetCodes.R_NO_SERVICENAME;
                    r_mensagemErro = "Nome do serviço não especificado.";
                    return returnValue;
                }
                // This check comes after the service-name check, so an empty name is reported
                // before a missing file.
                if (!File.Exists(p_arquivoXMLAssinado.Trim()))
                {
                    r_codigoErro = (int)Enums.RetCodes.R_NO_XMLSOURCE_FILE;
                    r_mensagemErro = string.Format("Arquivo XML de origem não encontrado, ou você não tem direitos suficientes.\r\n(Arquivo: {0}).", p_arquivoXMLAssinado.Trim());
                    return returnValue;
                }
                UInt16 nCodigoUF;
                Enums.Estado enumAux_Estado;

                // Matching is case-sensitive, so "sp" fails and "SP" passes. A numeric string also
                // parses, even when its value is not listed. A failure here reports R_UNKNOWN_ERR
                // rather than a dedicated code.
                if (!Enum.TryParse(p_uf, out enumAux_Estado))
                {
                    r_codigoErro = (int)Enums.RetCodes.R_UNKNOWN_ERR;
                    r_mensagemErro = "O UF informado não foi encontrado.";
                    return returnValue;
                }

                if (p_numeroSerieCertifDigital.Trim() == string.Empty)
                {
                    r_codigoErro = (int)Enums.RetCodes.R_INVALID_CERTIF_LOCATION;
                    r_mensagemErro = "Certificado digital não especificado.";
                    return returnValue;
                }

                #endregion

                // The trimmed serial number selects the certificate. A null result and a
                // certificate without a private key are rejected with separate codes.
                certificado = SignXml.WinCertificatesStore.GetCertificate(p_numeroSerieCertifDigital.Trim());
                if (certificado == null)
                {
                    r_codigoErro = (int)Enums.RetCodes.R_CERTIF_NOT_LOADED;
                    r_mensagemErro = string.Format("Falha na leitura do certificao digital para o CNPJ. (Certificado digital: {0}).", p_numeroSerieCertifDigital.Trim());
                    return returnValue;
                }
                if (!certificado.HasPrivateKey)
                {
                    r_codigoErro = (int)Enums.RetCodes.R_INVALID_PRIVATEKEY;
                    r_mensagemErro = string.Format("Certificado digital não tem chave privada. (Certificado digital: {0}). ", p_numeroSerieCertifDigital.Trim());
                    return returnValue;
                }
                // The '/', ':' and ',' separators are quoted literals, so the text does not depend
                // on the culture's separators. The value is written beside the reply on success.
                CertExpirationDate = string.Format("{0:dd'/'MM'/'yyyy' 'HH':'mm':'ss','fff}", certificado.NotAfter);
                //Configurar Proxy se for necessário
                if (p_proxyServidor.Trim() != string.Empty)
                {
                    // A server without ':' gets port 80, so "srv" becomes "srv:80". A server with
                    // any colon is used as given.
                    if (p_proxyServidor.Trim().IndexOf(":") < 0)
                    {
                        p_proxyServidor = p_proxyServidor.Trim() + ":80";//default
                    }
                    proxy = new WebProxy(p_proxyServidor.Trim());
                    proxy.BypassProxyOnLocal = true;
                    // Default system credentials stay in place unless both user and password are
                    // non-blank after trimming.
                    proxy.Credentials = CredentialCache.DefaultCredentials;
                    if ((p_proxyUsuario.Trim() != string.Empty) && (p_proxySenha.Trim() != string.Empty))
                    {
                        proxyCredentials = new NetworkCredential(p_proxyUsuario.Trim(), p_proxySenha.Trim());
                        proxy.Credentials = proxyCredentials;
                    }
                    // This sets the process-wide default proxy. It is never reset here, so it
                    // stays in force for later requests, including later calls made with no proxy
                    // server.
                    WebRequest.DefaultWebProxy = proxy;
                }

                //Requisição XML

                XmlDocument arquivoXML = new XmlDocument();
                // A malformed or unreadable file throws, and the general catch reports it as
                // R_RUNTIME_ERR.
                arquivoXML.Load(p_arquivoXMLAssinado.Trim());
                arquivoDadosXML = arquivoXML.DocumentElement;

                // Parses the same string again, so enumAux_Estado keeps the value already checked.
                // The cast gives the numeric code, so SP gives 35, which reaches the helper as the
                // string "35".
                Enum.TryParse(p_uf, out enumAux_Estado);
                nCodigoUF = (ushort)enumAux_Estado;

                // Enum.Parse throws on a name outside Enums.Servico, and the general catch turns
                // that into R_RUNTIME_ERR rather than R_INVALID_SERVICENAME.
                Enums.Servico enumAux_Servico = ((Enums.Servico)Enum.Parse(typeof(Enums.Servico), p_servico));
                // Each case passes the model, environment flag, UF code, certificate, proxy and
                // root element. The helper fills the ref site, offline flag, timeout, reply node
                // and result text.
                switch (enumAux_Servico)
                {
                    case Enums.Servico.MDFeRecepcaoSinc: //MDFeRecepcaoSinc
                        {
                            validService = true;
                            DordaLia.Services.MdfeServices.MDFeRecepcao.Recepcao(p_modeloDocumentoFiscal, p_homologacao, nCodigoUF.ToString(), certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);
                            break;
                        }
                    case Enums.Servico.MDFeRecepcao: //MDFeRecepcao
                        {
                            validService = true;
                            MDFeRecepcaoLote.RecepcaoLote(p_modeloDocumentoFiscal, p_homologacao, nCodigoUF.ToString(), certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);
                            break;
                        }
                    case Enums.Servico.MDFeRecepcaoEvento: //MDFeRecepcaoEvento
                        {
                            validService = true;
                            MDFeEventos.Eventos(p_modeloDocumentoFiscal, p_homologacao, nCodigoUF.ToString(), certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);
                            break;
                        }
                    case Enums.Servico.MDFeRetRecepcao: //MDFeRetRecepcao
                        {
                            validService = true;
                            MDFeRetornoRecepcao.RetornoRecepcao(p_modeloDocumentoFiscal, p_homologacao, nCodigoUF.ToString(), certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);
                            break;
                        }
                    case Enums.Servico.MDFeConsNaoEnc: //MDFeConsNaoEnc
                        {
                            validService = true;
                            MDFeConsultaPlaca.ConsultaPlaca(p_modeloDocumentoFiscal, p_homologacao, nCodigoUF.ToString(), certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);
                            break;
                        }
                    case Enums.Servico.MDFeConsulta: //MDFeConsulta
                        {
                            validService = true;
                            MDFeConsultaSituacao.ConsultaSituacao(p_modeloDocumentoFiscal, p_homologacao, nCodigoUF.ToString(), certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);
                            break;
                        }
                    case Enums.Servico.MDFeStatusServico: //MDFeStatusServico
                        {
                            validService = true;
                            DordaLia.Services.MdfeServices.MDFeStatus.Status(p_modeloDocumentoFiscal, p_homologacao, nCodigoUF.ToString(), certificado, proxy, arquivoDadosXML, ref SiteAcessado, ref r_semInternet, ref ConnectionTimeOut, ref retornoServicoXML, ref result);
                            break;
                        }
                }
                // When the helper flags no internet, every reply check below is skipped and the
                // method returns empty with the preset unknown-error code.
                if (!r_semInternet)
                {
                    // A null reply from a service that was called becomes a SoapException built
                    // here, so the SOAP catch below reports it with the service's result text as
                    // the fault code name.
                    if (retornoServicoXML == null && validService)
                    {
                        var faultCode = new XmlQualifiedName(result, "InvokeFailed");
                        // The subcode NULL in namespace Response becomes the last segment of the
                        // fault path built in the SOAP catch below.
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
                        // A name with no case above made no call and is reported here.
                        if (!validService)
                        {
                            r_codigoErro = (int)Enums.RetCodes.R_INVALID_SERVICENAME;
                            r_mensagemErro = string.Format("Nome do Serviço não é um nome válido (reconhecido)." + Environment.NewLine +
                                                            "Nome do serviço: {0}", p_servico.Trim());
                            return returnValue;
                        }

                        // The reply is parsed again with whitespace dropped and written as UTF-8
                        // without a byte-order mark to the input path plus .response.xml, so
                        // lote.xml produces lote.xml.response.xml and any earlier reply file is
                        // replaced.
                        WSResponse = string.Format(WS_RESPONSE_FULL_XML, retornoServicoXML.OuterXml);
                        if (WSResponse.Trim() != string.Empty)
                        {
                            arqRetornoXML = new XmlDocument();
                            arqRetornoXML.PreserveWhitespace = false;
                            arqRetornoXML.LoadXml(WSResponse.Trim());
                            arqRetornoXMLPath = p_arquivoXMLAssinado.Trim() + ".response.xml";
                            xmlTextWriter = new XmlTextWriter(arqRetornoXMLPath, new UTF8Encoding(false));
                            // Close in finally releases the file even when WriteTo throws, and
                            // that exception still reaches the general catch.
                            try
                            {
                                arqRetornoXML.WriteTo(xmlTextWriter);
                            }
                            finally
                            {
                                xmlTextWriter.Close();
                            }
                            // Success is judged by whether the file exists afterwards. Only then
                            // does the code become R_NOERROR and the path become the return value.
                            if (File.Exists(arqRetornoXMLPath))
                            {
                                r_codigoErro = (int)Enums.RetCodes.R_NOERROR;
                                r_mensagemErro = string.Empty;
                                returnValue = arqRetornoXMLPath;
                                // Writes the certificate expiry text to the reply path plus
                                // .certExpirDate, so callers can read it beside the reply.
                                if (!String.IsNullOrEmpty(CertExpirationDate)) { File.WriteAllText(returnValue + ".certExpirDate", CertExpirationDate); }
                            }
                            else
                            {
                                r_codigoErro = (int)Enums.RetCodes.R_XMLTARGET_WRITE_ERR;
                                r_mensagemErro = string.Format("Erro de gravação do arquivo XML de resposta ou você não possui direitos suficientes." + Environment.NewLine +
                                                               "Arquivo: {0}", arqRetornoXMLPath);
                            }
                        }
                        else
                        {
                            returnValue = string.Empty;
                            r_codigoErro = (int)Enums.RetCodes.R_INVALID_WS_RESPONSE;

                            // Builds a message that names the site, or "(desconhecido)" when it is
                            // unknown, and the proxy settings with the password shown as ****.
                            string tmpMsg_Site = (SiteAcessado != string.Empty) ? SiteAcessado : "(desconhecido)";
                            string tmpMsg_Proxy_ServerAddr = (proxy.Address == null) ? "(sem)" : proxy.Address.ToString();
                            string tmpMsg_Proxy_User = (((NetworkCredential)proxy.Credentials).UserName == null) ? "(nenhum)" : ((NetworkCredential)proxy.Credentials).UserName;
                            string tmpMsg_Proxy_Pwd = (((NetworkCredential)proxy.Credentials).Password == null) ? "(nenhum)" : "****";
                            string tmpMsg_ProxySettings = (proxy == null) ? "(credencial padrão do sistema)" :
                                                                            "(address = " + tmpMsg_Proxy_ServerAddr + ", user = " + tmpMsg_Proxy_User + ", password = " + tmpMsg_Proxy_Pwd;

                            r_mensagemErro = string.Format("Resposta inválida do WebService." + Environment.NewLine +
                                                           "Site: {0}" + Environment.NewLine +
                                                           "Proxy: {1}",
                                                           tmpMsg_Site, tmpMsg_ProxySettings);
                            return returnValue;
                        }
                    }
                }
            }
            catch (WebException webEx)
            {
                // Network failures raised by the helper land here. The message gives the
                // WebException status, its text, the site when known and the timeout in seconds,
                // and the method then returns empty through the final return.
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
                // reply. The code is R_INVALID_WS_RESPONSE in both cases.
                returnValue = string.Empty;
                r_codigoErro = (int)Enums.RetCodes.R_INVALID_WS_RESPONSE;

                //Age na montagem da mensagem

                var faultCode = soapEx.Code;
                // The fault path is Actor, then Code, then each nested subcode, joined by '/'. For
                // the null-reply fault with service MDFeConsulta and result R, XmlQualifiedName
                // renders namespace:name, which gives
                // ServiçoMDFeConsulta/InvokeFailed:R/Response:NULL.
                string soapFault = ((soapEx.Actor != null) ? soapEx.Actor.ToString() : string.Empty) + "/" +
                                   ((faultCode != null) ? faultCode.ToString() : string.Empty); //Na verdade esse primeiro tem que ser string.empty (nunca analisei o pq direito)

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
                // Any other exception, including null arguments, unparsable names and file errors,
                // reports R_RUNTIME_ERR with the chain text from ExceptionAnalyzer.MsgBuilder.
                returnValue = string.Empty;
                r_codigoErro = (int)Enums.RetCodes.R_RUNTIME_ERR;
                r_mensagemErro = ExceptionAnalyzer.MsgBuilder("(WebService Call)", ex);
                return returnValue;
            }
            return returnValue;

        }
    }
}
