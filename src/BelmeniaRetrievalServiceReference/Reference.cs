namespace RenveLio.BelmeniaRetrievalServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx", ConfigurationName="BelmeniaRetrievalServiceReference.RetrievalServiceSoap")]
    public interface RetrievalServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallRetrievalGetByKey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.GetByKeyResponseType[] CallRetrievalGetByKey(RenveLio.BelmeniaRetrievalServiceReference.GetByKeyRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallRetrievalGetByKey", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.GetByKeyResponseType[]> CallRetrievalGetByKeyAsync(RenveLio.BelmeniaRetrievalServiceReference.GetByKeyRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetCompanieParam", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.CompParametars CallGetCompanieParam(int KorLokID, int KorRBR, int KorLokRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetCompanieParam", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.CompParametars> CallGetCompanieParamAsync(int KorLokID, int KorRBR, int KorLokRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.stpGetUsersResult[] CallGetUsers(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.stpGetUsersResult[]> CallGetUsersAsync(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetUsersCDEPSCompanies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.stpGetUsersCDEPSCompaniesResult[] CallGetUsersCDEPSCompanies(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetUsersCDEPSCompanies", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.stpGetUsersCDEPSCompaniesResult[]> CallGetUsersCDEPSCompaniesAsync(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetUsersCDEPS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.stpGetUsersCDEPSResult[] CallGetUsersCDEPS(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetUsersCDEPS", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.stpGetUsersCDEPSResult[]> CallGetUsersCDEPSAsync(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CalGetUsersCDEPSCompaniesCert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.stpGetUsersCDEPSCompanies_certResult[] CalGetUsersCDEPSCompaniesCert(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CalGetUsersCDEPSCompaniesCert", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.stpGetUsersCDEPSCompanies_certResult[]> CalGetUsersCDEPSCompaniesCertAsync(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CalGeCertificates002", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.stpGetCertificates_002Result[] CalGeCertificates002(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CalGeCertificates002", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.stpGetCertificates_002Result[]> CalGeCertificates002Async(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/getCertPermission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        char getCertPermission();
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/getCertPermission", ReplyAction="*")]
        System.Threading.Tasks.Task<char> getCertPermissionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/getCertExist", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int[] getCertExist(string ContentType, string FriendlyName, string CertificateVerified, string SimpleName, string SignatureAlgorithm, string PrivateKey, string PublicKey, string Thumbprint, string CertificateArchived, string LengthofRawData, string ExpirationDate, string EffectiveDate, string Issuer, string IssuerName, string Subject, string serialnumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/getCertExist", ReplyAction="*")]
        System.Threading.Tasks.Task<int[]> getCertExistAsync(string ContentType, string FriendlyName, string CertificateVerified, string SimpleName, string SignatureAlgorithm, string PrivateKey, string PublicKey, string Thumbprint, string CertificateArchived, string LengthofRawData, string ExpirationDate, string EffectiveDate, string Issuer, string IssuerName, string Subject, string serialnumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetDeviceParam", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.DevicesConfiguration CallGetDeviceParam(int KorRBR, int KorLokRBR, int KorLokID, string UserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetDeviceParam", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.DevicesConfiguration> CallGetDeviceParamAsync(int KorRBR, int KorLokRBR, int KorLokID, string UserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetCertificates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.stpGetCertificatesResult[] CallGetCertificates(int KorRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetCertificates", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.stpGetCertificatesResult[]> CallGetCertificatesAsync(int KorRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetStavSIFServiceBelmenia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.stpGetTblStavSIFResult[] CallGetStavSIFServiceBelmenia(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetStavSIFServiceBelmenia", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.stpGetTblStavSIFResult[]> CallGetStavSIFServiceBelmeniaAsync(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetCostsServiceBelmenia", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaRetrievalServiceReference.CostsHI CallGetCostsServiceBelmenia(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/CallGetCostsServiceBelmenia", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaRetrievalServiceReference.CostsHI> CallGetCostsServiceBelmeniaAsync(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/GetByLRN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetByLRN(string username, string password, string traderID, string lrn);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://cdeps.belmenia.com.mk/RetrievalService.asmx/GetByLRN", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetByLRNAsync(string username, string password, string traderID, string lrn);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public enum KeyTypeEnum {
        
        /// <remarks/>
        GRN,
        
        /// <remarks/>
        MRN,
        
        /// <remarks/>
        LRN,
        
        /// <remarks/>
        ARC,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public enum MessageDirection {
        
        /// <remarks/>
        InComing,
        
        /// <remarks/>
        OutGoing,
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public enum SystemsEnum {
        
        /// <remarks/>
        Transit,
        
        /// <remarks/>
        Export,
        
        /// <remarks/>
        Import,
        
        /// <remarks/>
        Ics,
        
        /// <remarks/>
        Storage,
        
        /// <remarks/>
        MEOS,
        
        /// <remarks/>
        GMS,
        
        /// <remarks/>
        Excise,
        
        /// <remarks/>
        PreArrival,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public enum SystemsRolesEnum {
        
        /// <remarks/>
        Dispatch,
        
        /// <remarks/>
        Destination,
        
        /// <remarks/>
        Other,
    }
}

namespace RenveLio.BelmeniaRetrievalServiceReference {
    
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public partial class GetByKeyRequestType {
        public CredentialsType credentials { get; set; }
        public string traderID { get; set; }
        public KeyTypeEnum keyType { get; set; }
        public string keyValue { get; set; }
        public bool isXmlString { get; set; }
        public MessageDirection messageDirection { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool messageDirectionSpecified { get; set; }
        public string messageType { get; set; }
        public SystemsEnum system { get; set; }
        public SystemsRolesEnum systemRole { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public partial class GetByKeyResponseType {
        public ResponseStateType responseState { get; set; }
        public string referenceUuid { get; set; }
        public RetrievalResultType retrievalResult { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public partial class RetrievalResultType {
        public string localReference { get; set; }
        public string reference { get; set; }
        public string state { get; set; }
        public System.DateTime submissionDate { get; set; }
        public System.DateTime modificationDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("messages")]
        public MessageExchangeType[] messages { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public partial class MessageExchangeType {
        public System.DateTime date { get; set; }
        public string xmlData { get; set; }
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class CompParametars : RenveLio.BelmeniaTestRetrievalServiceReference.CompParametars {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class DevicesConfiguration : RenveLio.BelmeniaTestRetrievalServiceReference.DevicesConfiguration {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class CostsHI : RenveLio.BelmeniaTestRetrievalServiceReference.CostsHI {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class stpGetTblStavSIFResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetTblStavSIFResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class stpGetCertificatesResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetCertificatesResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class stpGetCertificates_002Result : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetCertificates_002Result {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class stpGetUsersResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class stpGetUsersCDEPSResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class stpGetUsersCDEPSCompaniesResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSCompaniesResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/RetrievalService.asmx")]
    public partial class stpGetUsersCDEPSCompanies_certResult : RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSCompanies_certResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RetrievalServiceSoapClient : System.ServiceModel.ClientBase<RenveLio.BelmeniaRetrievalServiceReference.RetrievalServiceSoap> {
        
        public RenveLio.BelmeniaRetrievalServiceReference.GetByKeyResponseType[] CallRetrievalGetByKey(RenveLio.BelmeniaRetrievalServiceReference.GetByKeyRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer) {
            return base.Channel.CallRetrievalGetByKey(requestType, server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer);
        }
        
        public RenveLio.BelmeniaRetrievalServiceReference.DevicesConfiguration CallGetDeviceParam(int KorRBR, int KorLokRBR, int KorLokID, string UserName) {
            return base.Channel.CallGetDeviceParam(KorRBR, KorLokRBR, KorLokID, UserName);
        }
        
        public RenveLio.BelmeniaRetrievalServiceReference.stpGetTblStavSIFResult[] CallGetStavSIFServiceBelmenia(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN) {
            return base.Channel.CallGetStavSIFServiceBelmenia(server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer, LRN);
        }
        
        public RenveLio.BelmeniaRetrievalServiceReference.CostsHI CallGetCostsServiceBelmenia(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN) {
            return base.Channel.CallGetCostsServiceBelmenia(server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer, LRN);
        }
        
        public RenveLio.BelmeniaRetrievalServiceReference.stpGetCertificatesResult[] CallGetCertificates(int KorRBR) {
            return base.Channel.CallGetCertificates(KorRBR);
        }
        
        public RenveLio.BelmeniaRetrievalServiceReference.stpGetUsersResult[] CallGetUsers(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR) {
            return base.Channel.CallGetUsers(KorLokID, KorRBR, KorLokRBR, KorLiceRBR);
        }
    }
}
