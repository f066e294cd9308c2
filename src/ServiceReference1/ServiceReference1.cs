#pragma warning disable 1591

namespace DordaLia.ServiceReference1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.INFSEGeracao")]
    public interface INFSEGeracao {
        
        // CODEGEN: Generating message contract since the operation RecepcionarLoteRps is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/RecepcionarLoteRps", ReplyAction="http://tempuri.org/INFSEGeracao/RecepcionarLoteRpsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RecepcionarLoteRpsResponse RecepcionarLoteRps(RecepcionarLoteRps request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/RecepcionarLoteRps", ReplyAction="http://tempuri.org/INFSEGeracao/RecepcionarLoteRpsResponse")]
        System.Threading.Tasks.Task<RecepcionarLoteRpsResponse> RecepcionarLoteRpsAsync(RecepcionarLoteRps request);
        
        // CODEGEN: Generating message contract since the operation EnviarLoteRpsSincrono is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarLoteRpsSincrono", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarLoteRpsSincronoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EnviarLoteRpsSincronoResponse EnviarLoteRpsSincrono(EnviarLoteRpsSincrono request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarLoteRpsSincrono", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarLoteRpsSincronoResponse")]
        System.Threading.Tasks.Task<EnviarLoteRpsSincronoResponse> EnviarLoteRpsSincronoAsync(EnviarLoteRpsSincrono request);
        
        // CODEGEN: Generating message contract since the operation GerarNfse is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/GerarNfse", ReplyAction="http://tempuri.org/INFSEGeracao/GerarNfseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GerarNfseResponse GerarNfse(GerarNfse request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/GerarNfse", ReplyAction="http://tempuri.org/INFSEGeracao/GerarNfseResponse")]
        System.Threading.Tasks.Task<GerarNfseResponse> GerarNfseAsync(GerarNfse request);
        
        // CODEGEN: Generating message contract since the operation CancelarNfse is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/CancelarNfse", ReplyAction="http://tempuri.org/INFSEGeracao/CancelarNfseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CancelarNfseResponse CancelarNfse(CancelarNfse request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/CancelarNfse", ReplyAction="http://tempuri.org/INFSEGeracao/CancelarNfseResponse")]
        System.Threading.Tasks.Task<CancelarNfseResponse> CancelarNfseAsync(CancelarNfse request);
        
        // CODEGEN: Generating message contract since the operation SubstituirNfse is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/SubstituirNfse", ReplyAction="http://tempuri.org/INFSEGeracao/SubstituirNfseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        SubstituirNfseResponse SubstituirNfse(SubstituirNfse request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/SubstituirNfse", ReplyAction="http://tempuri.org/INFSEGeracao/SubstituirNfseResponse")]
        System.Threading.Tasks.Task<SubstituirNfseResponse> SubstituirNfseAsync(SubstituirNfse request);
        
        // CODEGEN: Generating message contract since the operation GerarCartaCorrecao is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/GerarCartaCorrecao", ReplyAction="http://tempuri.org/INFSEGeracao/GerarCartaCorrecaoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GerarCartaCorrecaoResponse GerarCartaCorrecao(GerarCartaCorrecao request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/GerarCartaCorrecao", ReplyAction="http://tempuri.org/INFSEGeracao/GerarCartaCorrecaoResponse")]
        System.Threading.Tasks.Task<GerarCartaCorrecaoResponse> GerarCartaCorrecaoAsync(GerarCartaCorrecao request);
        
        // CODEGEN: Generating message contract since the operation CancelarCartaCorrecao is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/CancelarCartaCorrecao", ReplyAction="http://tempuri.org/INFSEGeracao/CancelarCartaCorrecaoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CancelarCartaCorrecaoResponse CancelarCartaCorrecao(CancelarCartaCorrecao request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/CancelarCartaCorrecao", ReplyAction="http://tempuri.org/INFSEGeracao/CancelarCartaCorrecaoResponse")]
        System.Threading.Tasks.Task<CancelarCartaCorrecaoResponse> CancelarCartaCorrecaoAsync(CancelarCartaCorrecao request);
        
        // CODEGEN: Generating message contract since the operation GerarManifestacao is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/GerarManifestacao", ReplyAction="http://tempuri.org/INFSEGeracao/GerarManifestacaoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GerarManifestacaoResponse GerarManifestacao(GerarManifestacao request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/GerarManifestacao", ReplyAction="http://tempuri.org/INFSEGeracao/GerarManifestacaoResponse")]
        System.Threading.Tasks.Task<GerarManifestacaoResponse> GerarManifestacaoAsync(GerarManifestacao request);
        
        // CODEGEN: Generating message contract since the operation EnviarLoteDeclaracao is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarLoteDeclaracao", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarLoteDeclaracaoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EnviarLoteDeclaracaoResponse EnviarLoteDeclaracao(EnviarLoteDeclaracao request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarLoteDeclaracao", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarLoteDeclaracaoResponse")]
        System.Threading.Tasks.Task<EnviarLoteDeclaracaoResponse> EnviarLoteDeclaracaoAsync(EnviarLoteDeclaracao request);
        
        // CODEGEN: Generating message contract since the operation EntregarDeclaracao is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EntregarDeclaracao", ReplyAction="http://tempuri.org/INFSEGeracao/EntregarDeclaracaoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EntregarDeclaracaoResponse EntregarDeclaracao(EntregarDeclaracao request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EntregarDeclaracao", ReplyAction="http://tempuri.org/INFSEGeracao/EntregarDeclaracaoResponse")]
        System.Threading.Tasks.Task<EntregarDeclaracaoResponse> EntregarDeclaracaoAsync(EntregarDeclaracao request);
        
        // CODEGEN: Generating message contract since the operation EnviarLoteDeclaracaoNota is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarLoteDeclaracaoNota", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarLoteDeclaracaoNotaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EnviarLoteDeclaracaoNotaResponse EnviarLoteDeclaracaoNota(EnviarLoteDeclaracaoNotaReceive request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarLoteDeclaracaoNota", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarLoteDeclaracaoNotaResponse")]
        System.Threading.Tasks.Task<EnviarLoteDeclaracaoNotaResponse> EnviarLoteDeclaracaoNotaAsync(EnviarLoteDeclaracaoNotaReceive request);
        
        // CODEGEN: Generating message contract since the operation EntregarDeclaracaoNota is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EntregarDeclaracaoNota", ReplyAction="http://tempuri.org/INFSEGeracao/EntregarDeclaracaoNotaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EntregarDeclaracaoResponse EntregarDeclaracaoNota(EntregarDeclaracao request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EntregarDeclaracaoNota", ReplyAction="http://tempuri.org/INFSEGeracao/EntregarDeclaracaoNotaResponse")]
        System.Threading.Tasks.Task<EntregarDeclaracaoResponse> EntregarDeclaracaoNotaAsync(EntregarDeclaracao request);
        
        // CODEGEN: Generating message contract since the operation ConsultarDeclaracaoNota is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/ConsultarDeclaracaoNota", ReplyAction="http://tempuri.org/INFSEGeracao/ConsultarDeclaracaoNotaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConsultarLoteDeclaracaoNotaResponse ConsultarDeclaracaoNota(ConsultarLoteDeclaracaoNota request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/ConsultarDeclaracaoNota", ReplyAction="http://tempuri.org/INFSEGeracao/ConsultarDeclaracaoNotaResponse")]
        System.Threading.Tasks.Task<ConsultarLoteDeclaracaoNotaResponse> ConsultarDeclaracaoNotaAsync(ConsultarLoteDeclaracaoNota request);
        
        // CODEGEN: Generating message contract since the operation EnviarRegimeApuracao is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarRegimeApuracao", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarRegimeApuracaoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EnviarRegimeApuracaoResponse EnviarRegimeApuracao(EnviarRegimeApuracao request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarRegimeApuracao", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarRegimeApuracaoResponse")]
        System.Threading.Tasks.Task<EnviarRegimeApuracaoResponse> EnviarRegimeApuracaoAsync(EnviarRegimeApuracao request);
        
        // CODEGEN: Generating message contract since the operation EnviarReceitaBrutaAcumulada is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarReceitaBrutaAcumulada", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarReceitaBrutaAcumuladaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EnviarReceitaBrutaAcumuladaResponse EnviarReceitaBrutaAcumulada(EnviarReceitaBrutaAcumulada request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEGeracao/EnviarReceitaBrutaAcumulada", ReplyAction="http://tempuri.org/INFSEGeracao/EnviarReceitaBrutaAcumuladaResponse")]
        System.Threading.Tasks.Task<EnviarReceitaBrutaAcumuladaResponse> EnviarReceitaBrutaAcumuladaAsync(EnviarReceitaBrutaAcumulada request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.INFSeDeclaracao")]
    public interface INFSeDeclaracao {
        
        // CODEGEN: Generating message contract since the operation EnviarDeclaracaoAbertura is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoAbertura", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoAberturaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WebServiceResponse EnviarDeclaracaoAbertura(WebServiceReceive request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoAbertura", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoAberturaResponse")]
        System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoAberturaAsync(WebServiceReceive request);
        
        // CODEGEN: Generating message contract since the operation ConsultarProtocoloDeclaracao is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/ConsultarProtocoloDeclaracao", ReplyAction="http://tempuri.org/INFSeDeclaracao/ConsultarProtocoloDeclaracaoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WebServiceResponse ConsultarProtocoloDeclaracao(WebServiceReceive request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/ConsultarProtocoloDeclaracao", ReplyAction="http://tempuri.org/INFSeDeclaracao/ConsultarProtocoloDeclaracaoResponse")]
        System.Threading.Tasks.Task<WebServiceResponse> ConsultarProtocoloDeclaracaoAsync(WebServiceReceive request);
        
        // CODEGEN: Generating message contract since the operation EnviarDeclaracaoNumeracaoInutilizado is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNumeracaoInutilizado", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNumeracaoInutilizadoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WebServiceResponse EnviarDeclaracaoNumeracaoInutilizado(WebServiceReceive request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNumeracaoInutilizado", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNumeracaoInutilizadoResponse")]
        System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoNumeracaoInutilizadoAsync(WebServiceReceive request);
        
        // CODEGEN: Generating message contract since the operation EnviarDeclaracaoSimplificada is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoSimplificada", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoSimplificadaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WebServiceResponse EnviarDeclaracaoSimplificada(WebServiceReceive request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoSimplificada", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoSimplificadaResponse")]
        System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoSimplificadaAsync(WebServiceReceive request);
        
        // CODEGEN: Generating message contract since the operation EnviarDeclaracaoNota is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNota", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNotaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WebServiceResponse EnviarDeclaracaoNota(WebServiceReceive request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNota", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNotaResponse")]
        System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoNotaAsync(WebServiceReceive request);
        
        // CODEGEN: Generating message contract since the operation EnviarDeclaracaoNotaConsulta is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNotaConsulta", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNotaConsultaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WebServiceResponse EnviarDeclaracaoNotaConsulta(WebServiceReceive request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNotaConsulta", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoNotaConsultaResponse")]
        System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoNotaConsultaAsync(WebServiceReceive request);
        
        // CODEGEN: Generating message contract since the operation EnviarDeclaracaoEntrega is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoEntrega", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoEntregaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WebServiceResponse EnviarDeclaracaoEntrega(WebServiceReceive request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoEntrega", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoEntregaResponse")]
        System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoEntregaAsync(WebServiceReceive request);
        
        // CODEGEN: Generating message contract since the operation EnviarDeclaracaoPlanoContas is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoPlanoContas", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoPlanoContasResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        WebServiceResponse EnviarDeclaracaoPlanoContas(WebServiceReceive request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoPlanoContas", ReplyAction="http://tempuri.org/INFSeDeclaracao/EnviarDeclaracaoPlanoContasResponse")]
        System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoPlanoContasAsync(WebServiceReceive request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.INFSeIntegracaoDEISS")]
    public interface INFSeIntegracaoDEISS {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNFSeDEISS", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNFSeDEISSResponse")]
        string ConsultarNFSeDEISS(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNFSeDEISS", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNFSeDEISSResponse")]
        System.Threading.Tasks.Task<string> ConsultarNFSeDEISSAsync(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ObterNotasDEISS", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ObterNotasDEISSResponse")]
        string ObterNotasDEISS(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ObterNotasDEISS", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ObterNotasDEISSResponse")]
        System.Threading.Tasks.Task<string> ObterNotasDEISSAsync(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNotasFaltantesNFSeDEISS", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNotasFaltantesNFSeDEISSResponse")]
        string ConsultarNotasFaltantesNFSeDEISS(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNotasFaltantesNFSeDEISS", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNotasFaltantesNFSeDEISSResponse")]
        System.Threading.Tasks.Task<string> ConsultarNotasFaltantesNFSeDEISSAsync(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarTodasNotasPorPeriodo", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarTodasNotasPorPeriodoResponse")]
        string ConsultarTodasNotasPorPeriodo(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarTodasNotasPorPeriodo", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarTodasNotasPorPeriodoResponse")]
        System.Threading.Tasks.Task<string> ConsultarTodasNotasPorPeriodoAsync(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNotasPorServico", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNotasPorServicoResponse")]
        string ConsultarNotasPorServico(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNotasPorServico", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ConsultarNotasPorServicoResponse")]
        System.Threading.Tasks.Task<string> ConsultarNotasPorServicoAsync(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ObterNotasIntermediadas", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ObterNotasIntermediadasResponse")]
        string ObterNotasIntermediadas(string xml);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSeIntegracaoDEISS/ObterNotasIntermediadas", ReplyAction="http://tempuri.org/INFSeIntegracaoDEISS/ObterNotasIntermediadasResponse")]
        System.Threading.Tasks.Task<string> ObterNotasIntermediadasAsync(string xml);
    }
}

#pragma warning restore 1591
