namespace RenveLio.TestRefDataServiceReference {
    using System.Xml.Serialization;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cdeps.externaldomain.services.ws/refData", ConfigurationName="TestRefDataServiceReference.RefDataPortType")]
    public interface RefDataPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/refData/RefDataPortType/getCodeListItemsR" +
            "equest", ReplyAction="http://cdeps.externaldomain.services.ws/refData/RefDataPortType/getCodeListItemsR" +
            "esponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.TestRefDataServiceReference.getCodeListItemsResponse getCodeListItems(RenveLio.TestRefDataServiceReference.getCodeListItemsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/refData/RefDataPortType/getCodeListItemsR" +
            "equest", ReplyAction="http://cdeps.externaldomain.services.ws/refData/RefDataPortType/getCodeListItemsR" +
            "esponse")]
        System.Threading.Tasks.Task<RenveLio.TestRefDataServiceReference.getCodeListItemsResponse> getCodeListItemsAsync(RenveLio.TestRefDataServiceReference.getCodeListItemsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/refData/RefDataPortType/getCustomsOffices" +
            "Request", ReplyAction="http://cdeps.externaldomain.services.ws/refData/RefDataPortType/getCustomsOffice" +
            "sResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        RenveLio.TestRefDataServiceReference.getCustomsOfficesResponse getCustomsOffices(RenveLio.TestRefDataServiceReference.getCustomsOfficesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/refData/RefDataPortType/getCustomsOffices" +
            "Request", ReplyAction="http://cdeps.externaldomain.services.ws/refData/RefDataPortType/getCustomsOffice" +
            "sResponse")]
        System.Threading.Tasks.Task<RenveLio.TestRefDataServiceReference.getCustomsOfficesResponse> getCustomsOfficesAsync(RenveLio.TestRefDataServiceReference.getCustomsOfficesRequest request);
    }
    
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
}

namespace RenveLio.TestRefDataServiceReference {
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCodeListItemsRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCodeListItemsResponse {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCustomsOfficesRequest {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getCustomsOfficesResponse {
    }
}
