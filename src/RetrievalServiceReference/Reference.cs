namespace RenveLio.RetrievalServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval", ConfigurationName="RetrievalServiceReference.RetrievalPortType")]
    public interface RetrievalPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/retrieval/RetrievalPortType/getByKeyRequest", ReplyAction="http://cdeps.externaldomain.services.ws/retrieval/RetrievalPortType/getByKeyResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.RetrievalServiceReference.getByKeyResponse getByKey(RenveLio.RetrievalServiceReference.getByKeyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/retrieval/RetrievalPortType/getByKeyRequest", ReplyAction="http://cdeps.externaldomain.services.ws/retrieval/RetrievalPortType/getByKeyResponse")]
        System.Threading.Tasks.Task<RenveLio.RetrievalServiceReference.getByKeyResponse> getByKeyAsync(RenveLio.RetrievalServiceReference.getByKeyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/retrieval/RetrievalPortType/getByDateRequest", ReplyAction="http://cdeps.externaldomain.services.ws/retrieval/RetrievalPortType/getByDateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.RetrievalServiceReference.getByDateResponse getByDate(RenveLio.RetrievalServiceReference.getByDateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/retrieval/RetrievalPortType/getByDateRequest", ReplyAction="http://cdeps.externaldomain.services.ws/retrieval/RetrievalPortType/getByDateResponse")]
        System.Threading.Tasks.Task<RenveLio.RetrievalServiceReference.getByDateResponse> getByDateAsync(RenveLio.RetrievalServiceReference.getByDateRequest request);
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

namespace RenveLio.RetrievalServiceReference {
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public enum KeyTypeEnum {
        GRN,
        MRN,
        LRN,
        ARC,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public enum MessageDirection {
        InComing,
        OutGoing,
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
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getByKeyRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getByKeyRequest", Namespace="http://cdeps.externaldomain.services.ws/retrieval", Order=0)]
        public GetByKeyRequestType getByKeyRequest1;
        public getByKeyRequest() { }
        public getByKeyRequest(GetByKeyRequestType getByKeyRequest1) { this.getByKeyRequest1 = getByKeyRequest1; }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getByKeyResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getByKeyResponse", Namespace="http://cdeps.externaldomain.services.ws/retrieval", Order=0)]
        public GetByKeyResponseType getByKeyResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public partial class GetByDateRequestType {
        public CredentialsType credentials { get; set; }
        public string traderID { get; set; }
        public System.DateTime dateFrom { get; set; }
        public System.DateTime dateTo { get; set; }
        public bool isXmlString { get; set; }
        public MessageDirection messageDirection { get; set; }
        public SystemsEnum system { get; set; }
        public SystemsRolesEnum systemRole { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public partial class GetByDateResponseType {
        public ResponseStateType responseState { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("retrievalResults")]
        public RetrievalResultType[] retrievalResults { get; set; }
        [System.Xml.Serialization.XmlElementAttribute("messages")]
        public MessageExchangeType[] messages { get; set; }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getByDateRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getByDateRequest", Namespace="http://cdeps.externaldomain.services.ws/retrieval", Order=0)]
        public GetByDateRequestType getByDateRequest1;
        public getByDateRequest() { }
        public getByDateRequest(GetByDateRequestType getByDateRequest1) { this.getByDateRequest1 = getByDateRequest1; }
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getByDateResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getByDateResponse", Namespace="http://cdeps.externaldomain.services.ws/retrieval", Order=0)]
        public GetByDateResponseType getByDateResponse1;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RetrievalPortTypeClient : System.ServiceModel.ClientBase<RenveLio.RetrievalServiceReference.RetrievalPortType> {
        
        public RenveLio.RetrievalServiceReference.GetByKeyResponseType getByKey(RenveLio.RetrievalServiceReference.GetByKeyRequestType getByKeyRequest) {
            return base.Channel.getByKey(new RenveLio.RetrievalServiceReference.getByKeyRequest(getByKeyRequest)).getByKeyResponse1;
        }
        
        public RenveLio.RetrievalServiceReference.GetByDateResponseType getByDate(RenveLio.RetrievalServiceReference.GetByDateRequestType getByDateRequest) {
            return base.Channel.getByDate(new RenveLio.RetrievalServiceReference.getByDateRequest(getByDateRequest)).getByDateResponse1;
        }
    }
}
