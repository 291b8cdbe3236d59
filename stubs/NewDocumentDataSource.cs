// Stand-in for the shared base application framework's new-document data source.
using Serif.Interop.Persona.Settings;

namespace Serif.Interop.Persona.Data
{
    /// <summary>
    /// Supplies each product's defaults for new documents.
    /// </summary>
    public static class NewDocumentDataSource
    {
        /// <summary>
        /// Fills the photo product's new-document defaults. The stand-in's document settings hold
        /// no values, so there is nothing to fill.
        /// </summary>
        public static void GetPhotoDefaults(IDocumentSettings settings)
        {
        }
    }
}
