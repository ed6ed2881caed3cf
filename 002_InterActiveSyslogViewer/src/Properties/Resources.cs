/*
 * Loads the program's images by name from the resources embedded in the assembly, each property
 * fetching its bitmap through one shared ResourceManager on every access.
 */
using System.Drawing;
using System.Resources;

namespace InterActiveSyslogViewer.Properties
{
	/// <summary>
	/// Images of Properties/Resources.resx.
	/// </summary>
	internal class Resources
	{
		/// <summary>
		/// The base name has to match the embedded resource's full name, or every getter fails to
		/// find its image.
		/// </summary>
		private static ResourceManager resourceMan = new ResourceManager("InterActiveSyslogViewer.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap bullet_ball_grey { get { return (Bitmap)resourceMan.GetObject("bullet_ball_grey"); } }
		internal static Bitmap bullet_ball_green { get { return (Bitmap)resourceMan.GetObject("bullet_ball_green"); } }
		internal static Bitmap bullet_ball_yellow { get { return (Bitmap)resourceMan.GetObject("bullet_ball_yellow"); } }
		internal static Bitmap bullet_ball_red { get { return (Bitmap)resourceMan.GetObject("bullet_ball_red"); } }
		internal static Bitmap checkbox { get { return (Bitmap)resourceMan.GetObject("checkbox"); } }
		internal static Bitmap selection { get { return (Bitmap)resourceMan.GetObject("selection"); } }
	}
}
