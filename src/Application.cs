/*
 * Defines the program's entry point and the application class, which customises the shared
 * application base for photo editing. Main builds one instance and hands control to the inherited
 * single-instance runner. The service setup registers the editing workspaces and makes this
 * assembly's images findable. The default-settings hook fills document, interface and snapping
 * defaults only when no stored settings were loaded. The remaining overrides are fixed feature
 * flags, resource paths, version strings and help links that the base class reads.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;
using Serif.Affinity;
using Serif.Affinity.Workspaces;
using Serif.Interop.Persona;
using Serif.Interop.Persona.Application;
using Serif.Interop.Persona.Data;
using Serif.Interop.Persona.Services;
using Serif.Interop.Persona.Settings;
using Serif.Interop.Persona.Workspaces;

namespace Photo
{
    internal partial class Application : Serif.Affinity.Application
    {
        // Wrap resource manager to specify the correct assembly type
        private static ResourceManager localResourceManager = new ResourceManager(typeof(Application).Assembly);

        /// <summary>
        /// WPF needs its UI thread in a single-threaded apartment, so the entry point carries
        /// STAThread before any window or dispatcher is created.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Startup passes straight to the inherited RunSingleInstance, and the command-line
            // arguments are not forwarded from here.
            new Application().RunSingleInstance();
        }

        /// <summary>
        /// The new modifier hides the base static Current. The cast throws InvalidCastException if
        /// the running WPF application is some other class, and it yields null when there is no
        /// current application.
        /// </summary>
        public static new Application Current
        {
            get
            {
                // Return an instance of THIS class, rather than just the WPF Application.Current
                return (Application) System.Windows.Application.Current;
            }
        }

        public override string GetSplashImagePath()
        {
            // The path is relative, so the caller resolves it against the application's resources.
            return @"resources/images/splash.imageset/photo_macos_splash.png";
        }

        public override string GetLicenceFlowBackgroundImagePath()
        {
            return @"resources/images/LicenceFlowBackground.imageset/photo_licencebg.png";
        }

        #region Class setup
        /// <summary>
        /// The base call runs first so that shared services such as IImageService are registered
        /// before this method fetches them.
        /// </summary>
        protected override void InitialiseServices(ServiceManager services)
        {
            base.InitialiseServices(services);

            // Register the normal document workspace
            List<Workspace> workspaces = new List<Workspace>
            {
                new PhotoWorkspace(),
                new LiquifyWorkspace(), new DevelopWorkspace(), new ToneMapWorkspace(), new ExportWorkspace(),
            };
            // Panorama and astro-stack workspaces are set as properties instead of being placed in
            // the list passed to the constructor.
            WorkspaceProviderService workspaceService =
                new WorkspaceProviderService(workspaces)
                {
                    PanoramaWorkspace = new PanoramaWorkspace(),
                    AstroStackWorkspace = new AstroStackWorkspace()
                };
            // The develop and tone-map properties are filled from GetWorkspace on the service
            // rather than by constructing new instances, unlike the panorama and astro-stack ones
            // above.
            workspaceService.DevelopWorkspace = workspaceService.GetWorkspace<DevelopWorkspace>();
            workspaceService.ToneMapWorkspace = workspaceService.GetWorkspace<ToneMapWorkspace>();
            services.AddService<IWorkspaceProviderService>(workspaceService);

            // Add this assembly to the ImageService's lookup list so it can find its resources
            IImageService imageService = services.GetService<IImageService>();
            // The executing assembly is this application's own, so images embedded here become
            // reachable through the shared image service.
            imageService.RegisterAssembly(Assembly.GetExecutingAssembly());
        }

        protected override void SetDefaultSettings(ISettingsService settingsService)
        {
            // The base defaults go in first, and the photo-specific values below override them.
            base.SetDefaultSettings(settingsService);

            IDocumentSettings document = settingsService.GetSettings<IDocumentSettings>();
            // Each IsLoaded guard applies defaults only when no stored settings exist, so a user's
            // saved choices are never overwritten.
            if (!document.IsLoaded)
            {
                // This uses the UI Panel system, so should be set up in Core and then specialised here
                NewDocumentDataSource.GetPhotoDefaults(document);
            }

            var settings = settingsService.GetSettings<UserInterfaceSettings>();
            if (!settings.IsLoaded)
            {
                settings.FillFlyoutDefaultTypeModel = TypeModel.Raster;
                settings.AutoCommitFilters = true;
            }

            var snappingSettings = settingsService.GetSettings<SnappingSettings>();
            if (!snappingSettings.IsLoaded)
            {
                snappingSettings.ForcePixelSnapping = true;
                // Only the snapping settings get an explicit Apply call after their defaults are
                // set.
                snappingSettings.Apply();
            }
        }
        #endregion

        #region Feature support options
        /// <summary>
        /// These flags are fixed constants, except the two machine-learning flags, which forward
        /// the inherited CanSupport values.
        /// </summary>
        public override bool AllowAdvancedPhotoFeatures => true;
        public override bool AllowsAdvancedHistory => true;
        public override bool AllowsArtboards => false;
        public override bool AllowsMultipleSpreads => false;
        public override bool AllowsMultiPageSpreads => false;
        public override bool AllowsLinkedImages => true;
        public override bool SupportsResourceManager => true;
        public override bool AllowsBleed => false;
        public override bool AllowsVectoralExport => false;
        public override bool CanCreatePathText => true;
        public override bool CanSaveOverPSD => true;
        public override bool PreferEMFPaste => false;
        public override bool CanEditInPhoto => false;
        public override bool CanEditInDesigner => true;
        public override bool CanEditInPublisher => true;
        public override bool HasAdjustmentLayerPresets => true;
        public override bool AllowsGridPlanes => false;
        public override bool ImportsImagesAsRaster => true;
        public override bool LoadRAWAsLinear => true;
        public override bool ExposeHistorySnapshots => true;
        public override bool PixelAlignByDefault => true;
        public override bool PreferPixelSelections => true;
        public override bool PreferLayerCheckerboardBackground => true;
        public override bool PreferToAvoidEmptySelections => true;
        public override bool PreferNoLineStyles => true;
        public override bool PreferMultipleSpreads => false;
        public override bool SupportsPreflight => false;
        public override bool PreferChildAdjustments => false;
        public override bool ShouldGenerateHistograms => true;
        public override bool SupportsRetrospectivePageSetup => false;
        public override bool SupportsPhotoshopPlugins => true;
        public override bool SupportsMachineLearning => CanSupportMachineLearning;
        public override bool SupportsMachineLearningModelsConfig => CanSupportMachineLearningModelsConfig;
        public override bool SupportsAssociatedTool => true;
        public override bool SupportsMacros => true;
        public override bool SupportsVectorBrushes => false;
        public override bool SupportsAdjustmentPresets => true;
        public override bool SupportsUserLensProfiles => true;
        public override bool SupportsDeformGroups => false;
        public override bool SupportsLiveFilters => true;
        public override bool SupportsLiveMasks => true;
		public override bool SupportsPSDSmartObjects => true;
		public override bool PrefersHardwareAcceleration => true;
        #endregion

        #region Properties

        /// <summary>
        /// The extension is given without a leading dot.
        /// </summary>
        public override string ApplicationExtension => "afphoto";

        public override string ApplicationId => "com.belritor.affinityphoto";

        public override string BaseHelpDirectoryName => "PhotoHelp";

        /// <summary>
        /// The icon is looked up through localResourceManager, which is bound to this assembly, at
        /// size 32.
        /// </summary>
        public override ImageSource Icon => localResourceManager.GetIconSource("Photo.ico", 32);

        // Return the standard value only; version-specific numbers are available in the assembly
        public override string Version => Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();

        public override string FullVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// Location is the file path of the loaded assembly on disk.
        /// </summary>
        public override string FullPath => Assembly.GetExecutingAssembly().Location;

        #endregion

        #region URLs
        /// <summary>
        /// The purchase link is a fixed default and is not read from m_config here.
        /// </summary>
        protected override string DirectPurchaseUrlDefault => @"https://links.example/BuyPhoto";

        /// <summary>
        /// Each link reads its key from m_config and passes the built-in address as the default
        /// value.
        /// </summary>
        public override string TutorialsUrl => m_config.GetString("TutorialsUrl", @"https://links.example/Photo2Tuts");

        public override string LearningPortalUrl => m_config.GetString("LearningPortalUrl", @"https://links.example/LearnPhoto");

        public override string QuickStartUrl => m_config.GetString("QuickStartUrl", @"https://links.example/Photo2QS");

        public override string WhatsNewUrl => m_config.GetString("WhatsNewUrl", @"https://links.example/whats-new-v2-win-photo");

        public override string CreateSessionsUrl => m_config.GetString("CreateSessionsUrl", @"https://links.example/PhotoCS");

        #endregion

        /// <summary>
        /// The product identity is fixed, whatever the configuration says.
        /// </summary>
        public override ProductID GetProductID() => ProductID.Photo;
    }
}
