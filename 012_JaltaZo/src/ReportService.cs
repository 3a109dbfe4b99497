using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public enum CredentialRetrievalEnum {
    
    /// <remarks/>
    Prompt,
    
    /// <remarks/>
    Store,
    
    /// <remarks/>
    Integrated,
    
    /// <remarks/>
    None,
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public enum ExecutionSettingEnum {
    
    /// <remarks/>
    Live,
    
    /// <remarks/>
    Snapshot,
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public enum BooleanOperatorEnum {
    
    /// <remarks/>
    And,
    
    /// <remarks/>
    Or,
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public enum ConditionEnum {
    
    /// <remarks/>
    Contains,
    
    /// <remarks/>
    Equals,
}
