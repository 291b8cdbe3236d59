// Stand-in for the shared base application framework's product workspaces.
using Serif.Interop.Persona.Workspaces;

namespace Serif.Affinity.Workspaces
{
    public class PhotoWorkspace : Workspace
    {
    }

    public class LiquifyWorkspace : Workspace
    {
    }

    public class DevelopWorkspace : Workspace
    {
    }

    public class ToneMapWorkspace : Workspace
    {
    }

    public class ExportWorkspace : Workspace
    {
    }

    public class PanoramaWorkspace : Workspace
    {
    }

    public class AstroStackWorkspace : Workspace
    {
    }
}
