namespace RenveLio.SubmissionServiceReference {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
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
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cdeps.externaldomain.services.ws/submission", ConfigurationName="SubmissionServiceReference.SubmissionPortType")]
    public interface SubmissionPortType
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/getUuidsReq" +
            "uest", ReplyAction="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/getUuidsRespon" +
            "se")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.SubmissionServiceReference.getUuidsResponse getUuids(RenveLio.SubmissionServiceReference.getUuidsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/getUuidsReq" +
            "uest", ReplyAction="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/getUuidsRespon" +
            "se")]
        System.Threading.Tasks.Task<RenveLio.SubmissionServiceReference.getUuidsResponse> getUuidsAsync(RenveLio.SubmissionServiceReference.getUuidsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/getByUuidRequ" +
            "est", ReplyAction="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/getByUuidRespon" +
            "se")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.SubmissionServiceReference.getByUuidResponse getByUuid(RenveLio.SubmissionServiceReference.getByUuidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/getByUuidRequ" +
            "est", ReplyAction="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/getByUuidRespon" +
            "se")]
        System.Threading.Tasks.Task<RenveLio.SubmissionServiceReference.getByUuidResponse> getByUuidAsync(RenveLio.SubmissionServiceReference.getByUuidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/submitReques" +
            "t", ReplyAction="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/submitResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.SubmissionServiceReference.submitResponse submit(RenveLio.SubmissionServiceReference.submitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/submitReques" +
            "t", ReplyAction="http://cdeps.externaldomain.services.ws/submission/SubmissionPortType/submitResponse")]
        System.Threading.Tasks.Task<RenveLio.SubmissionServiceReference.submitResponse> submitAsync(RenveLio.SubmissionServiceReference.submitRequest request);
    }
}
