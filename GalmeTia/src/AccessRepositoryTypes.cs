namespace GalmeTia {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    // The SOAP-encoded data types and the completion delegates of the access repository web
    // service (three more are in MyExceptions.cs), beside its client (AccessRepositoryService.cs)
    // and the completion event args (Reference.cs). The types are in the service's namespace; each array travels as a SOAP array.
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    public delegate void AddCommentToProfileCompletedEventHandler(object sender, AddCommentToProfileCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    public delegate void GetBundleByIdCompletedEventHandler(object sender, GetBundleByIdCompletedEventArgs e);
    
    /// <summary>
    /// One search key of a bundle, sent with its upload: "exe_name" or "domain" taken from the
    /// profile's site signatures.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class NameValue {
        
        private string nameField;
        
        private string valueField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class BundleComment {
        
        private string commentAuthorField;
        
        private string commentBodyField;
        
        private System.DateTime commentDateField;
        
        /// <remarks/>
        public string commentAuthor {
            get {
                return this.commentAuthorField;
            }
            set {
                this.commentAuthorField = value;
            }
        }
        
        /// <remarks/>
        public string commentBody {
            get {
                return this.commentBodyField;
            }
            set {
                this.commentBodyField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime commentDate {
            get {
                return this.commentDateField;
            }
            set {
                this.commentDateField = value;
            }
        }
    }
    
    /// <summary>
    /// The service's answer to a call; errorCode 0 means success, any other value failure, told
    /// by errorMessage.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class RepositoryError {
        
        private int errorCodeField;
        
        private string errorMessageField;
        
        /// <remarks/>
        public int errorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        /// <remarks/>
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    /// <summary>
    /// Search by window profile: the executable name of the application, e.g. "notepad.exe".
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class WndAppDescriptor {
        
        private string exeNameField;
        
        /// <remarks/>
        public string exeName {
            get {
                return this.exeNameField;
            }
            set {
                this.exeNameField = value;
            }
        }
    }
    
    /// <summary>
    /// Search by web profile: the host name of the site, e.g. "mail.example.com".
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class WebDescriptor {
        
        private string domainField;
        
        /// <remarks/>
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
    }
    
    /// <summary>
    /// One search hit: the bundle's id, its name and its version levels, e.g. [1,2] for 1.2.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class BundleDescriptor {
        
        private string uIDField;
        
        private string nameField;
        
        private int[] versionField;
        
        /// <remarks/>
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int[] version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    /// <summary>
    /// A stored bundle: an all_data document holding one sso_site with its application and
    /// authenticators, and the comments given to it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class AccessRepositoryBundle {
        
        private string nameField;
        
        private int[] versionField;
        
        private string xmlField;
        
        private BundleComment[] commentListField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int[] version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string xml {
            get {
                return this.xmlField;
            }
            set {
                this.xmlField = value;
            }
        }
        
        /// <remarks/>
        public BundleComment[] commentList {
            get {
                return this.commentListField;
            }
            set {
                this.commentListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class BundleContainer {
        
        private AccessRepositoryBundle bundleField;
        
        private RepositoryError errorField;
        
        /// <remarks/>
        public AccessRepositoryBundle bundle {
            get {
                return this.bundleField;
            }
            set {
                this.bundleField = value;
            }
        }
        
        /// <remarks/>
        public RepositoryError error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class QueryReturnContainer {
        
        private BundleDescriptor[] bundlesField;
        
        private RepositoryError errorField;
        
        /// <remarks/>
        public BundleDescriptor[] bundles {
            get {
                return this.bundlesField;
            }
            set {
                this.bundlesField = value;
            }
        }
        
        /// <remarks/>
        public RepositoryError error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <summary>
    /// The id the service gave the uploaded bundle, or the error that refused it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.312")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://localhost:8080/axis/services/AccessRepository")]
    public partial class UploadBundleReturnContainer {
        
        private string uIDField;
        
        private RepositoryError errorField;
        
        /// <remarks/>
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }
        
        /// <remarks/>
        public RepositoryError error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
}
