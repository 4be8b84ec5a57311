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
