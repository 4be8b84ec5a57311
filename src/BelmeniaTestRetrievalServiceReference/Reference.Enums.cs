namespace RenveLio.BelmeniaTestRetrievalServiceReference {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public enum KeyTypeEnum {
        
        /// <remarks/>
        GRN,
        
        /// <remarks/>
        MRN,
        
        /// <remarks/>
        LRN,
        
        /// <remarks/>
        ARC,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/retrieval")]
    public enum MessageDirection {
        
        /// <remarks/>
        InComing,
        
        /// <remarks/>
        OutGoing,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cdeps.externaldomain.services.ws/common")]
    public enum ResponseStateCodesEnum {
        
        /// <remarks/>
        UnknownUuidReference,
        
        /// <remarks/>
        NotApplicableKeyTypeError,
        
        /// <remarks/>
        UnspecifiedError,
        
        /// <remarks/>
        OK,
        
        /// <remarks/>
        InvalidSignatureError,
        
        /// <remarks/>
        IncompleteResultsWarning,
        
        /// <remarks/>
        XMLSchemaError,
        
        /// <remarks/>
        TechnicalFailureError,
        
        /// <remarks/>
        UnsupportedMessageError,
        
        /// <remarks/>
        InvalidTraderIDError,
        
        /// <remarks/>
        InvalidPeriodError,
        
        /// <remarks/>
        FailedAuthenticationError,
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
