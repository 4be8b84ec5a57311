namespace RenveLio.BelmeniaSubmissionServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx", ConfigurationName="BelmeniaSubmissionServiceReference.SubmissionWebServiceSoap")]
    public interface SubmissionWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmissionServiceSubmitBelmenia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaSubmissionServiceReference.SubmitResponseType CallSubmissionServiceSubmitBelmenia(RenveLio.BelmeniaSubmissionServiceReference.SubmitRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmissionServiceSubmitBelmenia", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaSubmissionServiceReference.SubmitResponseType> CallSubmissionServiceSubmitBelmeniaAsync(RenveLio.BelmeniaSubmissionServiceReference.SubmitRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmissionServiceStavSIFBelmenia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmissionServiceStavSIFBelmenia(RenveLio.BelmeniaSubmissionServiceReference.StavSIFRA[] stavki, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmissionServiceStavSIFBelmenia", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmissionServiceStavSIFBelmeniaAsync(RenveLio.BelmeniaSubmissionServiceReference.StavSIFRA[] stavki, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmissionServiceCostsBelmenia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmissionServiceCostsBelmenia(RenveLio.BelmeniaSubmissionServiceReference.Costs[] costs, RenveLio.BelmeniaSubmissionServiceReference.CostsItems[] costsItem, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmissionServiceCostsBelmenia", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmissionServiceCostsBelmeniaAsync(RenveLio.BelmeniaSubmissionServiceReference.Costs[] costs, RenveLio.BelmeniaSubmissionServiceReference.CostsItems[] costsItem, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmitCertificate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmitCertificate(RenveLio.BelmeniaSubmissionServiceReference.stpGetCertificatesResult certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmitCertificate", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmitCertificateAsync(RenveLio.BelmeniaSubmissionServiceReference.stpGetCertificatesResult certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmitUsersCertificate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmitUsersCertificate(RenveLio.BelmeniaSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmitUsersCertificate", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmitUsersCertificateAsync(RenveLio.BelmeniaSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmitCompanieParam", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmitCompanieParam(RenveLio.BelmeniaSubmissionServiceReference.CompParametars compPara);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmitCompanieParam", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmitCompanieParamAsync(RenveLio.BelmeniaSubmissionServiceReference.CompParametars compPara);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmitDeviceParam", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmitDeviceParam(RenveLio.BelmeniaSubmissionServiceReference.DevicesConfiguration devicesConf, int KorRBR, int KorLokRBR, int KorLokId, string UserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx/CallSubmitDeviceParam", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmitDeviceParamAsync(RenveLio.BelmeniaSubmissionServiceReference.DevicesConfiguration devicesConf, int KorRBR, int KorLokRBR, int KorLokId, string UserName);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/common")]
    public enum ResponseStateCodesEnum {
        
        /// <remarks/>
        UnknownUuidReference,
        
        /// <remarks/>
        NotApplicableKeyTypeError,
        
        /// <remarks/>
        UnspecifiedError,
        
        /// <remarks/>
        OK,
        
        /// <remarks/>
        InvalidSignatureError,
        
        /// <remarks/>
        IncompleteResultsWarning,
        
        /// <remarks/>
        XMLSchemaError,
        
        /// <remarks/>
        TechnicalFailureError,
        
        /// <remarks/>
        UnsupportedMessageError,
        
        /// <remarks/>
        InvalidTraderIDError,
        
        /// <remarks/>
        InvalidPeriodError,
        
        /// <remarks/>
        FailedAuthenticationError,
    }
}

namespace RenveLio.BelmeniaSubmissionServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/common")]
    public partial class CredentialsType {
        public string username { get; set; }
        public string password { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/common")]
    public partial class ResponseStateType {
        public ResponseStateCodesEnum code { get; set; }
        public string description { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/submission")]
    public partial class ResponseReferenceType {
        public string referenceUuid { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/submission")]
    public partial class SubmitRequestType {
        public CredentialsType credentials { get; set; }
        public string traderID { get; set; }
        public bool isXmlString { get; set; }
        public string xmlContent { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/submission")]
    public partial class SubmitResponseType {
        public ResponseStateType responseState { get; set; }
        public ResponseReferenceType responseReference { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class StavSIFRA {
        public int KorLokID { get; set; }
        public int KorRBR { get; set; }
        public int KorLokRBR { get; set; }
        public string StavRBR { get; set; }
        public string StavSIF { get; set; }
        public string StafTip { get; set; }
        public string StavNAZ { get; set; }
        public float StavEdNabCena { get; set; }
        public float StavEdCena { get; set; }
        public float StavDDV { get; set; }
        public string StavNAZAng { get; set; }
        public string StavTip2 { get; set; }
        public bool StavDef { get; set; }
        public int iKodStrMak { get; set; }
        public bool isActive { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class Costs {
        public int FakturaRb { get; set; }
        public System.DateTime DatPresm { get; set; }
        public string LRN { get; set; }
        public string MRN { get; set; }
        public string RefBr { get; set; }
        public string Dekla1 { get; set; }
        public string Dekla2 { get; set; }
        public string Dekla3 { get; set; }
        public string KomRB { get; set; }
        public string Komintent { get; set; }
        public string KomintentAdr { get; set; }
        public string KomintentMesto { get; set; }
        public string Komintent4Red { get; set; }
        public string KomintentDB { get; set; }
        public int StrFirmaRBr { get; set; }
        public string IsprIzvSN { get; set; }
        public string IsprIzvAdr { get; set; }
        public string IsprIzv3Red { get; set; }
        public string IsprIzv4Red { get; set; }
        public string PrijCarS { get; set; }
        public string CarOESN_PrijCarS { get; set; }
        public string IzlCarS { get; set; }
        public string CarOESN_IzlCarS { get; set; }
        public string PretDokAWB { get; set; }
        public string Naimenovanie { get; set; }
        public int FinBanZak { get; set; }
        public System.DateTime FinBanZakD { get; set; }
        public string TranspGS { get; set; }
        public string PsredN { get; set; }
        public string PrevSredRegP { get; set; }
        public string PrevSredZemjaP { get; set; }
        public string ParitetS { get; set; }
        public string ParitetN { get; set; }
        public string ParitetMesto { get; set; }
        public string ParitetMestoS { get; set; }
        public string VredValS { get; set; }
        public string ValutaNaziv { get; set; }
        public int VaziZa { get; set; }
        public float KursVal { get; set; }
        public float NetoVk { get; set; }
        public float TrosFakVk { get; set; }
        public float FaktVredVK { get; set; }
        public int KoletiBr { get; set; }
        public float BrutoTezVk { get; set; }
        public int VkNaimen { get; set; }
        public string NTRS { get; set; }
        public string NPlakNTPN { get; set; }
        public string ZemjaNamS { get; set; }
        public string ZemjaIzvS { get; set; }
        public string ZemjaPotN { get; set; }
        public string ZemjaNapS { get; set; }
        public string ZemjaTrgS { get; set; }
        public string RegBrS { get; set; }
        public string RegBr { get; set; }
        public System.DateTime RegBrD { get; set; }
        public string UtvBrS { get; set; }
        public string UtvBr { get; set; }
        public System.DateTime UtvBrD { get; set; }
        public string ResBr1 { get; set; }
        public System.DateTime ResBr1D { get; set; }
        public string ResBr1N { get; set; }
        public string ResBr2 { get; set; }
        public System.DateTime ResBr2D { get; set; }
        public string ResBr2N { get; set; }
        public string ResBr3 { get; set; }
        public System.DateTime ResBr3D { get; set; }
        public string ResBr3N { get; set; }
        public bool Utvrdeno { get; set; }
        public bool PominalaGranica { get; set; }
        public string KontBr { get; set; }
        public System.DateTime KontBrD { get; set; }
        public bool Zakluceno { get; set; }
        public string Zastapuvanje { get; set; }
        public string ZastapuvanjeSped { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class CostsItems {
        public int TrosokRBr { get; set; }
        public string StavRBR { get; set; }
        public string StavSIF { get; set; }
        public float TrosokVredDEN { get; set; }
        public char GrSubjBr { get; set; }
        public string TrosokFirma { get; set; }
        public string TrosokFirmaDB { get; set; }
        public string TrosokFirmaNaziv { get; set; }
        public string TrosokDokBr { get; set; }
        public string VredValS { get; set; }
        public string StavNAZ { get; set; }
        public System.DateTime TrosokDokD { get; set; }
        public int FakturaRB { get; set; }
        public System.DateTime DatPresm { get; set; }
        public string LRN { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx")]
    public partial class stpGetCertificatesResult {
        public int ID { get; set; }
        public int KorRBR { get; set; }
        public string SerialNumber { get; set; }
        public string Thumbprint { get; set; }
        public string Subject { get; set; }
        public string Issuer { get; set; }
        public System.DateTime EffectiveDate { get; set; }
        public System.DateTime ExpirationDate { get; set; }
        public bool IsActive { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx")]
    public partial class stpGetUsersCDEPSCompanies_certResult {
        public int ID { get; set; }
        public int KorLokID { get; set; }
        public int KorRBR { get; set; }
        public int KorLokRBR { get; set; }
        public int KorLiceRBR { get; set; }
        public string UserName { get; set; }
        public string CertSerialNumber { get; set; }
        public bool IsActive { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SubmissionWebServiceSoapClient : System.ServiceModel.ClientBase<RenveLio.BelmeniaSubmissionServiceReference.SubmissionWebServiceSoap> {
        
        public RenveLio.BelmeniaSubmissionServiceReference.SubmitResponseType CallSubmissionServiceSubmitBelmenia(RenveLio.BelmeniaSubmissionServiceReference.SubmitRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer) {
            return base.Channel.CallSubmissionServiceSubmitBelmenia(requestType, server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer);
        }
        
        public int CallSubmissionServiceStavSIFBelmenia(RenveLio.BelmeniaSubmissionServiceReference.StavSIFRA[] stavki, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN) {
            return base.Channel.CallSubmissionServiceStavSIFBelmenia(stavki, server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer, LRN);
        }
        
        public int CallSubmissionServiceCostsBelmenia(RenveLio.BelmeniaSubmissionServiceReference.Costs[] costs, RenveLio.BelmeniaSubmissionServiceReference.CostsItems[] costsItem, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN) {
            return base.Channel.CallSubmissionServiceCostsBelmenia(costs, costsItem, server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer, LRN);
        }
        
        public int CallSubmitDeviceParam(RenveLio.BelmeniaSubmissionServiceReference.DevicesConfiguration devicesConf, int KorRBR, int KorLokRBR, int KorLokId, string UserName) {
            return base.Channel.CallSubmitDeviceParam(devicesConf, KorRBR, KorLokRBR, KorLokId, UserName);
        }
        
        public int CallSubmitCertificate(RenveLio.BelmeniaSubmissionServiceReference.stpGetCertificatesResult certificate) {
            return base.Channel.CallSubmitCertificate(certificate);
        }
        
        public int CallSubmitUsersCertificate(RenveLio.BelmeniaSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult certificate) {
            return base.Channel.CallSubmitUsersCertificate(certificate);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx")]
    public partial class CompParametars {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/SubmissionWebService.asmx")]
    public partial class DevicesConfiguration : RenveLio.BelmeniaTestSubmissionServiceReference.DevicesConfiguration {
    }
}
