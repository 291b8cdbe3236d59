// Stand-in for the shared base application framework's services: the service manager, the image
// service and the settings service.
using System;
using System.Collections.Generic;
using System.Reflection;
using Serif.Interop.Persona.Settings;

namespace Serif.Interop.Persona.Services
{
    /// <summary>
    /// Holds one service for each service type.
    /// </summary>
    public class ServiceManager
    {
        private readonly Dictionary<Type, object> m_services = new Dictionary<Type, object>();

        public void AddService<T>(T service)
        {
            m_services[typeof(T)] = service;
        }

        public T GetService<T>()
        {
            return (T)m_services[typeof(T)];
        }
    }

    /// <summary>
    /// Finds images in the assemblies registered with it.
    /// </summary>
    public interface IImageService
    {
        void RegisterAssembly(Assembly assembly);
    }

    /// <summary>
    /// Keeps the assemblies that it is given.
    /// </summary>
    public class ImageService : IImageService
    {
        private readonly List<Assembly> m_assemblies = new List<Assembly>();

        public void RegisterAssembly(Assembly assembly)
        {
            m_assemblies.Add(assembly);
        }
    }

    /// <summary>
    /// Gives the one instance of each kind of settings.
    /// </summary>
    public interface ISettingsService
    {
        T GetSettings<T>();
    }

    /// <summary>
    /// Stores no settings, so every start is a first run.
    /// </summary>
    public class SettingsService : ISettingsService
    {
        private readonly Dictionary<Type, object> m_settings = new Dictionary<Type, object>
        {
            { typeof(IDocumentSettings), new DocumentSettings() },
            { typeof(UserInterfaceSettings), new UserInterfaceSettings() },
            { typeof(SnappingSettings), new SnappingSettings() }
        };

        public T GetSettings<T>()
        {
            return (T)m_settings[typeof(T)];
        }
    }
}
