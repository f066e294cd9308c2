namespace DordaLia.WebReferences.CTeDistribuicaoDFe.AN {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    public delegate void cteDistDFeInteresseCompletedEventHandler(object sender, cteDistDFeInteresseCompletedEventArgs e);
}
