// Stand-in for the shared base application framework's workspaces and workspace provider service.
using System.Collections.Generic;
using System.Linq;

namespace Serif.Interop.Persona.Workspaces
{
    /// <summary>
    /// Base of every workspace.
    /// </summary>
    public abstract class Workspace
    {
    }

    /// <summary>
    /// Gives the workspaces that a product registers.
    /// </summary>
    public interface IWorkspaceProviderService
    {
    }

    /// <summary>
    /// Holds the product's workspace list and the workspaces set as properties beside it.
    /// </summary>
    public class WorkspaceProviderService : IWorkspaceProviderService
    {
        private readonly List<Workspace> m_workspaces;

        public WorkspaceProviderService(List<Workspace> workspaces)
        {
            m_workspaces = workspaces;
        }

        public Workspace PanoramaWorkspace { get; set; }

        public Workspace AstroStackWorkspace { get; set; }

        public Workspace DevelopWorkspace { get; set; }

        public Workspace ToneMapWorkspace { get; set; }

        /// <summary>
        /// Gives the instance of T from the list that the service was given.
        /// </summary>
        public T GetWorkspace<T>() where T : Workspace
        {
            return m_workspaces.OfType<T>().First();
        }
    }
}
