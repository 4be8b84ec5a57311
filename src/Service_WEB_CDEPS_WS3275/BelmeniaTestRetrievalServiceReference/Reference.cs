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
