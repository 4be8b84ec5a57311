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
