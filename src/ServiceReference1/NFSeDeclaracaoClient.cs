#pragma warning disable 1591

namespace DordaLia.ServiceReference1 {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class NFSeDeclaracaoClient : System.ServiceModel.ClientBase<INFSeDeclaracao>, INFSeDeclaracao {
        
        public NFSeDeclaracaoClient() {
        }
        
        public NFSeDeclaracaoClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public NFSeDeclaracaoClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NFSeDeclaracaoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public NFSeDeclaracaoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServiceResponse INFSeDeclaracao.EnviarDeclaracaoAbertura(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoAbertura(request);
        }
        
        public string EnviarDeclaracaoAbertura(ref Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            WebServiceResponse retVal = ((INFSeDeclaracao)(this)).EnviarDeclaracaoAbertura(inValue);
            Cabecalho = retVal.Cabecalho;
            return retVal.response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebServiceResponse> INFSeDeclaracao.EnviarDeclaracaoAberturaAsync(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoAberturaAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoAberturaAsync(Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            return ((INFSeDeclaracao)(this)).EnviarDeclaracaoAberturaAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServiceResponse INFSeDeclaracao.ConsultarProtocoloDeclaracao(WebServiceReceive request) {
            return base.Channel.ConsultarProtocoloDeclaracao(request);
        }
        
        public string ConsultarProtocoloDeclaracao(ref Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            WebServiceResponse retVal = ((INFSeDeclaracao)(this)).ConsultarProtocoloDeclaracao(inValue);
            Cabecalho = retVal.Cabecalho;
            return retVal.response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebServiceResponse> INFSeDeclaracao.ConsultarProtocoloDeclaracaoAsync(WebServiceReceive request) {
            return base.Channel.ConsultarProtocoloDeclaracaoAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebServiceResponse> ConsultarProtocoloDeclaracaoAsync(Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            return ((INFSeDeclaracao)(this)).ConsultarProtocoloDeclaracaoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServiceResponse INFSeDeclaracao.EnviarDeclaracaoNumeracaoInutilizado(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoNumeracaoInutilizado(request);
        }
        
        public string EnviarDeclaracaoNumeracaoInutilizado(ref Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            WebServiceResponse retVal = ((INFSeDeclaracao)(this)).EnviarDeclaracaoNumeracaoInutilizado(inValue);
            Cabecalho = retVal.Cabecalho;
            return retVal.response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebServiceResponse> INFSeDeclaracao.EnviarDeclaracaoNumeracaoInutilizadoAsync(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoNumeracaoInutilizadoAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoNumeracaoInutilizadoAsync(Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            return ((INFSeDeclaracao)(this)).EnviarDeclaracaoNumeracaoInutilizadoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServiceResponse INFSeDeclaracao.EnviarDeclaracaoSimplificada(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoSimplificada(request);
        }
        
        public string EnviarDeclaracaoSimplificada(ref Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            WebServiceResponse retVal = ((INFSeDeclaracao)(this)).EnviarDeclaracaoSimplificada(inValue);
            Cabecalho = retVal.Cabecalho;
            return retVal.response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebServiceResponse> INFSeDeclaracao.EnviarDeclaracaoSimplificadaAsync(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoSimplificadaAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoSimplificadaAsync(Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            return ((INFSeDeclaracao)(this)).EnviarDeclaracaoSimplificadaAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServiceResponse INFSeDeclaracao.EnviarDeclaracaoNota(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoNota(request);
        }
        
        public string EnviarDeclaracaoNota(ref Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            WebServiceResponse retVal = ((INFSeDeclaracao)(this)).EnviarDeclaracaoNota(inValue);
            Cabecalho = retVal.Cabecalho;
            return retVal.response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebServiceResponse> INFSeDeclaracao.EnviarDeclaracaoNotaAsync(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoNotaAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoNotaAsync(Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            return ((INFSeDeclaracao)(this)).EnviarDeclaracaoNotaAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServiceResponse INFSeDeclaracao.EnviarDeclaracaoNotaConsulta(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoNotaConsulta(request);
        }
        
        public string EnviarDeclaracaoNotaConsulta(ref Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            WebServiceResponse retVal = ((INFSeDeclaracao)(this)).EnviarDeclaracaoNotaConsulta(inValue);
            Cabecalho = retVal.Cabecalho;
            return retVal.response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebServiceResponse> INFSeDeclaracao.EnviarDeclaracaoNotaConsultaAsync(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoNotaConsultaAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoNotaConsultaAsync(Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            return ((INFSeDeclaracao)(this)).EnviarDeclaracaoNotaConsultaAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServiceResponse INFSeDeclaracao.EnviarDeclaracaoEntrega(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoEntrega(request);
        }
        
        public string EnviarDeclaracaoEntrega(ref Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            WebServiceResponse retVal = ((INFSeDeclaracao)(this)).EnviarDeclaracaoEntrega(inValue);
            Cabecalho = retVal.Cabecalho;
            return retVal.response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebServiceResponse> INFSeDeclaracao.EnviarDeclaracaoEntregaAsync(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoEntregaAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoEntregaAsync(Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            return ((INFSeDeclaracao)(this)).EnviarDeclaracaoEntregaAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        WebServiceResponse INFSeDeclaracao.EnviarDeclaracaoPlanoContas(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoPlanoContas(request);
        }
        
        public string EnviarDeclaracaoPlanoContas(ref Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            WebServiceResponse retVal = ((INFSeDeclaracao)(this)).EnviarDeclaracaoPlanoContas(inValue);
            Cabecalho = retVal.Cabecalho;
            return retVal.response;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<WebServiceResponse> INFSeDeclaracao.EnviarDeclaracaoPlanoContasAsync(WebServiceReceive request) {
            return base.Channel.EnviarDeclaracaoPlanoContasAsync(request);
        }
        
        public System.Threading.Tasks.Task<WebServiceResponse> EnviarDeclaracaoPlanoContasAsync(Cabecalho Cabecalho, string receive) {
            WebServiceReceive inValue = new WebServiceReceive();
            inValue.Cabecalho = Cabecalho;
            inValue.receive = receive;
            return ((INFSeDeclaracao)(this)).EnviarDeclaracaoPlanoContasAsync(inValue);
        }
    }
}
#pragma warning restore 1591
