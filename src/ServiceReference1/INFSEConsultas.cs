#pragma warning disable 1591

namespace DordaLia.ServiceReference1 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceReference1.INFSEConsultas")]
    public interface INFSEConsultas {
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarSituacaoLoteRps de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarSituacaoLoteRpsRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarSituacaoLoteRps", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarSituacaoLoteRpsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConsultarSituacaoLoteRpsResponse ConsultarSituacaoLoteRps(ConsultarSituacaoLoteRps request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarSituacaoLoteRps de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarSituacaoLoteRpsRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarSituacaoLoteRps", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarSituacaoLoteRpsResponse")]
        System.Threading.Tasks.Task<ConsultarSituacaoLoteRpsResponse> ConsultarSituacaoLoteRpsAsync(ConsultarSituacaoLoteRps request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfsePorRps de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfsePorRpsRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfsePorRps", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfsePorRpsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConsultarNfsePorRpsResponse ConsultarNfsePorRps(ConsultarNfsePorRps request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfsePorRps de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfsePorRpsRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfsePorRps", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfsePorRpsResponse")]
        System.Threading.Tasks.Task<ConsultarNfsePorRpsResponse> ConsultarNfsePorRpsAsync(ConsultarNfsePorRps request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarLoteRps de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarLoteRpsRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarLoteRps", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarLoteRpsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConsultarLoteRpsResponse ConsultarLoteRps(ConsultarLoteRps request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarLoteRps de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarLoteRpsRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarLoteRps", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarLoteRpsResponse")]
        System.Threading.Tasks.Task<ConsultarLoteRpsResponse> ConsultarLoteRpsAsync(ConsultarLoteRps request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfse de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfseRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfse", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfseResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConsultarNfseResponse ConsultarNfse(ConsultarNfse request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfse de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfseRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfse", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfseResponse")]
        System.Threading.Tasks.Task<ConsultarNfseResponse> ConsultarNfseAsync(ConsultarNfse request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfseServicoPrestado de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfseServicoPrestadoRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfseServicoPrestado", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfseServicoPrestadoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConsultarNfseServicoPrestadoResponse ConsultarNfseServicoPrestado(ConsultarNfseServicoPrestado request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfseServicoPrestado de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfseServicoPrestadoRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfseServicoPrestado", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfseServicoPrestadoResponse")]
        System.Threading.Tasks.Task<ConsultarNfseServicoPrestadoResponse> ConsultarNfseServicoPrestadoAsync(ConsultarNfseServicoPrestado request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfseServicoTomado de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfseServicoTomadoRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfseServicoTomado", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfseServicoTomadoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConsultarNfseServicoTomadoResponse ConsultarNfseServicoTomado(ConsultarNfseServicoTomado request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfseServicoTomado de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfseServicoTomadoRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfseServicoTomado", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfseServicoTomadoResponse")]
        System.Threading.Tasks.Task<ConsultarNfseServicoTomadoResponse> ConsultarNfseServicoTomadoAsync(ConsultarNfseServicoTomado request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfsePorFaixa de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfsePorFaixaRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfsePorFaixa", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfsePorFaixaResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConsultarNfsePorFaixaResponse ConsultarNfsePorFaixa(ConsultarNfsePorFaixa request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarNfsePorFaixa de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarNfsePorFaixaRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarNfsePorFaixa", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarNfsePorFaixaResponse")]
        System.Threading.Tasks.Task<ConsultarNfsePorFaixaResponse> ConsultarNfsePorFaixaAsync(ConsultarNfsePorFaixa request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarCartaCorrecao de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarCartaCorrecaoRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarCartaCorrecao", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarCartaCorrecaoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ConsultarCartaCorrecaoResponse ConsultarCartaCorrecao(ConsultarCartaCorrecao request);
        
        // CODEGEN: Generando contrato de mensaje, ya que el nombre de elemento ConsultarCartaCorrecao de la hoja del espacio de nombres http://tempuri.org/ no coincide con el de elemento predeterminado ConsultarCartaCorrecaoRequest (el nombre predeterminado se puede especificar mediante el atributo o la propiedad MessageContractAttribute.WrapperName).
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INFSEConsultas/ConsultarCartaCorrecao", ReplyAction="http://tempuri.org/INFSEConsultas/ConsultarCartaCorrecaoResponse")]
        System.Threading.Tasks.Task<ConsultarCartaCorrecaoResponse> ConsultarCartaCorrecaoAsync(ConsultarCartaCorrecao request);
    }
}
#pragma warning restore 1591
