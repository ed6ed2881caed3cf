using System.Drawing;
using System.Resources;

namespace Telvizo.DalteTro.LogViewer.Properties
{
    /// <summary>
    /// Images of Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource name, or every getter below throws
        /// MissingManifestResourceException.
        /// </summary>
        private static ResourceManager resourceMan = new ResourceManager("Telvizo.DalteTro.LogViewer.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// GetObject returns null for an unknown key, so renaming an image in the .resx yields a
        /// null Bitmap here, not an error.
        /// </summary>
        internal static Bitmap stop { get { return (Bitmap)resourceMan.GetObject("stop"); } }
        internal static Bitmap delete { get { return (Bitmap)resourceMan.GetObject("delete"); } }
        internal static Bitmap save_as { get { return (Bitmap)resourceMan.GetObject("save_as"); } }
        internal static Bitmap document_delete { get { return (Bitmap)resourceMan.GetObject("document_delete"); } }
    }
}
