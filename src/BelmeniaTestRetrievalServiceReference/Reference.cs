namespace RenveLio.BelmeniaTestRetrievalServiceReference {
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://testservices.example/TestRetrievalService.asmx", ConfigurationName="BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoap")]
    public interface TestRetrievalServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallRetrievalGetByKey", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.GetByKeyResponseType[] CallRetrievalGetByKey(RenveLio.BelmeniaTestRetrievalServiceReference.GetByKeyRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallRetrievalGetByKey", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.GetByKeyResponseType[]> CallRetrievalGetByKeyAsync(RenveLio.BelmeniaTestRetrievalServiceReference.GetByKeyRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetCompanieParam", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.CompParametars CallGetCompanieParam(int KorLokID, int KorRBR, int KorLokRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetCompanieParam", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.CompParametars> CallGetCompanieParamAsync(int KorLokID, int KorRBR, int KorLokRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersResult[] CallGetUsers(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersResult[]> CallGetUsersAsync(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetUsersCDEPSCompanies" +
            "", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSCompaniesResult[] CallGetUsersCDEPSCompanies(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetUsersCDEPSCompanies" +
            "", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSCompaniesResult[]> CallGetUsersCDEPSCompaniesAsync(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetUsersCDEPS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSResult[] CallGetUsersCDEPS(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetUsersCDEPS", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSResult[]> CallGetUsersCDEPSAsync(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CalGetUsersCDEPSCompaniesCe" +
            "rt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSCompanies_certResult[] CalGetUsersCDEPSCompaniesCert(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CalGetUsersCDEPSCompaniesCe" +
            "rt", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersCDEPSCompanies_certResult[]> CalGetUsersCDEPSCompaniesCertAsync(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CalGeCertificates002", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.stpGetCertificates_002Result[] CalGeCertificates002(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CalGeCertificates002", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.stpGetCertificates_002Result[]> CalGeCertificates002Async(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/getCertPermission", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        char getCertPermission();
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/getCertPermission", ReplyAction="*")]
        System.Threading.Tasks.Task<char> getCertPermissionAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/getCertExist", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int[] getCertExist(string ContentType, string FriendlyName, string CertificateVerified, string SimpleName, string SignatureAlgorithm, string PrivateKey, string PublicKey, string Thumbprint, string CertificateArchived, string LengthofRawData, string ExpirationDate, string EffectiveDate, string Issuer, string IssuerName, string Subject, string serialnumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/getCertExist", ReplyAction="*")]
        System.Threading.Tasks.Task<int[]> getCertExistAsync(string ContentType, string FriendlyName, string CertificateVerified, string SimpleName, string SignatureAlgorithm, string PrivateKey, string PublicKey, string Thumbprint, string CertificateArchived, string LengthofRawData, string ExpirationDate, string EffectiveDate, string Issuer, string IssuerName, string Subject, string serialnumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetDeviceParam", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.DevicesConfiguration CallGetDeviceParam(int KorRBR, int KorLokRBR, int KorLokID, string UserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetDeviceParam", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.DevicesConfiguration> CallGetDeviceParamAsync(int KorRBR, int KorLokRBR, int KorLokID, string UserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetCertificates", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.stpGetCertificatesResult[] CallGetCertificates(int KorRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallGetCertificates", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.stpGetCertificatesResult[]> CallGetCertificatesAsync(int KorRBR);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallTestGetStavSIFServiceSi" +
            "mt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.stpGetTblStavSIFResult[] CallTestGetStavSIFServiceBelmenia(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallTestGetStavSIFServiceSi" +
            "mt", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.stpGetTblStavSIFResult[]> CallTestGetStavSIFServiceBelmeniaAsync(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallTestGetCostsServiceSim" +
            "t", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.BelmeniaTestRetrievalServiceReference.CostsHI CallTestGetCostsServiceBelmenia(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/CallTestGetCostsServiceSim" +
            "t", ReplyAction="*")]
        System.Threading.Tasks.Task<RenveLio.BelmeniaTestRetrievalServiceReference.CostsHI> CallTestGetCostsServiceBelmeniaAsync(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/GetByLRN", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetByLRN(string username, string password, string traderID, string lrn);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://testservices.example/TestRetrievalService.asmx/GetByLRN", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetByLRNAsync(string username, string password, string traderID, string lrn);
    }
}

namespace RenveLio.BelmeniaTestRetrievalServiceReference {
    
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class CostsHI {
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TrosociHead[] head { get; set; }
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TrosociItem[] items { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class TrosociHead {
        public long ID { get; set; }
        public long DeclarationID { get; set; }
        public long LogsID { get; set; }
        public System.DateTime TrosociHeadDateIns { get; set; }
        public int CompaniesID { get; set; }
        public int LocationsID { get; set; }
        public int OrgUnitsID { get; set; }
        public int UsersID { get; set; }
        public int KorLokID { get; set; }
        public int KorRBR { get; set; }
        public int KorLokRBR { get; set; }
        public int KorLiceRBR { get; set; }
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
        public short VaziZa { get; set; }
        public double KursVal { get; set; }
        public double NetoVk { get; set; }
        public double TrosFakVk { get; set; }
        public double FaktVredVK { get; set; }
        public int KoletiBr { get; set; }
        public double BrutoTezVk { get; set; }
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
        public bool FaktDA_NE { get; set; }
        public string StateRec { get; set; }
        public System.DateTime CallDateTime { get; set; }
        public System.DateTime TrosociHead_TS { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class TrosociItem {
        public long ID { get; set; }
        public long DeclarationID { get; set; }
        public long LogsID { get; set; }
        public long TrosociHeadID { get; set; }
        public System.DateTime TrosociItemDateIns { get; set; }
        public int CompaniesID { get; set; }
        public int LocationsID { get; set; }
        public int OrgUnitsID { get; set; }
        public int UsersID { get; set; }
        public int KorLokID { get; set; }
        public int KorRBR { get; set; }
        public int KorLokRBR { get; set; }
        public int KorLiceRBR { get; set; }
        public int FakturaRB { get; set; }
        public System.DateTime DatPresm { get; set; }
        public string LRN { get; set; }
        public int TrosokRBr { get; set; }
        public long tblStavSIFID { get; set; }
        public string StavRBR { get; set; }
        public string StavSIF { get; set; }
        public double TrosokVredDEN { get; set; }
        public string GrSubjBr { get; set; }
        public string TrosokFirma { get; set; }
        public string TrosokFirmaDB { get; set; }
        public string TrosokFirmaNaziv { get; set; }
        public string TrosokDokBr { get; set; }
        public System.DateTime TrosokDokD { get; set; }
        public string StavNAZ { get; set; }
        public string VredValS { get; set; }
        public string StateRec { get; set; }
        public System.DateTime CallDateTime { get; set; }
        public System.DateTime TrosociItem_TS { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetCompaniesResult {
        public int ID { get; set; }
        public int KorRBR { get; set; }
        public string TraderID { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string AddressPostal { get; set; }
        public string PostalCode { get; set; }
        public string Cyty { get; set; }
        public bool IsActive { get; set; }
        public string Companies_desc { get; set; }
        public string UserName_cr { get; set; }
        public string UserName_ch { get; set; }
        public System.DateTime Companies_dat_cr { get; set; }
        public System.DateTime Companies_dat_ch { get; set; }
        public System.DateTime Companies_TS { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetLocationsResult {
        public int ID { get; set; }
        public int KorRBR { get; set; }
        public int CompaniesID { get; set; }
        public int KorLokRBR { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public string Locations_desc { get; set; }
        public string LokationCode { get; set; }
        public string UserName_cr { get; set; }
        public string UserName_ch { get; set; }
        public System.DateTime Locations_dat_cr { get; set; }
        public System.DateTime Locations_dat_ch { get; set; }
        public System.DateTime Locations_TS { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetOrgUnitsResult {
        public int ID { get; set; }
        public int KorRBR { get; set; }
        public int CompaniesID { get; set; }
        public int LocationsID { get; set; }
        public int KorLokID { get; set; }
        public int KorLokRBR { get; set; }
        public int KorLokRBBR_1 { get; set; }
        public string Name { get; set; }
        public bool IsActive { get; set; }
        public string OrgUnitCode { get; set; }
        public string KorLoz { get; set; }
        public string OrgUnits_desc { get; set; }
        public string KorLoz_1 { get; set; }
        public string Location { get; set; }
        public string SqlServer { get; set; }
        public string SqlDatabase { get; set; }
        public string SqlDatabase2 { get; set; }
        public string SqlUser { get; set; }
        public string SqlPassword { get; set; }
        public string UserName_cr { get; set; }
        public string UserName_ch { get; set; }
        public System.DateTime OrgUnits_dat_cr { get; set; }
        public System.DateTime OrgUnits_dat_ch { get; set; }
        public System.DateTime OrgUnits_TS { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetDevicesResult {
        public int ID { get; set; }
        public int CompaniesID { get; set; }
        public int LocationsID { get; set; }
        public int KorRBR { get; set; }
        public int KorLokRBR { get; set; }
        public bool IsActive { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Devices_desc { get; set; }
        public string UserName_cr { get; set; }
        public string UserName_ch { get; set; }
        public System.DateTime Devices_TS { get; set; }
        public System.DateTime Devices_dat_cr { get; set; }
        public System.DateTime Devices_dat_ch { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetDevicesMacAddressResult {
        public int ID { get; set; }
        public int DevicesID { get; set; }
        public int CompaniesID { get; set; }
        public int LocationsID { get; set; }
        public int KorRBR { get; set; }
        public int KorLokRBR { get; set; }
        public int MacPhysAddrNo { get; set; }
        public string MacPhysAddr { get; set; }
        public bool IsActive { get; set; }
        public string TranspName { get; set; }
        public string DevicesMacAddress_desc { get; set; }
        public string UserName_cr { get; set; }
        public string UserName_ch { get; set; }
        public System.DateTime DevicesMacAddress_dat_cr { get; set; }
        public System.DateTime DevicesMacAddress_dat_ch { get; set; }
        public System.DateTime DevicesMacAddress_TS { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetTblStavSIFResult {
        public int KorRBR { get; set; }
        public string StavRBR { get; set; }
        public string StavSIF { get; set; }
        public string StafTip { get; set; }
        public string StavNAZ { get; set; }
        public double StavEdNabCena { get; set; }
        public double StavEdCena { get; set; }
        public double StavDDV { get; set; }
        public string StavNAZAng { get; set; }
        public string StavTip2 { get; set; }
        public bool StavDef { get; set; }
        public bool isActive { get; set; }
        public int iKodStrMak { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetCertificates_002Result {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetUsersResult {
        public int ID { get; set; }
        public int KorLokID { get; set; }
        public int KorRBR { get; set; }
        public int KorLokRBR { get; set; }
        public int KorLiceRBR { get; set; }
        public string UserName { get; set; }
        public string CertSerialNumber { get; set; }
        public bool IsActive { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetUsersCDEPSResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
    public partial class stpGetUsersCDEPSCompaniesResult {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://cdeps.belmenia.com.mk/")]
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
    public partial class TestRetrievalServiceSoapClient : System.ServiceModel.ClientBase<RenveLio.BelmeniaTestRetrievalServiceReference.TestRetrievalServiceSoap> {
        
        public RenveLio.BelmeniaTestRetrievalServiceReference.GetByKeyResponseType[] CallRetrievalGetByKey(RenveLio.BelmeniaTestRetrievalServiceReference.GetByKeyRequestType requestType, string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer) {
            return base.Channel.CallRetrievalGetByKey(requestType, server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer);
        }
        
        public RenveLio.BelmeniaTestRetrievalServiceReference.CompParametars CallGetCompanieParam(int KorLokID, int KorRBR, int KorLokRBR) {
            return base.Channel.CallGetCompanieParam(KorLokID, KorRBR, KorLokRBR);
        }
        
        public RenveLio.BelmeniaTestRetrievalServiceReference.DevicesConfiguration CallGetDeviceParam(int KorRBR, int KorLokRBR, int KorLokID, string UserName) {
            return base.Channel.CallGetDeviceParam(KorRBR, KorLokRBR, KorLokID, UserName);
        }
        
        public RenveLio.BelmeniaTestRetrievalServiceReference.stpGetTblStavSIFResult[] CallTestGetStavSIFServiceBelmenia(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN) {
            return base.Channel.CallTestGetStavSIFServiceBelmenia(server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer, LRN);
        }
        
        public RenveLio.BelmeniaTestRetrievalServiceReference.CostsHI CallTestGetCostsServiceBelmenia(string server, string dbName, string dbUser, int fakturaRb, System.DateTime DatPresm, int KorLokId, int KorRBR, int KorLokRBR, int KorLiceRBR, string WS_CDEPS_USER, string DBROJ, string system, string systemRole, int ID_MetodCall, string CERTIMEN, string CERTN, string kasperV, string CompNameCr, string MacPhysAddrCr, string RegValue, string MashineName, string UserName, string IP_Address, string exe_version, string macAddress, string macType, string SQLscriptVer, string LRN) {
            return base.Channel.CallTestGetCostsServiceBelmenia(server, dbName, dbUser, fakturaRb, DatPresm, KorLokId, KorRBR, KorLokRBR, KorLiceRBR, WS_CDEPS_USER, DBROJ, system, systemRole, ID_MetodCall, CERTIMEN, CERTN, kasperV, CompNameCr, MacPhysAddrCr, RegValue, MashineName, UserName, IP_Address, exe_version, macAddress, macType, SQLscriptVer, LRN);
        }
        
        public RenveLio.BelmeniaTestRetrievalServiceReference.stpGetCertificatesResult[] CallGetCertificates(int KorRBR) {
            return base.Channel.CallGetCertificates(KorRBR);
        }
        
        public RenveLio.BelmeniaTestRetrievalServiceReference.stpGetUsersResult[] CallGetUsers(int KorLokID, int KorRBR, int KorLokRBR, int KorLiceRBR) {
            return base.Channel.CallGetUsers(KorLokID, KorRBR, KorLokRBR, KorLiceRBR);
        }
    }
}
