using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace RENVAFEN.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    var temp = new ResourceManager("RENVAFEN.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string MSG_ADVANCED_TO_SIMPLE
        {
            get
            {
                return ResourceManager.GetString("MSG_ADVANCED_TO_SIMPLE", resourceCulture);
            }
        }

        internal static string MSG_CANCEL_ANALYSIS
        {
            get
            {
                return ResourceManager.GetString("MSG_CANCEL_ANALYSIS", resourceCulture);
            }
        }

        internal static string MSG_CANCEL_EXTRACTION
        {
            get
            {
                return ResourceManager.GetString("MSG_CANCEL_EXTRACTION", resourceCulture);
            }
        }

        internal static string MSG_CANCEL_PENDING
        {
            get
            {
                return ResourceManager.GetString("MSG_CANCEL_PENDING", resourceCulture);
            }
        }

        internal static string MSG_CONNECTION_PARAMETER_CHANGING
        {
            get
            {
                return ResourceManager.GetString("MSG_CONNECTION_PARAMETER_CHANGING", resourceCulture);
            }
        }

        internal static string MSG_ERP_SYSTEM_CHANGING
        {
            get
            {
                return ResourceManager.GetString("MSG_ERP_SYSTEM_CHANGING", resourceCulture);
            }
        }

        internal static string MSG_EXTRACTION_PARAMETERS_LOADED
        {
            get
            {
                return ResourceManager.GetString("MSG_EXTRACTION_PARAMETERS_LOADED", resourceCulture);
            }
        }

        internal static string MSG_ILLEGAL_VALUE
        {
            get
            {
                return ResourceManager.GetString("MSG_ILLEGAL_VALUE", resourceCulture);
            }
        }

        internal static string MSG_LOAD_INCORRECT_FILE_FORMAT
        {
            get
            {
                return ResourceManager.GetString("MSG_LOAD_INCORRECT_FILE_FORMAT", resourceCulture);
            }
        }

        internal static string MSG_LOAD_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("MSG_LOAD_SETTINGS", resourceCulture);
            }
        }

        internal static string MSG_NEXT_PREPARE_BATCH_ACTION
        {
            get
            {
                return ResourceManager.GetString("MSG_NEXT_PREPARE_BATCH_ACTION", resourceCulture);
            }
        }

        internal static string MSG_NEXT_PRESETUP_ACTION
        {
            get
            {
                return ResourceManager.GetString("MSG_NEXT_PRESETUP_ACTION", resourceCulture);
            }
        }

        internal static string MSG_SIMPLE_TO_ADVANCED
        {
            get
            {
                return ResourceManager.GetString("MSG_SIMPLE_TO_ADVANCED", resourceCulture);
            }
        }
    }
}
