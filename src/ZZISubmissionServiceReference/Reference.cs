namespace RenveLio.ZZISubmissionServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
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
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cdeps.externaldomain.services.ws/submission", ConfigurationName="ZZISubmissionServiceReference.SubmissionDelegate")]
    public interface SubmissionDelegate {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/submission/SubmissionDelegate/submitRequest", ReplyAction="http://cdeps.externaldomain.services.ws/submission/SubmissionDelegate/submitResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.ZZISubmissionServiceReference.submitResponse submit(RenveLio.ZZISubmissionServiceReference.submitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/submission/SubmissionDelegate/submitRequest", ReplyAction="http://cdeps.externaldomain.services.ws/submission/SubmissionDelegate/submitResponse")]
        System.Threading.Tasks.Task<RenveLio.ZZISubmissionServiceReference.submitResponse> submitAsync(RenveLio.ZZISubmissionServiceReference.submitRequest request);
    }
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SubmissionDelegateClient : System.ServiceModel.ClientBase<RenveLio.ZZISubmissionServiceReference.SubmissionDelegate> {
        
        public RenveLio.ZZISubmissionServiceReference.SubmitResponseType submit(RenveLio.ZZISubmissionServiceReference.SubmitRequestType submitRequest) {
            return base.Channel.submit(new RenveLio.ZZISubmissionServiceReference.submitRequest(submitRequest)).submitResponse1;
        }
    }
}
