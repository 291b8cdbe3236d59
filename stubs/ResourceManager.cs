// Stand-in for the shared base application framework's resource manager.
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Serif.Interop.Persona
{
    /// <summary>
    /// Looks up resources embedded in one assembly.
    /// </summary>
    public class ResourceManager
    {
        private readonly Assembly m_assembly;

        public ResourceManager(Assembly assembly)
        {
            m_assembly = assembly;
        }

        /// <summary>
        /// Reads the icon embedded under the given name and gives its frame of the given pixel size.
        /// </summary>
        public ImageSource GetIconSource(string name, int size)
        {
            using (Stream stream = m_assembly.GetManifestResourceStream(name))
            {
                IconBitmapDecoder decoder = new IconBitmapDecoder(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                return decoder.Frames.First(frame => frame.PixelWidth == size);
            }
        }
    }
}
