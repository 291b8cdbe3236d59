using Serif.Affinity;
using Serif.Affinity.API.Helpers;
using Serif.Affinity.Workspaces;
using Serif.Interop.Persona;
using Serif.Interop.Persona.API;
using Serif.Interop.Persona.API.Logging;
using Serif.Interop.Persona.Data;
using Serif.Interop.Persona.Services;
using Serif.Interop.Persona.Settings;
using Serif.Interop.Persona.Workspaces;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Media;

namespace Photo
{
    /// <summary>
    /// Encapsulates the top-level application class for the Photo application (starts the application etc).
    /// </summary>
    internal class Application : Serif.Affinity.Application
    {
        /// <summary>
        /// Resources such as the icon are read from the Photo assembly, not from the base Affinity
        /// assembly.
        /// </summary>
        private static ResourceManager localResourceManager = new ResourceManager(typeof(Photo.Application).Assembly);

        /// <summary>
        /// WPF requires the UI thread to be single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // RunSingleInstance starts the app through the base class's single-instance path
            // instead of calling Run directly.
            new Photo.Application().RunSingleInstance();
        }

        /// <summary>
        /// Gets the current application
        /// </summary>
        public new static Photo.Application Current
        {
            get
            {
                // The cast only holds while the running WPF application is this Photo.Application;
                // any other type throws InvalidCastException.
                return (Photo.Application)System.Windows.Application.Current;
            }
        }

        public override string GetSplashImagePath()
        {
            // Relative path to the splash image shown at startup.
            return "resources/images/splash.imageset/photo_macos_splash.png";
        }

        #region Platform implementation

        /// <summary>
        /// Initialises all the services
        /// </summary>
        protected override void InitialiseServices(ServiceManager services)
        {
            // Base services must be registered first, because the image service is fetched from
            // the service manager further down.
            base.InitialiseServices(services);

            // The list order is the order the workspaces are handed to the provider service.
            WorkspaceProviderService workspaceService = new WorkspaceProviderService(
                new List<Workspace>() 
                { 
                    new PhotoWorkspace(), 
                    new LiquifyWorkspace(), 
                    new DevelopWorkspace(),
                    new ToneMapWorkspace(),
                    new ExportWorkspace()
                });
            // Panorama and astro stacking are assigned to dedicated properties and are not part of
            // the list passed to the constructor.
            workspaceService.PanoramaWorkspace = new PanoramaWorkspace();
            workspaceService.AstroStackWorkspace = new AstroStackWorkspace();
            // Reuses the ToneMapWorkspace instance already in the list instead of creating a
            // second one, so the property and the workspace list refer to the same object.
            workspaceService.ToneMapWorkspace = workspaceService.GetWorkspace<ToneMapWorkspace>();
            services.AddService<IWorkspaceProviderService>(workspaceService);

            // Registers this assembly with the image service so images embedded in the Photo
            // assembly can be looked up; this needs the base services, so it must come after
            // base.InitialiseServices.
            services.GetService<IImageService>().RegisterAssembly(System.Reflection.Assembly.GetExecutingAssembly());
        }

        protected override void SetDefaultSettings(ISettingsService settingsService)
        {
            // Base defaults are applied first so the Photo-specific values below override them.
            base.SetDefaultSettings(settingsService);

            var documentSettings = settingsService.GetSettings<IDocumentSettings>();
            // Defaults are only written when no saved settings were loaded, so user choices
            // persisted from an earlier session are never overwritten.
            if (!documentSettings.IsLoaded)
            {
                Serif.Interop.Persona.Data.NewDocumentDataSource.GetPhotoDefaults(documentSettings);
            }

            var uiSettings = settingsService.GetSettings<UserInterfaceSettings>();
            if (!uiSettings.IsLoaded)
            {
                // Fill flyout defaults to raster, matching ImportsImagesAsRaster and the
                // pixel-oriented preferences below.
                uiSettings.FillFlyoutDefaultTypeModel = TypeModel.Raster;
                uiSettings.AutoCommitFilters = true;
            }

            var snappingSettings = settingsService.GetSettings<Serif.Interop.Persona.Settings.SnappingSettings>();
            if (!snappingSettings.IsLoaded)
            {
                // pixel snapping is the expected default for photo retouching
                snappingSettings.ForcePixelSnapping = true;

                // apply it immediately so new documents created while the settings are loading are known
                snappingSettings.Apply();
            }
        }

        /// <summary>
        /// Feature flags below are read by the shared base class to switch behaviour on or off for
        /// the Photo product.
        /// </summary>
        public override bool AllowAdvancedPhotoFeatures
        {
            get { return true; }
        }

        public override bool AllowsAdvancedHistory
        {
            get { return true; }
        }

        public override bool AllowsArtboards
        {
            get { return false; }
        }

        public override bool AllowsMultipleSpreads
        {
            get { return false; }
        }

        public override bool AllowsMultiPageSpreads
        {
            get { return false; }
        }

        public override bool AllowsLinkedImages
        {
            get { return true; }
        }

        public override bool SupportsResourceManager
        {
            get { return true; }
        }

        public override bool AllowsBleed
        {
            get { return false; }
        }

        public override bool AllowsVectoralExport
        {
            get { return false; }
        }

        public override bool CanCreatePathText
        {
            get { return true; }
        }

        public override bool CanSaveOverPSD
        {
            get { return true; }
        }
        public override bool PreferEMFPaste
        {
            get { return false; }
        }

        public override bool CanEditInPhoto
        {
            // This app is Photo itself, so editing in Photo is not offered.
            get { return false; }
        }
        public override bool CanEditInDesigner
        {
            get { return true; }
        }

        public override bool CanEditInPublisher
        {
            get 
            {   
                return true;
            }
        }

        public override bool HasAdjustmentLayerPresets
        {
            get { return true; }
        }

        public override string ApplicationExtension
        {
            // File extension used for this application's native documents, without the leading
            // dot.
            get { return "afphoto"; }
        }

        public override bool AllowsGridPlanes
        {
            get { return false; }
        }

        public override string ApplicationId
        {
            // Reverse-domain identifier for this application; changing it changes the identity the
            // base class works with.
            get { return "com.seriflabs.affinityphoto"; }
        }

        public override bool ImportsImagesAsRaster
        {
            get { return true; }
        }

        public override bool LoadRAWAsLinear
        {
            get { return true; }
        }

        public override bool ExposeHistorySnapshots
        {
            get { return true; }
        }

        public override string BaseHelpDirectoryName
        {
            get { return "PhotoHelp"; }
        }
        public override bool PixelAlignByDefault
        {
            get { return true; }
        }

        public override bool PreferPixelSelections
        {
            get { return true; }
        }

        public override bool PreferToAvoidEmptySelections
        {
            get { return true; }
        }

        public override bool PreferNoLineStyles
        {
            get { return true; }
        }

        public override bool PreferMultipleSpreads
        {
            get { return false; }
        }

        public override ImageSource Icon
        {
            get
            {
                return localResourceManager.GetIconSource("Photo.ico");
            }
        }

        public override string Version
        {
            get
            {
                // Only the major component is returned, e.g. assembly version 1.10.4.1198 gives
                // "1".
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
            }
        }

        public override string FullVersion
        {
            get
            {
                // Full four-part assembly version, e.g. "1.10.4.1198".
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public override string FullPath
        {
            get
            {
                // Location of the executing assembly on disk, i.e. the Photo executable.
                return System.Reflection.Assembly.GetExecutingAssembly().Location;
            }
        }

        protected override string PurchaseUrlDefault
        {
            get { return "http://go.vendor.example/affinity-win-photo-trial"; }
        }
        protected override string BetaPurchaseUrlDefault
        {
            get { return "https://shop.vendor.example/buy-photo"; }
        }
        protected override string VersionUrlProductName
        {
            get { return "photo"; }
        }
        protected override string DownloadUrlDefault
        {
            get
            {
                // Public beta is checked before customer beta, so if both flags are set the public
                // beta link is used.
                if (this.IsPublicBeta)
                {
                    return "http://go.vendor.example/affinity-win-photo-public-beta-update";
                }
                else if (this.IsCustomerBeta)
                {
                    return "http://go.vendor.example/affinity-win-photo-beta-update";
                }
                else
                {
                    return "http://go.vendor.example/affinity-photo-update-1";
                }
            }
        }

        public override bool SupportsPreflight
        {
            get { return false; }
        }

        public override bool PreferChildAdjustments
        {
            get { return false; }
        }

        public override bool ShouldGenerateHistograms
        {
            get { return true; }
        }

        public override bool SupportsRetrospectivePageSetup
        {
            get { return false; }
        }

        public override string TutorialsUrl
        {
            // A configured TutorialsUrl value takes precedence; the literal link is used only when
            // the key is absent.
            get { return m_config.GetString("TutorialsUrl", "https://links.vendor.example/PhotoTuts"); }
        }

        public override bool SupportsPhotoshopPlugins
        {
            get { return true; }
        }

        public override bool SupportsUserLensProfiles
        {
            get { return true; }
        }

        public override bool SupportsLiveFilters
        {
            get { return true; }
        }

        public override Application.ProductID GetProductID()
        {
            // Identifies this build as the Photo product to the shared code.
            return ProductID.Photo;
        }

        public override bool SupportsPSDSmartObjects
        {
            get { return true; }
        }

        #endregion
    }
}
