namespace DordaLia.WebReferences.NFeAutorizacao.MG {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void NFeAutorizacao4LoteCompletedEventHandler(object sender, NFeAutorizacao4LoteCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void NFeAutorizacao4LoteZipCompletedEventHandler(object sender, NFeAutorizacao4LoteZipCompletedEventArgs e);
}
