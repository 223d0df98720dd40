namespace Common.Cemento.Resources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CementoConstants {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CementoConstants() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Common.Cemento.Resources.CementoConstants", typeof(CementoConstants).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string DefaultReasonReject {
            get {
                return ResourceManager.GetString("DefaultReasonReject", resourceCulture);
            }
        }
        
        public static string ErrorAvailabilityDetail {
            get {
                return ResourceManager.GetString("ErrorAvailabilityDetail", resourceCulture);
            }
        }
        
        public static string ErrorAvailabilityRequest {
            get {
                return ResourceManager.GetString("ErrorAvailabilityRequest", resourceCulture);
            }
        }
        
        public static string ErrorCancelLineDetail {
            get {
                return ResourceManager.GetString("ErrorCancelLineDetail", resourceCulture);
            }
        }
        
        public static string ErrorCancelLineRequest {
            get {
                return ResourceManager.GetString("ErrorCancelLineRequest", resourceCulture);
            }
        }
        
        public static string ErrorCancelOrderDetail {
            get {
                return ResourceManager.GetString("ErrorCancelOrderDetail", resourceCulture);
            }
        }
        
        public static string ErrorCancelOrderlRequest {
            get {
                return ResourceManager.GetString("ErrorCancelOrderlRequest", resourceCulture);
            }
        }
        
        public static string ErrorOrderDetailDetail {
            get {
                return ResourceManager.GetString("ErrorOrderDetailDetail", resourceCulture);
            }
        }
        
        public static string ErrorOrderDetailRequest {
            get {
                return ResourceManager.GetString("ErrorOrderDetailRequest", resourceCulture);
            }
        }
        
        public static string ErrorUpdateDetail {
            get {
                return ResourceManager.GetString("ErrorUpdateDetail", resourceCulture);
            }
        }
        
        public static string ErrorUpdatelRequest {
            get {
                return ResourceManager.GetString("ErrorUpdatelRequest", resourceCulture);
            }
        }
        
        public static string GRANEL_NAME {
            get {
                return ResourceManager.GetString("GRANEL_NAME", resourceCulture);
            }
        }

        public static string IdTextCode {
            get {
                return ResourceManager.GetString("IdTextCode", resourceCulture);
            }
        }
        
        public static string InteractionCode {
            get {
                return ResourceManager.GetString("InteractionCode", resourceCulture);
            }
        }
        
        public static string LockOrderCode {
            get {
                return ResourceManager.GetString("LockOrderCode", resourceCulture);
            }
        }
        
        public static string MeasureUnitBags {
            get {
                return ResourceManager.GetString("MeasureUnitBags", resourceCulture);
            }
        }
        
        public static string MeasureUnitTon {
            get {
                return ResourceManager.GetString("MeasureUnitTon", resourceCulture);
            }
        }
        
        public static string MessageThanks {
            get {
                return ResourceManager.GetString("MessageThanks", resourceCulture);
            }
        }
        
        public static string MessageTravelTitle {
            get {
                return ResourceManager.GetString("MessageTravelTitle", resourceCulture);
            }
        }
        
        public static string PayCurrency {
            get {
                return ResourceManager.GetString("PayCurrency", resourceCulture);
            }
        }
        
        public static string PayDescription {
            get {
                return ResourceManager.GetString("PayDescription", resourceCulture);
            }
        }
        
        public static string PayDocumentType {
            get {
                return ResourceManager.GetString("PayDocumentType", resourceCulture);
            }
        }
        
        public static string PayInvoiceDescription {
            get {
                return ResourceManager.GetString("PayInvoiceDescription", resourceCulture);
            }
        }
        
        public static string PaymentCondition {
            get {
                return ResourceManager.GetString("PaymentCondition", resourceCulture);
            }
        }
        
        public static string PaymentDone {
            get {
                return ResourceManager.GetString("PaymentDone", resourceCulture);
            }
        }
        
        public static string PayNotFound {
            get {
                return ResourceManager.GetString("PayNotFound", resourceCulture);
            }
        }
        
        public static string PayPendingAdvice {
            get {
                return ResourceManager.GetString("PayPendingAdvice", resourceCulture);
            }
        }
        
        public static string PayReference {
            get {
                return ResourceManager.GetString("PayReference", resourceCulture);
            }
        }
        
        public static string PayServiceCode {
            get {
                return ResourceManager.GetString("PayServiceCode", resourceCulture);
            }
        }
        
        public static string PayServiceInvoiceCode {
            get {
                return ResourceManager.GetString("PayServiceInvoiceCode", resourceCulture);
            }
        }
        
        public static string PaySociety {
            get {
                return ResourceManager.GetString("PaySociety", resourceCulture);
            }
        }
        
        public static string PayTransactionStateApprov {
            get {
                return ResourceManager.GetString("PayTransactionStateApprov", resourceCulture);
            }
        }
        
        public static string PayTransactionStateDecl {
            get {
                return ResourceManager.GetString("PayTransactionStateDecl", resourceCulture);
            }
        }
        
        public static string PayTransactionStatePending {
            get {
                return ResourceManager.GetString("PayTransactionStatePending", resourceCulture);
            }
        }

        public static string PhoneNumberAndroid {
            get {
                return ResourceManager.GetString("PhoneNumberAndroid", resourceCulture);
            }
        }
        
        public static string PhoneNumberiOSLarge {
            get {
                return ResourceManager.GetString("PhoneNumberiOSLarge", resourceCulture);
            }
        }
        
        public static string PRIVATE_SCHEDULE_KEY {
            get {
                return ResourceManager.GetString("PRIVATE_SCHEDULE_KEY", resourceCulture);
            }
        }
        
        public static string ProductTypeBags {
            get {
                return ResourceManager.GetString("ProductTypeBags", resourceCulture);
            }
        }
        
        public static string ProductTypeMix {
            get {
                return ResourceManager.GetString("ProductTypeMix", resourceCulture);
            }
        }
        
        public static string ProductTypeUnits {
            get {
                return ResourceManager.GetString("ProductTypeUnits", resourceCulture);
            }
        }
        
        public static string RegisterLogName {
            get {
                return ResourceManager.GetString("RegisterLogName", resourceCulture);
            }
        }
        
        public static string SourceCementoRequest {
            get {
                return ResourceManager.GetString("SourceCementoRequest", resourceCulture);
            }
        }
        
        public static string UnlockOrderCode {
            get {
                return ResourceManager.GetString("UnlockOrderCode", resourceCulture);
            }
        }
        
        public static string XamarinAndroid {
            get {
                return ResourceManager.GetString("XamarinAndroid", resourceCulture);
            }
        }
        
        public static string XamariniOS {
            get {
                return ResourceManager.GetString("XamariniOS", resourceCulture);
            }
        }
    }
}
