using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Services.Protocols;
using System.Xml;

namespace DordaLia.Services
{
    /// <summary>
    /// Holds no state. Every member is static, and each call builds and disposes its own proxy
    /// object, so concurrent calls share no proxy instance. With no access modifier the class is
    /// internal.
    /// </summary>
    class NFeConsultaProtocolo
    {

        #region Consulta NFe Serviço

        #region Versão 4.00

        /// <summary>
        /// Método para enviar XML de consulta NFe para o webservice versão 4.00
        /// </summary>
        /// <param name="p_servidor">Servidor que será usado para enviar a solicitação (Estado)</param>
        /// <param name="p_modeloDocumentoFiscal">Modelo do documento fiscal</param>
        /// <param name="p_homologacao">Indica se é homologação. True-Homologação, False-Produção</param>
        /// <param name="p_certificado">Certificado digital que será utilizado na comunicação</param>
        /// <param name="p_proxy">Objeto proxy caso o usuário configurar esse parâmetro</param>
        /// <param name="p_xmlAEnviar">XML para ser enviado para o webservice</param>
        /// <param name="r_urlServico">Retorna a URL do webservice que foi usada para envio do XML</param>
        /// <param name="r_semInternet">Sem acesso à internet? True-Sim, False-Não</param>
        /// <param name="r_wsTimeOut">Timeout do webservice</param>
        /// <param name="r_respostaWS">Resposta enviada pelo webservice</param>
        /// <param name="r_metodoInvocado">Método que foi usado para enviar o XML para o webservice</param>
        public static void NFeConsultaProtocolo4(string p_servidor, string p_modeloDocumentoFiscal, bool p_homologacao, X509Certificate2 p_certificado, WebProxy p_proxy, XmlNode p_xmlAEnviar, ref string r_urlServico, ref bool r_semInternet, ref int r_wsTimeOut, ref XmlNode r_respostaWS, ref string r_metodoInvocado)
        {
            #region Amazonas
            // Server codes are compared with ==, which is ordinal and case-sensitive, so "am" or
            // "AM " matches no branch. A code without a branch returns without error and leaves
            // every ref output as the caller passed it. The branches are separate ifs, but the
            // codes are distinct, so at most one runs per call. Within a branch, SoapVersion must
            // be set before the call, because it decides the envelope format and content type of
            // the request.
            if (p_servidor == "AM")
            {
                //Instanciar o Webservice do Amazonas
                WebReferences.NFeConsultaProtocolo.AM.NfeConsulta4Soap AM = new WebReferences.NFeConsultaProtocolo.AM.NfeConsulta4Soap();

                //Forçar o uso do protocolo SOAP 1.2
                AM.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        // Only the exact model "55" selects the NFe URLs. Any other value,
                        // including null, falls to the NFCe URLs. For example, model "55" with
                        // p_homologacao true gives AM_NFe_H_NFeConsultaProtocolo, and model "65"
                        // with p_homologacao false gives AM_NFCe_P_NFeConsultaProtocolo.
                        r_urlServico = Url.AM_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        // p_homologacao false always selects the P constant. The same H/P split is
                        // repeated for every server below.
                        r_urlServico = Url.AM_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        // The NFCe branch is the fallback for every model other than "55", not
                        // only for NFCe documents.
                        r_urlServico = Url.AM_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.AM_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                // Every other output depends on this flag. When SemInternet returns true, no
                // request goes out: r_respostaWS, r_wsTimeOut and r_metodoInvocado keep whatever
                // the caller passed in, while r_urlServico already holds the chosen URL. Callers
                // must test r_semInternet before reading the response. If the web service call
                // itself throws, the exception reaches the caller. By then r_wsTimeOut is already
                // set, but r_respostaWS and r_metodoInvocado are not. Unless the proxy class
                // overrides ToString, the value stored in r_metodoInvocado comes from
                // Component.ToString. That is the full type name of the proxy class, such as a
                // name ending in AM.NfeConsulta4Soap, not the SOAP operation name.
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    AM.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    AM.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        // The proxy is replaced only when one is given. With null, the proxy
                        // object keeps its own default setting. The certificate is added to a
                        // proxy object created in this call, so certificates never pile up across
                        // calls. No Timeout is assigned anywhere in this method, so r_wsTimeOut
                        // reports the proxy object's default in milliseconds (100000 for
                        // WebClientProtocol unless the generated class changes it).
                        AM.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = AM.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = AM.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = AM.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref AM);
            }
            #endregion

            #region Bahia
            // Same sequence as the AM branch. Only the proxy class (NFeConsultaProtocolo4) and the
            // BA URL constants differ, and the operation is nfeConsultaNF taking the bare XmlNode.
            if (p_servidor == "BA")
            {
                //Instanciar o Webservice da Bahia
                WebReferences.NFeConsultaProtocolo.BA.NFeConsultaProtocolo4 BA = new WebReferences.NFeConsultaProtocolo.BA.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                BA.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.BA_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.BA_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.BA_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.BA_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                // When BA reports no internet, the BA proxy is still created and disposed, but no
                // request is sent and the response outputs stay untouched.
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    BA.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    BA.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        BA.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = BA.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = BA.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = BA.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref BA);
            }
            #endregion

            #region Ceará
            // Same sequence as the AM branch, with the CE proxy class and CE URL constants.
            if (p_servidor == "CE")
            {
                //Instanciar o Webservice do Ceará
                WebReferences.NFeConsultaProtocolo.CE.NFeConsultaProtocolo4 CE = new WebReferences.NFeConsultaProtocolo.CE.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                CE.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.CE_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.CE_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.CE_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.CE_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    CE.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    CE.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        CE.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = CE.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = CE.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = CE.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref CE);
            }
            #endregion

            #region Goiás
            // Same sequence as the AM branch, with the GO proxy class and GO URL constants.
            if (p_servidor == "GO")
            {
                //Instanciar o Webservice de Goiás
                WebReferences.NFeConsultaProtocolo.GO.NFeConsultaProtocolo4 GO = new WebReferences.NFeConsultaProtocolo.GO.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                GO.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.GO_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.GO_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.GO_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.GO_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    GO.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    GO.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        GO.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = GO.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = GO.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = GO.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref GO);
            }
            #endregion

            #region Minas Gerais
            // MG differs in both the class name and the operation. The request is sent through
            // nfeConsulta4, not nfeConsultaNF, so it must not be aligned with the other branches
            // by renaming.
            if (p_servidor == "MG")
            {
                //Instanciar o Webservice de Minas Gerais. Note que o nome da classe também muda, o nome é NFeConsulta4
                WebReferences.NFeConsultaProtocolo.MG.NFeConsulta4 MG = new WebReferences.NFeConsultaProtocolo.MG.NFeConsulta4();

                //Forçar o uso do protocolo SOAP 1.2
                MG.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MG_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.MG_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MG_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.MG_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    MG.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    MG.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        MG.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = MG.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = MG.nfeConsulta4(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = MG.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref MG);
            }
            #endregion

            #region Mato Grosso do Sul
            // MS follows the same URL selection, connectivity check, certificate and proxy steps.
            // Only the send step differs, because the request and reply are wrapped in message
            // objects.
            if (p_servidor == "MS")
            {
                //Instanciar o Webservice de Mato Grosso do Sul
                WebReferences.NFeConsultaProtocolo.MS.NFeConsultaProtocolo4 MS = new WebReferences.NFeConsultaProtocolo.MS.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                MS.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MS_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.MS_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MS_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.MS_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    MS.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    MS.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        MS.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = MS.Timeout;

                    //Enviar a solicitação para o webservice
                    WebReferences.NFeConsultaProtocolo.MS.nfeResultMsg nfeResultMsgObj = new WebReferences.NFeConsultaProtocolo.MS.nfeResultMsg();
                    // The MS proxy does not take a bare XmlNode. The request has to be placed in
                    // the first slot of the Any array of an nfeResultMsg wrapper, and nothing else
                    // in the wrapper is set here.
                    nfeResultMsgObj.Any[0] = p_xmlAEnviar;
                    // The MS reply also comes back wrapped. The response node is read from the
                    // first element of result.Any, so a reply whose Any holds no element makes the
                    // indexing below throw instead of returning an empty response.
                    WebReferences.NFeConsultaProtocolo.MS.nfeResultMsg1 result = MS.nfeConsultaNF(nfeResultMsgObj);

                    //Definir o XML de resposta
                    r_respostaWS = result.Any[0];

                    //Recuperar método invocado
                    r_metodoInvocado = MS.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref MS);
            }
            #endregion

            #region Mato Grosso
            // MT uses the class NfeConsulta4, but the operation is still nfeConsultaNF taking the
            // bare XmlNode, unlike MG.
            if (p_servidor == "MT")
            {
                //Instanciar o Webservice do Mato Grosso. Note que o nome da classe muda para NfeConsulta4
                WebReferences.NFeConsultaProtocolo.MT.NfeConsulta4 MT = new WebReferences.NFeConsultaProtocolo.MT.NfeConsulta4();

                //Forçar o uso do protocolo SOAP 1.2
                MT.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MT_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.MT_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.MT_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.MT_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    MT.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    MT.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        MT.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = MT.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = MT.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = MT.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref MT);
            }
            #endregion

            #region Pernambuco
            // Same sequence as the AM branch, with the PE proxy class and PE URL constants.
            if (p_servidor == "PE")
            {
                //Instanciar o Webservice de Pernambuco
                WebReferences.NFeConsultaProtocolo.PE.NFeConsultaProtocolo4 PE = new WebReferences.NFeConsultaProtocolo.PE.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                PE.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PE_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.PE_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PE_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.PE_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    PE.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    PE.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        PE.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = PE.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = PE.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = PE.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref PE);
            }
            #endregion

            #region Paraná
            // Same sequence as the AM branch, with the PR proxy class and PR URL constants.
            if (p_servidor == "PR")
            {
                //Instanciar o Webservice do Paraná
                WebReferences.NFeConsultaProtocolo.PR.NFeConsultaProtocolo4 PR = new WebReferences.NFeConsultaProtocolo.PR.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                PR.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PR_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.PR_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.PR_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.PR_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    PR.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    PR.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        PR.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = PR.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = PR.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = PR.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref PR);
            }
            #endregion

            #region Rio Grande do Sul
            // Same sequence as the AM branch, with the RS proxy class and RS URL constants.
            if (p_servidor == "RS")
            {
                //Instanciar o Webservice do Rio Grande do Sul
                WebReferences.NFeConsultaProtocolo.RS.NFeConsultaProtocolo4 RS = new WebReferences.NFeConsultaProtocolo.RS.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                RS.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.RS_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.RS_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.RS_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.RS_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    RS.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    RS.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        RS.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = RS.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = RS.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = RS.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref RS);
            }
            #endregion

            #region São Paulo
            // Same sequence as the AM branch, with the SP proxy class and SP URL constants.
            if (p_servidor == "SP")
            {
                //Instanciar o Webservice de São Paulo
                WebReferences.NFeConsultaProtocolo.SP.NFeConsultaProtocolo4 SP = new WebReferences.NFeConsultaProtocolo.SP.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                SP.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SP_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SP_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SP_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SP_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    SP.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    SP.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        SP.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = SP.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = SP.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = SP.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref SP);
            }
            #endregion

            #region SVAN
            // SVAN is chosen by the caller through p_servidor like a state code. This method does
            // no mapping from a state to SVAN, so the caller decides which documents go here.
            if (p_servidor == "SVAN")
            {
                //Instanciar o Webservice do SVAN
                WebReferences.NFeConsultaProtocolo.SVAN.NFeConsultaProtocolo4 SVAN = new WebReferences.NFeConsultaProtocolo.SVAN.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                SVAN.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVAN_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SVAN_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVAN_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SVAN_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    SVAN.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    SVAN.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        SVAN.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = SVAN.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = SVAN.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = SVAN.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref SVAN);
            }
            #endregion

            #region SVRS
            // SVRS works like SVAN. It is reached only when the caller passes "SVRS" exactly, and
            // it uses its own proxy class and URL constants.
            if (p_servidor == "SVRS")
            {
                //Instanciar o Webservice do SVRS
                WebReferences.NFeConsultaProtocolo.SVRS.NFeConsultaProtocolo4 SVRS = new WebReferences.NFeConsultaProtocolo.SVRS.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                SVRS.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVRS_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SVRS_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVRS_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SVRS_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    SVRS.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    SVRS.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        SVRS.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = SVRS.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = SVRS.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = SVRS.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref SVRS);
            }
            #endregion

            #region SVCAN
            // SVCAN is another server code the caller must pass explicitly. Nothing here switches
            // to it automatically when another server is unreachable.
            if (p_servidor == "SVCAN")
            {
                //Instanciar o Webservice do SVCAN
                WebReferences.NFeConsultaProtocolo.SVCAN.NFeConsultaProtocolo4 SVCAN = new WebReferences.NFeConsultaProtocolo.SVCAN.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                SVCAN.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCAN_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SVCAN_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCAN_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SVCAN_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    SVCAN.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    SVCAN.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        SVCAN.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = SVCAN.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = SVCAN.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = SVCAN.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref SVCAN);
            }
            #endregion

            #region SVCRS
            // SVCRS, like SVCAN, is used only when the caller passes its code. The steps are the
            // same as the AM branch.
            if (p_servidor == "SVCRS")
            {
                //Instanciar o Webservice do SVCRS
                WebReferences.NFeConsultaProtocolo.SVCRS.NFeConsultaProtocolo4 SVCRS = new WebReferences.NFeConsultaProtocolo.SVCRS.NFeConsultaProtocolo4();

                //Forçar o uso do protocolo SOAP 1.2
                SVCRS.SoapVersion = SoapProtocolVersion.Soap12;

                //Verificar o modelo do documento fiscal que está sendo enviado para poder direcionar para a URL correta
                if (p_modeloDocumentoFiscal == "55")
                {
                    //NFe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCRS_NFe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SVCRS_NFe_P_NFeConsultaProtocolo;
                    }
                }
                else
                {
                    //NFCe
                    if (p_homologacao)
                    {
                        r_urlServico = Url.SVCRS_NFCe_H_NFeConsultaProtocolo;
                    }
                    else
                    {
                        r_urlServico = Url.SVCRS_NFCe_P_NFeConsultaProtocolo;
                    }
                }

                //Verificar se tem acesso à internet pelo método envio (O disparo só é feito se tem acesso à internet)
                r_semInternet = Ping.SemInternet(r_urlServico);
                if (!r_semInternet)
                {
                    //Atribuir URL do webservice para URL do objeto de envio
                    SVCRS.Url = r_urlServico;

                    //Passar o certificado digital selecionado pelo usuário para o objeto que envia a solicitação
                    SVCRS.ClientCertificates.Add(p_certificado);

                    //Verificar se existe um proxy que deve ser usado como objeto de envio
                    if (p_proxy != null)
                    {
                        SVCRS.Proxy = p_proxy;
                    }

                    //Recuperar o timeout
                    r_wsTimeOut = SVCRS.Timeout;

                    //Enviar a solicitação para o webservice
                    r_respostaWS = SVCRS.nfeConsultaNF(p_xmlAEnviar);

                    //Recuperar método invocado
                    r_metodoInvocado = SVCRS.ToString();
                }

                //Destruir objeto do webservice para resolver problema de exceção muito grande
                DisposeWS(ref SVCRS);
            }
            #endregion
        }

        #endregion

        #endregion

        #region Métodos de destroir objetos do webservice

        /// <summary>
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.AM.NfeConsulta4Soap wsObj)
        {
            // Any exception from Dispose is swallowed, so cleanup never replaces the outcome of
            // the request with a different error. This runs whether or not a request was sent. One
            // overload exists per proxy class because a ref argument must match the parameter type
            // exactly. A new server branch with a new proxy class needs its own overload, or the
            // DisposeWS call will not compile.
            try
            {
                // The null test is what lets DisposeWS be called on a variable already cleared by
                // an earlier call.
                if (wsObj != null)
                {
                    wsObj.Dispose();
                    // wsObj is passed by ref, so this clears the caller's local variable itself.
                    // After the first call, a second DisposeWS on the same variable finds null and
                    // does nothing.
                    wsObj = null;
                }
            }
            catch { }
        }

        /// <summary>
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.BA.NFeConsultaProtocolo4 wsObj)
        {
            // Identical to the AM overload, for the BA proxy class.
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.CE.NFeConsultaProtocolo4 wsObj)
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.GO.NFeConsultaProtocolo4 wsObj)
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.MG.NFeConsulta4 wsObj)
        {
            // Identical to the AM overload, for the MG class NFeConsulta4.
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.MS.NFeConsultaProtocolo4 wsObj)
        {
            // Identical to the AM overload, for the MS proxy class. The message wrappers created
            // in the MS branch are not disposed here.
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.MT.NfeConsulta4 wsObj)
        {
            // Identical to the AM overload, for the MT class NfeConsulta4.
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.PE.NFeConsultaProtocolo4 wsObj)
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.PR.NFeConsultaProtocolo4 wsObj)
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.RS.NFeConsultaProtocolo4 wsObj)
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.SP.NFeConsultaProtocolo4 wsObj)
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.SVAN.NFeConsultaProtocolo4 wsObj)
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.SVRS.NFeConsultaProtocolo4 wsObj)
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.SVCAN.NFeConsultaProtocolo4 wsObj)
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
        /// Função para destruir objeto do webservice
        /// </summary>
        /// <param name="wsObj">Objeto que será destruído</param>
        private static void DisposeWS(ref WebReferences.NFeConsultaProtocolo.SVCRS.NFeConsultaProtocolo4 wsObj)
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

        #endregion
    }
}
