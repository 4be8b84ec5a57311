namespace RenveLio.RefDataServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/common")]
    public partial class CredentialsType {
        public string username { get; set; }
        public string password { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/refData")]
    public partial class RefDataRequest {
        public CredentialsType credentials { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class RefDataPortTypeClient : System.ServiceModel.ClientBase<RenveLio.TestRefDataServiceReference.RefDataPortType> {
    }
}
