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

namespace RenveLio.SubmissionServiceReference {
    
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
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class submitRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="submitRequest", Namespace="http://cdeps.externaldomain.services.ws/submission", Order=0)]
        public SubmitRequestType submitRequest1;
        public submitRequest() { }
        public submitRequest(SubmitRequestType submitRequest1) { this.submitRequest1 = submitRequest1; }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class submitResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="submitResponse", Namespace="http://cdeps.externaldomain.services.ws/submission", Order=0)]
        public SubmitResponseType submitResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/submission")]
    public partial class GetUuidsRequestType {
        public CredentialsType credentials { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/submission")]
    public partial class GetUuidsResponseType {
        public ResponseStateType responseState { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/submission")]
    public partial class GetByUuidRequestType {
        public CredentialsType credentials { get; set; }
        public bool isXmlString { get; set; }
        public string referenceUuid { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/submission")]
    public partial class GetByUuidResponseType {
        public ResponseStateType responseState { get; set; }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getUuidsRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getUuidsRequest", Namespace="http://cdeps.externaldomain.services.ws/submission", Order=0)]
        public GetUuidsRequestType getUuidsRequest1;
        public getUuidsRequest() { }
        public getUuidsRequest(GetUuidsRequestType getUuidsRequest1) { this.getUuidsRequest1 = getUuidsRequest1; }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getUuidsResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getUuidsResponse", Namespace="http://cdeps.externaldomain.services.ws/submission", Order=0)]
        public GetUuidsResponseType getUuidsResponse1;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getByUuidRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getByUuidRequest", Namespace="http://cdeps.externaldomain.services.ws/submission", Order=0)]
        public GetByUuidRequestType getByUuidRequest1;
        public getByUuidRequest() { }
        public getByUuidRequest(GetByUuidRequestType getByUuidRequest1) { this.getByUuidRequest1 = getByUuidRequest1; }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getByUuidResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getByUuidResponse", Namespace="http://cdeps.externaldomain.services.ws/submission", Order=0)]
        public GetByUuidResponseType getByUuidResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SubmissionPortTypeClient : System.ServiceModel.ClientBase<RenveLio.SubmissionServiceReference.SubmissionPortType> {
        
        public RenveLio.SubmissionServiceReference.SubmitResponseType submit(RenveLio.SubmissionServiceReference.SubmitRequestType submitRequest) {
            return base.Channel.submit(new RenveLio.SubmissionServiceReference.submitRequest(submitRequest)).submitResponse1;
        }
        
        public RenveLio.SubmissionServiceReference.GetUuidsResponseType getUuids(RenveLio.SubmissionServiceReference.GetUuidsRequestType getUuidsRequest) {
            return base.Channel.getUuids(new RenveLio.SubmissionServiceReference.getUuidsRequest(getUuidsRequest)).getUuidsResponse1;
        }
        
        public RenveLio.SubmissionServiceReference.GetByUuidResponseType getByUuid(RenveLio.SubmissionServiceReference.GetByUuidRequestType getByUuidRequest) {
            return base.Channel.getByUuid(new RenveLio.SubmissionServiceReference.getByUuidRequest(getByUuidRequest)).getByUuidResponse1;
        }
    }
}
