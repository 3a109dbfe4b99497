/*
 * Client proxy for a report server's SOAP service, plus the enums and data classes its messages
 * carry. Each method packs its arguments into an object array in parameter order and hands it to
 * the inherited Invoke along with its own method name. Invoke reads that method's SOAP attributes,
 * serializes a document/literal wrapped request, posts it to the Url set on the instance, and
 * returns the response values as an array. The data types are serialized by public field in the
 * service's XML namespace.
 */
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

/// <remarks>
/// Client of the report server's SOAP web service (ReportService.asmx), with the operations the
/// report publisher and renderer call.
/// </remarks>
[WebServiceBindingAttribute(Name="ReportingServiceSoap", Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public class ReportingService : SoapHttpClientProtocol {
    
    /// <summary>
    /// Shared by every SOAP attribute: each SOAPAction header is this namespace plus a slash and
    /// the operation name, and requests and responses are wrapped in elements of this namespace, so
    /// it has to match the server's namespace.
    /// </summary>
    private const string ServiceNamespace = "http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices";
    
    /// <remarks/>
    public ReportingService() {
    }
    
    /// <remarks/>
    [SoapDocumentMethodAttribute(ServiceNamespace + "/ListChildren", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlArrayAttribute("CatalogItems")]
    public CatalogItem[] ListChildren(string Item, bool Recursive) {
        // Invoke looks up the method with this name on the class and uses its parameters and
        // attributes to serialize, so the string must match the C# method name and the array must
        // follow the parameter order.
        object[] results = this.Invoke("ListChildren", new object[] {Item, Recursive});
        // results[0] holds the return value, read from the CatalogItems wrapper element named by
        // the return attribute.
        return ((CatalogItem[])(results[0]));
    }
    
    /// <remarks/>
    [SoapDocumentMethodAttribute(ServiceNamespace + "/CreateFolder", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void CreateFolder(string Folder, string Parent) {
        // There is no return value; a SOAP fault from the server surfaces as a SoapException
        // thrown by Invoke.
        this.Invoke("CreateFolder", new object[] {Folder, Parent});
    }
    
    /// <remarks/>
    [SoapDocumentMethodAttribute(ServiceNamespace + "/CreateReport", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void CreateReport(string Report, string Parent, bool Overwrite, [XmlElementAttribute(DataType="base64Binary")] byte[] Definition) {
        // Definition is sent Base64-encoded inside the XML, as the parameter's base64Binary
        // attribute specifies.
        this.Invoke("CreateReport", new object[] {Report, Parent, Overwrite, Definition});
    }
    
    /// <remarks/>
    [SoapDocumentMethodAttribute(ServiceNamespace + "/CreateDataSource", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void CreateDataSource(string DataSource, string Parent, bool Overwrite, DataSourceDefinition Definition) {
        // The DataSourceDefinition is serialized as a nested element with its three fields as
        // children.
        this.Invoke("CreateDataSource", new object[] {DataSource, Parent, Overwrite, Definition});
    }
    
    /// <remarks/>
    [SoapDocumentMethodAttribute(ServiceNamespace + "/DeleteItem", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void DeleteItem(string Item) {
        this.Invoke("DeleteItem", new object[] {Item});
    }
    
    /// <remarks/>
    [SoapDocumentMethodAttribute(ServiceNamespace + "/GetPolicies", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlArrayAttribute("Policies")]
    public Policy[] GetPolicies(string Item) {
        object[] results = this.Invoke("GetPolicies", new object[] {Item});
        // results[0] holds the Policies wrapper element deserialized into the array.
        return ((Policy[])(results[0]));
    }
    
    /// <remarks/>
    [SoapDocumentMethodAttribute(ServiceNamespace + "/SetPolicies", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void SetPolicies(string Item, Policy[] Policies) {
        // The array is sent as a Policies element whose Policy entries each nest their Role names.
        this.Invoke("SetPolicies", new object[] {Item, Policies});
    }
    
    /// <remarks/>
    [SoapDocumentMethodAttribute(ServiceNamespace + "/Render", RequestNamespace=ServiceNamespace, ResponseNamespace=ServiceNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: XmlElementAttribute("Result", DataType="base64Binary")]
    public byte[] Render(string Report, string Format, ParameterValue[] Parameters, out string MimeType) {
        // Only Report, Format and Parameters are sent; the out parameter MimeType is not part of
        // the request.
        object[] results = this.Invoke("Render", new object[] {Report, Format, Parameters});
        // Invoke returns the return value first and then the out parameters in declaration order,
        // so results[1] is MimeType.
        MimeType = ((string)(results[1]));
        // The Result element is Base64 in the XML and arrives already decoded into bytes.
        return ((byte[])(results[0]));
    }
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public class CatalogItem {
    
    /// <remarks/>
    public string Name;
    
    /// <remarks/>
    public string Path;
    
    /// <remarks/>
    public ItemTypeEnum Type;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public enum ItemTypeEnum {
    
    /// <remarks/>
    Unknown,
    
    /// <remarks/>
    Folder,
    
    /// <remarks/>
    Report,
    
    /// <remarks/>
    DataSource,
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public class DataSourceDefinition {
    
    /// <remarks/>
    public string Extension;
    
    /// <remarks/>
    public string ConnectString;
    
    /// <remarks/>
    public CredentialRetrievalEnum CredentialRetrieval;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public class Policy {
    
    /// <remarks/>
    public string GroupUserName;
    
    /// <remarks/>
    public Role[] Roles;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public class Role {
    
    /// <remarks/>
    public string Name;
}

/// <remarks/>
[XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/2003/12/reporting/reportingservices")]
public class ParameterValue {
    
    /// <remarks/>
    public string Name;
    
    /// <remarks/>
    public string Value;
}
