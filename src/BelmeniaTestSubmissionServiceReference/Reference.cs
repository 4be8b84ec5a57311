namespace RenveLio.BelmeniaTestSubmissionServiceReference {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/common")]
    public enum ResponseStateCodesEnum {
        
        UnknownUuidReference,
        
        NotApplicableKeyTypeError,
        
        UnspecifiedError,
        
        OK,
        
        InvalidSignatureError,
        
        IncompleteResultsWarning,
        
        XMLSchemaError,
        
        TechnicalFailureError,
        
        UnsupportedMessageError,
        
        InvalidTraderIDError,
        
        InvalidPeriodError,
        
        FailedAuthenticationError,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx", ConfigurationName="BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoap")]
    public interface TestSubmissionWebServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallTestSubmissionServi" +
            "ceSubmitBelmenia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestSubmissionServiceReference.SubmitResponseType CallTestSubmissionServiceSubmitBelmenia(RenveLio.BelmeniaTestSubmissionServiceReference.SubmitRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallTestSubmissionServi" +
            "ceSubmitBelmenia", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestSubmissionServiceReference.SubmitResponseType> CallTestSubmissionServiceSubmitBelmeniaAsync(RenveLio.BelmeniaTestSubmissionServiceReference.SubmitRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallTestSubmissionServi" +
            "ceStavSIFBelmenia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallTestSubmissionServiceStavSIFBelmenia(RenveLio.BelmeniaTestSubmissionServiceReference.StavSIFRA[] stavki, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallTestSubmissionServi" +
            "ceStavSIFBelmenia", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallTestSubmissionServiceStavSIFBelmeniaAsync(RenveLio.BelmeniaTestSubmissionServiceReference.StavSIFRA[] stavki, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallTestSubmissionServi" +
            "ceCostsBelmenia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallTestSubmissionServiceCostsBelmenia(RenveLio.BelmeniaTestSubmissionServiceReference.Costs[] costs, RenveLio.BelmeniaTestSubmissionServiceReference.CostsItems[] costsItem, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallTestSubmissionServi" +
            "ceCostsBelmenia", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallTestSubmissionServiceCostsBelmeniaAsync(RenveLio.BelmeniaTestSubmissionServiceReference.Costs[] costs, RenveLio.BelmeniaTestSubmissionServiceReference.CostsItems[] costsItem, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallSubmitCertificate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmitCertificate(RenveLio.BelmeniaTestSubmissionServiceReference.stpGetCertificatesResult certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallSubmitCertificate", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmitCertificateAsync(RenveLio.BelmeniaTestSubmissionServiceReference.stpGetCertificatesResult certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallSubmitUsersCertific" +
            "ate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmitUsersCertificate(RenveLio.BelmeniaTestSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallSubmitUsersCertific" +
            "ate", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmitUsersCertificateAsync(RenveLio.BelmeniaTestSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult certificate);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallSubmitCompanieParam" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmitCompanieParam(RenveLio.BelmeniaTestSubmissionServiceReference.CompParametars compPara);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallSubmitCompanieParam" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmitCompanieParamAsync(RenveLio.BelmeniaTestSubmissionServiceReference.CompParametars compPara);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallSubmitDeviceParam" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CallSubmitDeviceParam(RenveLio.BelmeniaTestSubmissionServiceReference.DevicesConfiguration devicesConf, int KorRBR, int KorLokRBR, int KorLokId, string UserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestSubmissionWebService.asmx/CallSubmitDeviceParam" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<int> CallSubmitDeviceParamAsync(RenveLio.BelmeniaTestSubmissionServiceReference.DevicesConfiguration devicesConf, int KorRBR, int KorLokRBR, int KorLokId, string UserName);
    }
}

namespace RenveLio.BelmeniaTestSubmissionServiceReference {
    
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
        public RenveLio.BelmeniaTestRetrievalServiceReference.CredentialsType credentials { get; set; }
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
    public partial class Costs : RenveLio.BelmeniaSubmissionServiceReference.Costs {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
    public partial class CostsItems : RenveLio.BelmeniaSubmissionServiceReference.CostsItems {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class CompParametars {
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public stpGetCompaniesResult[] companies { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public stpGetLocationsResult[] locations { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public stpGetOrgUnitsResult[] orgUnits { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class DevicesConfiguration {
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public stpGetDevicesResult[] devices { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public stpGetDevicesMacAddressResult[] macAddress { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
    public partial class stpGetCompaniesResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetCompaniesResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
    public partial class stpGetLocationsResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetLocationsResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
    public partial class stpGetOrgUnitsResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetOrgUnitsResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
    public partial class stpGetDevicesResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetDevicesResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
    public partial class stpGetDevicesMacAddressResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetDevicesMacAddressResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
    public partial class stpGetCertificatesResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetCertificatesResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://testservices.example/TestSubmissionWebService.asmx")]
    public partial class stpGetUsersCDEPSCompanies_certResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSCompanies_certResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TestSubmissionWebServiceSoapClient : System.ServiceModel.ClientBase<RenveLio.BelmeniaTestSubmissionServiceReference.TestSubmissionWebServiceSoap> {
        
        public RenveLio.BelmeniaTestSubmissionServiceReference.SubmitResponseType CallTestSubmissionServiceSubmitBelmenia(RenveLio.BelmeniaTestSubmissionServiceReference.SubmitRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer) {
            return base.Channel.CallTestSubmissionServiceSubmitBelmenia(requestType, server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer);
        }
        
        public int CallTestSubmissionServiceStavSIFBelmenia(RenveLio.BelmeniaTestSubmissionServiceReference.StavSIFRA[] stavki, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN) {
            return base.Channel.CallTestSubmissionServiceStavSIFBelmenia(stavki, server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer, LRN);
        }
        
        public int CallTestSubmissionServiceCostsBelmenia(RenveLio.BelmeniaTestSubmissionServiceReference.Costs[] costs, RenveLio.BelmeniaTestSubmissionServiceReference.CostsItems[] costsItem, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN) {
            return base.Channel.CallTestSubmissionServiceCostsBelmenia(costs, costsItem, server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer, LRN);
        }
        
        public int CallSubmitCompanieParam(RenveLio.BelmeniaTestSubmissionServiceReference.CompParametars compPara) {
            return base.Channel.CallSubmitCompanieParam(compPara);
        }
        
        public int CallSubmitDeviceParam(RenveLio.BelmeniaTestSubmissionServiceReference.DevicesConfiguration devicesConf, int KorRBR, int KorLokRBR, int KorLokId, string UserName) {
            return base.Channel.CallSubmitDeviceParam(devicesConf, KorRBR, KorLokRBR, KorLokId, UserName);
        }
        
        public int CallSubmitCertificate(RenveLio.BelmeniaTestSubmissionServiceReference.stpGetCertificatesResult certificate) {
            return base.Channel.CallSubmitCertificate(certificate);
        }
        
        public int CallSubmitUsersCertificate(RenveLio.BelmeniaTestSubmissionServiceReference.stpGetUsersCDEPSCompanies_certResult certificate) {
            return base.Channel.CallSubmitUsersCertificate(certificate);
        }
    }
}
