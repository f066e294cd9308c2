namespace DordaLia
{
    public class Enums
    {
        /// <summary>
        /// Values are the numeric state codes passed to the MDF-e services as nCodigoUF. A UF that
        /// is not listed is rejected by QualelorMDFe3.
        /// </summary>
        public enum Estado : int
        {
            AM = 13,
            BA = 29,
            CE = 23,
            GO = 52,
            MG = 31,
            MS = 50,
            MT = 51,
            PE = 26,
            PR = 41,
            RS = 43,
            SP = 35,
        }

        public enum Modelo : int
        {
            Modelo58 = 58,
        }

        /// <summary>
        /// These values are returned to callers through r_codigoErro, so existing numbers must not
        /// change.
        /// </summary>
        public enum RetCodes : int
        {
            R_NOERROR = 0,
            R_UNKNOWN_ERR = 1,
            R_RUNTIME_ERR = 2,
            R_NO_XMLSOURCE_FILE = 3,
            R_INVALID_CERTIF_LOCATION = 4,
            R_CERTIF_NOT_LOADED = 5,
            R_INVALID_PRIVATEKEY = 6,
            R_NO_ELEMXPATH_FOUND = 7,
            R_NO_IDATTRIB_FOUND = 8,
            R_XMLTARGET_WRITE_ERR = 9,
            R_NO_XMLHEADER_FILE = 10,
            R_NO_SERVICENAME = 11,
            R_NO_SERVICEADDR = 12,
            R_INVALID_SERVICENAME = 13,
            R_INVALID_WS_RESPONSE = 14,
            R_NO_PROTOCOLNUMBER = 15,
            R_NO_XSDSOURCE_FILE = 16,
            R_NO_NFEID = 17,
            R_NO_BARCODE_IMAGE_FILE = 18,
            R_NO_XMLEXTRAINFO_FILE = 19,
        }

        /// <summary>
        /// QualelorMDFe3 dispatches by these names. MDFeDistribuicaoDFe and QRCode have no case
        /// there and produce R_INVALID_SERVICENAME.
        /// </summary>
        public enum Servico : int
        {
            MDFeRecepcaoSinc = 1,
            MDFeRecepcao = 2,
            MDFeConsNaoEnc = 3,
            MDFeConsulta = 4,
            MDFeRecepcaoEvento = 5,
            MDFeRetRecepcao = 6,
            MDFeStatusServico = 7,
            MDFeDistribuicaoDFe = 8,
            QRCode = 9,
        }
    }
}
