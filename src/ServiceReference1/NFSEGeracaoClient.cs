namespace DordaLia.ServiceReference1 {
    using ServiceModel = System.ServiceModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class NFSEGeracaoClient : System.ServiceModel.ClientBase<INFSEGeracao>, INFSEGeracao {

        public NFSEGeracaoClient() {
        }

        public NFSEGeracaoClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public NFSEGeracaoClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public NFSEGeracaoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress) {
        }

        public NFSEGeracaoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RecepcionarLoteRpsResponse INFSEGeracao.RecepcionarLoteRps(RecepcionarLoteRps request) {
            return base.Channel.RecepcionarLoteRps(request);
        }
        
        public string RecepcionarLoteRps(ref Cabecalho cabecalho, string xmlEnvio) {
            RecepcionarLoteRps inValue = new RecepcionarLoteRps();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            RecepcionarLoteRpsResponse retVal = ((INFSEGeracao)(this)).RecepcionarLoteRps(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.RecepcionarLoteRpsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<RecepcionarLoteRpsResponse> INFSEGeracao.RecepcionarLoteRpsAsync(RecepcionarLoteRps request) {
            return base.Channel.RecepcionarLoteRpsAsync(request);
        }
        
        public System.Threading.Tasks.Task<RecepcionarLoteRpsResponse> RecepcionarLoteRpsAsync(Cabecalho cabecalho, string xmlEnvio) {
            RecepcionarLoteRps inValue = new RecepcionarLoteRps();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).RecepcionarLoteRpsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EnviarLoteRpsSincronoResponse INFSEGeracao.EnviarLoteRpsSincrono(EnviarLoteRpsSincrono request) {
            return base.Channel.EnviarLoteRpsSincrono(request);
        }
        
        public string EnviarLoteRpsSincrono(ref Cabecalho cabecalho, string xmlEnvio) {
            EnviarLoteRpsSincrono inValue = new EnviarLoteRpsSincrono();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            EnviarLoteRpsSincronoResponse retVal = ((INFSEGeracao)(this)).EnviarLoteRpsSincrono(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.EnviarLoteRpsSincronoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EnviarLoteRpsSincronoResponse> INFSEGeracao.EnviarLoteRpsSincronoAsync(EnviarLoteRpsSincrono request) {
            return base.Channel.EnviarLoteRpsSincronoAsync(request);
        }
        
        public System.Threading.Tasks.Task<EnviarLoteRpsSincronoResponse> EnviarLoteRpsSincronoAsync(Cabecalho cabecalho, string xmlEnvio) {
            EnviarLoteRpsSincrono inValue = new EnviarLoteRpsSincrono();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).EnviarLoteRpsSincronoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GerarNfseResponse INFSEGeracao.GerarNfse(GerarNfse request) {
            return base.Channel.GerarNfse(request);
        }
        
        public string GerarNfse(ref Cabecalho cabecalho, string xmlEnvio) {
            GerarNfse inValue = new GerarNfse();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            GerarNfseResponse retVal = ((INFSEGeracao)(this)).GerarNfse(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.GerarNfseResponseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GerarNfseResponse> INFSEGeracao.GerarNfseAsync(GerarNfse request) {
            return base.Channel.GerarNfseAsync(request);
        }
        
        public System.Threading.Tasks.Task<GerarNfseResponse> GerarNfseAsync(Cabecalho cabecalho, string xmlEnvio) {
            GerarNfse inValue = new GerarNfse();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).GerarNfseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelarNfseResponse INFSEGeracao.CancelarNfse(CancelarNfse request) {
            return base.Channel.CancelarNfse(request);
        }
        
        public string CancelarNfse(ref Cabecalho cabecalho, string xmlEnvio) {
            CancelarNfse inValue = new CancelarNfse();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            CancelarNfseResponse retVal = ((INFSEGeracao)(this)).CancelarNfse(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.CancelarNfseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelarNfseResponse> INFSEGeracao.CancelarNfseAsync(CancelarNfse request) {
            return base.Channel.CancelarNfseAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelarNfseResponse> CancelarNfseAsync(Cabecalho cabecalho, string xmlEnvio) {
            CancelarNfse inValue = new CancelarNfse();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).CancelarNfseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SubstituirNfseResponse INFSEGeracao.SubstituirNfse(SubstituirNfse request) {
            return base.Channel.SubstituirNfse(request);
        }
        
        public string SubstituirNfse(ref Cabecalho cabecalho, string xmlEnvio) {
            SubstituirNfse inValue = new SubstituirNfse();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            SubstituirNfseResponse retVal = ((INFSEGeracao)(this)).SubstituirNfse(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.SubstituirNfseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SubstituirNfseResponse> INFSEGeracao.SubstituirNfseAsync(SubstituirNfse request) {
            return base.Channel.SubstituirNfseAsync(request);
        }
        
        public System.Threading.Tasks.Task<SubstituirNfseResponse> SubstituirNfseAsync(Cabecalho cabecalho, string xmlEnvio) {
            SubstituirNfse inValue = new SubstituirNfse();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).SubstituirNfseAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GerarCartaCorrecaoResponse INFSEGeracao.GerarCartaCorrecao(GerarCartaCorrecao request) {
            return base.Channel.GerarCartaCorrecao(request);
        }
        
        public string GerarCartaCorrecao(ref Cabecalho cabecalho, string xmlEnvio) {
            GerarCartaCorrecao inValue = new GerarCartaCorrecao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            GerarCartaCorrecaoResponse retVal = ((INFSEGeracao)(this)).GerarCartaCorrecao(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.GerarCartaCorrecaoResponseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GerarCartaCorrecaoResponse> INFSEGeracao.GerarCartaCorrecaoAsync(GerarCartaCorrecao request) {
            return base.Channel.GerarCartaCorrecaoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GerarCartaCorrecaoResponse> GerarCartaCorrecaoAsync(Cabecalho cabecalho, string xmlEnvio) {
            GerarCartaCorrecao inValue = new GerarCartaCorrecao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).GerarCartaCorrecaoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CancelarCartaCorrecaoResponse INFSEGeracao.CancelarCartaCorrecao(CancelarCartaCorrecao request) {
            return base.Channel.CancelarCartaCorrecao(request);
        }
        
        public string CancelarCartaCorrecao(ref Cabecalho cabecalho, string xmlEnvio) {
            CancelarCartaCorrecao inValue = new CancelarCartaCorrecao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            CancelarCartaCorrecaoResponse retVal = ((INFSEGeracao)(this)).CancelarCartaCorrecao(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.CancelarCartaCorrecaoResponseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CancelarCartaCorrecaoResponse> INFSEGeracao.CancelarCartaCorrecaoAsync(CancelarCartaCorrecao request) {
            return base.Channel.CancelarCartaCorrecaoAsync(request);
        }
        
        public System.Threading.Tasks.Task<CancelarCartaCorrecaoResponse> CancelarCartaCorrecaoAsync(Cabecalho cabecalho, string xmlEnvio) {
            CancelarCartaCorrecao inValue = new CancelarCartaCorrecao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).CancelarCartaCorrecaoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GerarManifestacaoResponse INFSEGeracao.GerarManifestacao(GerarManifestacao request) {
            return base.Channel.GerarManifestacao(request);
        }
        
        public string GerarManifestacao(ref Cabecalho cabecalho, string xmlEnvio) {
            GerarManifestacao inValue = new GerarManifestacao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            GerarManifestacaoResponse retVal = ((INFSEGeracao)(this)).GerarManifestacao(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.GerarManifestacaoResponseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GerarManifestacaoResponse> INFSEGeracao.GerarManifestacaoAsync(GerarManifestacao request) {
            return base.Channel.GerarManifestacaoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GerarManifestacaoResponse> GerarManifestacaoAsync(Cabecalho cabecalho, string xmlEnvio) {
            GerarManifestacao inValue = new GerarManifestacao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).GerarManifestacaoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EnviarLoteDeclaracaoResponse INFSEGeracao.EnviarLoteDeclaracao(EnviarLoteDeclaracao request)
        {
            return base.Channel.EnviarLoteDeclaracao(request);
        }

        public string EnviarLoteDeclaracao(ref Cabecalho cabecalho, string xmlEnvio)
        {
            EnviarLoteDeclaracao inValue = new EnviarLoteDeclaracao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            EnviarLoteDeclaracaoResponse retVal = ((INFSEGeracao)(this)).EnviarLoteDeclaracao(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.EnviarLoteDeclaracaoResponseResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EnviarLoteDeclaracaoResponse> INFSEGeracao.EnviarLoteDeclaracaoAsync(EnviarLoteDeclaracao request)
        {
            return base.Channel.EnviarLoteDeclaracaoAsync(request);
        }

        public System.Threading.Tasks.Task<EnviarLoteDeclaracaoResponse> EnviarLoteDeclaracaoAsync(Cabecalho cabecalho, string xmlEnvio)
        {
            EnviarLoteDeclaracao inValue = new EnviarLoteDeclaracao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).EnviarLoteDeclaracaoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EntregarDeclaracaoResponse INFSEGeracao.EntregarDeclaracao(EntregarDeclaracao request)
        {
            return base.Channel.EntregarDeclaracao(request);
        }

        public string EntregarDeclaracao(ref Cabecalho cabecalho, string xmlEnvio)
        {
            EntregarDeclaracao inValue = new EntregarDeclaracao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            EntregarDeclaracaoResponse retVal = ((INFSEGeracao)(this)).EntregarDeclaracao(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.EntregarDeclaracaoResponseResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EntregarDeclaracaoResponse> INFSEGeracao.EntregarDeclaracaoAsync(EntregarDeclaracao request)
        {
            return base.Channel.EntregarDeclaracaoAsync(request);
        }

        public System.Threading.Tasks.Task<EntregarDeclaracaoResponse> EntregarDeclaracaoAsync(Cabecalho cabecalho, string xmlEnvio)
        {
            EntregarDeclaracao inValue = new EntregarDeclaracao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).EntregarDeclaracaoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EnviarLoteDeclaracaoNotaResponse INFSEGeracao.EnviarLoteDeclaracaoNota(EnviarLoteDeclaracaoNotaReceive request)
        {
            return base.Channel.EnviarLoteDeclaracaoNota(request);
        }

        public string EnviarLoteDeclaracaoNota(ref Cabecalho cabecalho, string xmlEnvio)
        {
            EnviarLoteDeclaracaoNotaReceive inValue = new EnviarLoteDeclaracaoNotaReceive();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            EnviarLoteDeclaracaoNotaResponse retVal = ((INFSEGeracao)(this)).EnviarLoteDeclaracaoNota(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.EnviarLoteDeclaracaoNotaResponseResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EnviarLoteDeclaracaoNotaResponse> INFSEGeracao.EnviarLoteDeclaracaoNotaAsync(EnviarLoteDeclaracaoNotaReceive request)
        {
            return base.Channel.EnviarLoteDeclaracaoNotaAsync(request);
        }

        public System.Threading.Tasks.Task<EnviarLoteDeclaracaoNotaResponse> EnviarLoteDeclaracaoNotaAsync(Cabecalho cabecalho, string xmlEnvio)
        {
            EnviarLoteDeclaracaoNotaReceive inValue = new EnviarLoteDeclaracaoNotaReceive();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).EnviarLoteDeclaracaoNotaAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EntregarDeclaracaoResponse INFSEGeracao.EntregarDeclaracaoNota(EntregarDeclaracao request)
        {
            return base.Channel.EntregarDeclaracaoNota(request);
        }

        public string EntregarDeclaracaoNota(ref Cabecalho cabecalho, string xmlEnvio)
        {
            EntregarDeclaracao inValue = new EntregarDeclaracao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            EntregarDeclaracaoResponse retVal = ((INFSEGeracao)(this)).EntregarDeclaracaoNota(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.EntregarDeclaracaoResponseResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EntregarDeclaracaoResponse> INFSEGeracao.EntregarDeclaracaoNotaAsync(EntregarDeclaracao request)
        {
            return base.Channel.EntregarDeclaracaoNotaAsync(request);
        }

        public System.Threading.Tasks.Task<EntregarDeclaracaoResponse> EntregarDeclaracaoNotaAsync(Cabecalho cabecalho, string xmlEnvio)
        {
            EntregarDeclaracao inValue = new EntregarDeclaracao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).EntregarDeclaracaoNotaAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ConsultarLoteDeclaracaoNotaResponse INFSEGeracao.ConsultarDeclaracaoNota(ConsultarLoteDeclaracaoNota request)
        {
            return base.Channel.ConsultarDeclaracaoNota(request);
        }

        public string ConsultarDeclaracaoNota(ref Cabecalho cabecalho, string xmlEnvio)
        {
            ConsultarLoteDeclaracaoNota inValue = new ConsultarLoteDeclaracaoNota();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            ConsultarLoteDeclaracaoNotaResponse retVal = ((INFSEGeracao)(this)).ConsultarDeclaracaoNota(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.ConsultarLoteDeclaracaoNotaResponseResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ConsultarLoteDeclaracaoNotaResponse> INFSEGeracao.ConsultarDeclaracaoNotaAsync(ConsultarLoteDeclaracaoNota request)
        {
            return base.Channel.ConsultarDeclaracaoNotaAsync(request);
        }

        public System.Threading.Tasks.Task<ConsultarLoteDeclaracaoNotaResponse> ConsultarDeclaracaoNotaAsync(Cabecalho cabecalho, string xmlEnvio)
        {
            ConsultarLoteDeclaracaoNota inValue = new ConsultarLoteDeclaracaoNota();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).ConsultarDeclaracaoNotaAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EnviarRegimeApuracaoResponse INFSEGeracao.EnviarRegimeApuracao(EnviarRegimeApuracao request)
        {
            return base.Channel.EnviarRegimeApuracao(request);
        }

        public string EnviarRegimeApuracao(ref Cabecalho cabecalho, string xmlEnvio)
        {
            EnviarRegimeApuracao inValue = new EnviarRegimeApuracao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            EnviarRegimeApuracaoResponse retVal = ((INFSEGeracao)(this)).EnviarRegimeApuracao(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.EnviarRegimeApuracaoResponseResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EnviarRegimeApuracaoResponse> INFSEGeracao.EnviarRegimeApuracaoAsync(EnviarRegimeApuracao request)
        {
            return base.Channel.EnviarRegimeApuracaoAsync(request);
        }

        public System.Threading.Tasks.Task<EnviarRegimeApuracaoResponse> EnviarRegimeApuracaoAsync(Cabecalho cabecalho, string xmlEnvio)
        {
            EnviarRegimeApuracao inValue = new EnviarRegimeApuracao();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).EnviarRegimeApuracaoAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EnviarReceitaBrutaAcumuladaResponse INFSEGeracao.EnviarReceitaBrutaAcumulada(EnviarReceitaBrutaAcumulada request)
        {
            return base.Channel.EnviarReceitaBrutaAcumulada(request);
        }

        public string EnviarReceitaBrutaAcumulada(ref Cabecalho cabecalho, string xmlEnvio)
        {
            EnviarReceitaBrutaAcumulada inValue = new EnviarReceitaBrutaAcumulada();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            EnviarReceitaBrutaAcumuladaResponse retVal = ((INFSEGeracao)(this)).EnviarReceitaBrutaAcumulada(inValue);
            cabecalho = retVal.cabecalho;
            return retVal.EnviarReceitaBrutaAcumuladaResponseResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EnviarReceitaBrutaAcumuladaResponse> INFSEGeracao.EnviarReceitaBrutaAcumuladaAsync(EnviarReceitaBrutaAcumulada request)
        {
            return base.Channel.EnviarReceitaBrutaAcumuladaAsync(request);
        }

        public System.Threading.Tasks.Task<EnviarReceitaBrutaAcumuladaResponse> EnviarReceitaBrutaAcumuladaAsync(Cabecalho cabecalho, string xmlEnvio)
        {
            EnviarReceitaBrutaAcumulada inValue = new EnviarReceitaBrutaAcumulada();
            inValue.cabecalho = cabecalho;
            inValue.xmlEnvio = xmlEnvio;
            return ((INFSEGeracao)(this)).EnviarReceitaBrutaAcumuladaAsync(inValue);
        }
    }
}
