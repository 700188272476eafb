namespace MyControl.Properties {
    using System;

    /// <summary>
    /// Strongly typed access to the button background images (01 rest, 02 hover, 03 pressed).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("MyControl.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap BtnBGB01 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGB01", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGB02 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGB02", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGB03 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGB03", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGY01 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGY01", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGY02 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGY02", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGY03 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGY03", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGG01 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGG01", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGG02 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGG02", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGG03 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGG03", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGS01 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGS01", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGS02 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGS02", resourceCulture); } }

        internal static System.Drawing.Bitmap BtnBGS03 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BtnBGS03", resourceCulture); } }
    }
}
