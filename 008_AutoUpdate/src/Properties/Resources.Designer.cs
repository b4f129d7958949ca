namespace AutoUpdate.Properties;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
internal class Resources {

    private static global::System.Resources.ResourceManager resourceMan;

    private static global::System.Globalization.CultureInfo resourceCulture;

    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources() {
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AutoUpdate.Properties.Resources", typeof(Resources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
        get {
            return resourceCulture;
        }
        set {
            resourceCulture = value;
        }
    }

    internal static string AbisAva_NoFreeLicenseForBaukoordination {
        get {
            return ResourceManager.GetString("AbisAva_NoFreeLicenseForBaukoordination", resourceCulture);
        }
    }

    internal static string DevXEditor_HeadlineX {
        get {
            return ResourceManager.GetString("DevXEditor_HeadlineX", resourceCulture);
        }
    }

    internal static string FormSearchUpdate_AutoUpdateNotAvailable {
        get {
            return ResourceManager.GetString("FormSearchUpdate_AutoUpdateNotAvailable", resourceCulture);
        }
    }

    internal static string FormSearchUpdate_ErrorAutoUpdateExeProgram {
        get {
            return ResourceManager.GetString("FormSearchUpdate_ErrorAutoUpdateExeProgram", resourceCulture);
        }
    }

    internal static string MessageBoxHeaderAva {
        get {
            return ResourceManager.GetString("MessageBoxHeaderAva", resourceCulture);
        }
    }

    internal static string MessageBoxHeaderSiGe {
        get {
            return ResourceManager.GetString("MessageBoxHeaderSiGe", resourceCulture);
        }
    }
}
