// Stand-in for the shared base application framework's settings. None is stored, so IsLoaded is
// always false.
namespace Serif.Interop.Persona.Settings
{
    /// <summary>
    /// The kinds of fill that the fill flyout can default to.
    /// </summary>
    public enum TypeModel
    {
        Raster
    }

    /// <summary>
    /// Settings for new documents.
    /// </summary>
    public interface IDocumentSettings
    {
        bool IsLoaded { get; }
    }

    public class DocumentSettings : IDocumentSettings
    {
        public bool IsLoaded => false;
    }

    /// <summary>
    /// Settings for the user interface.
    /// </summary>
    public class UserInterfaceSettings
    {
        public bool IsLoaded => false;

        public TypeModel FillFlyoutDefaultTypeModel { get; set; }

        public bool AutoCommitFilters { get; set; }
    }

    /// <summary>
    /// Settings for snapping.
    /// </summary>
    public class SnappingSettings
    {
        public bool IsLoaded => false;

        public bool ForcePixelSnapping { get; set; }

        /// <summary>
        /// Applies the settings to open documents. The stand-in opens no documents.
        /// </summary>
        public void Apply()
        {
        }
    }
}
