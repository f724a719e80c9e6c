namespace ExcelDesigner.Properties
{
    /// <summary>
    /// ローカライズされた文字列などを検索するためのリソースクラス
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// このクラスで使用されるキャッシュされた ResourceManager
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager manager =
                        new global::System.Resources.ResourceManager("ExcelDesigner.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// リソース検索時に使用するカルチャ
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string INF_Parameter
        {
            get { return ResourceManager.GetString("INF_Parameter", resourceCulture); }
        }

        internal static string INF_Week
        {
            get { return ResourceManager.GetString("INF_Week", resourceCulture); }
        }

        internal static string MSG_0001
        {
            get { return ResourceManager.GetString("MSG_0001", resourceCulture); }
        }

        internal static string MSG_0002
        {
            get { return ResourceManager.GetString("MSG_0002", resourceCulture); }
        }

        internal static string MSG_0003
        {
            get { return ResourceManager.GetString("MSG_0003", resourceCulture); }
        }

        internal static string MSG_0004
        {
            get { return ResourceManager.GetString("MSG_0004", resourceCulture); }
        }

        internal static string MSG_0005
        {
            get { return ResourceManager.GetString("MSG_0005", resourceCulture); }
        }

        internal static string MSG_0006
        {
            get { return ResourceManager.GetString("MSG_0006", resourceCulture); }
        }

        internal static string MSG_0007
        {
            get { return ResourceManager.GetString("MSG_0007", resourceCulture); }
        }

        internal static string MSG_0008
        {
            get { return ResourceManager.GetString("MSG_0008", resourceCulture); }
        }

        internal static string MSG_Confirm
        {
            get { return ResourceManager.GetString("MSG_Confirm", resourceCulture); }
        }

        internal static string MSG_Information
        {
            get { return ResourceManager.GetString("MSG_Information", resourceCulture); }
        }

        internal static string MSG_Warning
        {
            get { return ResourceManager.GetString("MSG_Warning", resourceCulture); }
        }
    }
}
