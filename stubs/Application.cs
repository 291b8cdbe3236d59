// Stand-in for the shared base application framework's application class (the host program).
// It is not the real host: it starts the product profile, registers the services that the profile
// looks up, applies its first-run defaults and then refuses at the licence step.
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Serif.Interop.Persona.Application;
using Serif.Interop.Persona.Services;

namespace Serif.Affinity
{
    /// <summary>
    /// Base of every product's application class. A product supplies its identity, feature switches,
    /// links, workspaces and first-run defaults by overriding the members below.
    /// </summary>
    public abstract class Application : System.Windows.Application
    {
        /// <summary>
        /// The products that share this framework.
        /// </summary>
        public enum ProductID
        {
            Photo
        }

        /// <summary>
        /// The program's configuration file (appSettings), read by the products' link properties.
        /// </summary>
        protected readonly ApplicationConfig m_config = new ApplicationConfig();

        /// <summary>
        /// Starts the program unless another instance holding the same ApplicationId is running, in
        /// which case it returns at once.
        /// </summary>
        public void RunSingleInstance()
        {
            using (Mutex instance = new Mutex(true, ApplicationId, out bool createdNew))
            {
                if (!createdNew)
                {
                    return;
                }

                ServiceManager services = new ServiceManager();
                InitialiseServices(services);
                SetDefaultSettings(services.GetService<ISettingsService>());
                RunLicenceStep();
            }
        }

        /// <summary>
        /// No licence server is here, so the licence step always refuses: it shows one window saying
        /// that no licence is held, and the program ends when that window closes.
        /// </summary>
        private void RunLicenceStep()
        {
            string background = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GetLicenceFlowBackgroundImagePath());
            Window window = new Window
            {
                Title = "Licence",
                Icon = Icon,
                Width = 480,
                Height = 320,
                Background = new ImageBrush(new BitmapImage(new Uri(background))),
                Content = new TextBlock { Text = "No licence is held.", Margin = new Thickness(24) }
            };
            Run(window);
        }

        #region Class setup
        /// <summary>
        /// Registers the framework's services: the image service and the settings service.
        /// </summary>
        protected virtual void InitialiseServices(ServiceManager services)
        {
            services.AddService<IImageService>(new ImageService());
            services.AddService<ISettingsService>(new SettingsService());
        }

        /// <summary>
        /// The stand-in has no base defaults of its own; products specialise theirs by overriding.
        /// </summary>
        protected virtual void SetDefaultSettings(ISettingsService settingsService)
        {
        }
        #endregion

        #region Feature support options
        public virtual bool AllowAdvancedPhotoFeatures => false;
        public virtual bool AllowsAdvancedHistory => false;
        public virtual bool AllowsArtboards => false;
        public virtual bool AllowsMultipleSpreads => false;
        public virtual bool AllowsMultiPageSpreads => false;
        public virtual bool AllowsLinkedImages => false;
        public virtual bool SupportsResourceManager => false;
        public virtual bool AllowsBleed => false;
        public virtual bool AllowsVectoralExport => false;
        public virtual bool CanCreatePathText => false;
        public virtual bool CanSaveOverPSD => false;
        public virtual bool PreferEMFPaste => false;
        public virtual bool CanEditInPhoto => false;
        public virtual bool CanEditInDesigner => false;
        public virtual bool CanEditInPublisher => false;
        public virtual bool HasAdjustmentLayerPresets => false;
        public virtual bool AllowsGridPlanes => false;
        public virtual bool ImportsImagesAsRaster => false;
        public virtual bool LoadRAWAsLinear => false;
        public virtual bool ExposeHistorySnapshots => false;
        public virtual bool PixelAlignByDefault => false;
        public virtual bool PreferPixelSelections => false;
        public virtual bool PreferLayerCheckerboardBackground => false;
        public virtual bool PreferToAvoidEmptySelections => false;
        public virtual bool PreferNoLineStyles => false;
        public virtual bool PreferMultipleSpreads => false;
        public virtual bool SupportsPreflight => false;
        public virtual bool PreferChildAdjustments => false;
        public virtual bool ShouldGenerateHistograms => false;
        public virtual bool SupportsRetrospectivePageSetup => false;
        public virtual bool SupportsPhotoshopPlugins => false;
        public virtual bool SupportsMachineLearning => false;
        public virtual bool SupportsMachineLearningModelsConfig => false;
        public virtual bool SupportsAssociatedTool => false;
        public virtual bool SupportsMacros => false;
        public virtual bool SupportsVectorBrushes => false;
        public virtual bool SupportsAdjustmentPresets => false;
        public virtual bool SupportsUserLensProfiles => false;
        public virtual bool SupportsDeformGroups => false;
        public virtual bool SupportsLiveFilters => false;
        public virtual bool SupportsLiveMasks => false;
        public virtual bool SupportsPSDSmartObjects => false;
        public virtual bool PrefersHardwareAcceleration => false;

        /// <summary>
        /// The stand-in has no machine-learning runtime, so these checks answer no.
        /// </summary>
        protected bool CanSupportMachineLearning => false;
        protected bool CanSupportMachineLearningModelsConfig => false;

        /// <summary>
        /// The stand-in is a release build: neither beta flag is set.
        /// </summary>
        protected bool IsPublicBeta => false;
        protected bool IsCustomerBeta => false;
        #endregion

        #region Properties
        public virtual string ApplicationExtension => null;
        public virtual string ApplicationId => null;
        public virtual string BaseHelpDirectoryName => null;
        public virtual ImageSource Icon => null;
        public virtual string Version => null;
        public virtual string FullVersion => null;
        public virtual string FullPath => null;

        public virtual string GetSplashImagePath() => null;
        public virtual string GetLicenceFlowBackgroundImagePath() => null;

        public abstract ProductID GetProductID();
        #endregion

        #region URLs
        protected virtual string DirectPurchaseUrlDefault => null;
        protected virtual string PurchaseUrlDefault => null;
        protected virtual string BetaPurchaseUrlDefault => null;
        protected virtual string VersionUrlProductName => null;
        protected virtual string DownloadUrlDefault => null;

        public virtual string TutorialsUrl => null;
        public virtual string LearningPortalUrl => null;
        public virtual string QuickStartUrl => null;
        public virtual string WhatsNewUrl => null;
        public virtual string CreateSessionsUrl => null;
        #endregion
    }
}
