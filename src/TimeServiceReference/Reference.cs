namespace RenveLio.TimeServiceReference {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://cdeps.externaldomain.services.ws/time", ConfigurationName="TimeServiceReference.TimeServiceImpl")]
    public interface TimeServiceImpl {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://cdeps.externaldomain.services.ws/time/TimeServiceImpl/getTimeStampRequest", ReplyAction="http://cdeps.externaldomain.services.ws/time/TimeServiceImpl/getTimeStampResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        string getTimeStamp();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TimeServiceImplClient : System.ServiceModel.ClientBase<RenveLio.TimeServiceReference.TimeServiceImpl> {
        
        public string getTimeStamp() {
            return base.Channel.getTimeStamp();
        }
    }
}
