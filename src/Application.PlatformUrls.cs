/*
 * Supplies the Photo product's default purchase, version and download link values by overriding
 * members that the base application class declares as returning null. The download link is chosen
 * by build kind: public beta is checked first, then customer beta, and any other build gets the
 * regular update link.
 */
using Serif.Affinity;
using Serif.Affinity.Workspaces;
using Serif.Interop.Persona;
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
    internal partial class Application : Serif.Affinity.Application
    {
        #region Platform implementation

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
                // Public beta is tested before customer beta, so a build with both flags set gets
                // the public-beta link. The base class's flags both read false, so the release
                // link is returned.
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

        #endregion
    }
}
