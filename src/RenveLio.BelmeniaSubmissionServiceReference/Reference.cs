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
