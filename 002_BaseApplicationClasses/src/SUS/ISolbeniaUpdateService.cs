namespace BaseApplicationClasses.SUS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SUS.ISolbeniaUpdateService")]
    public interface ISolbeniaUpdateService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbeniaUpdateService/Install", ReplyAction="http://tempuri.org/ISolbeniaUpdateService/InstallResponse")]
        bool Install(BaseApplicationClasses.SUS.UpdateInfo info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISolbeniaUpdateService/Ping", ReplyAction="http://tempuri.org/ISolbeniaUpdateService/PingResponse")]
        bool Ping();
    }
}
