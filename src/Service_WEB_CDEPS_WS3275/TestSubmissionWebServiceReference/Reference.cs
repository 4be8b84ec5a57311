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
