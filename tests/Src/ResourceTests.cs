/*
 * Loads the resources that the form assembly reads, in two ways. Every Bitmap or string property
 * of the strongly typed Resources class must return a value. Every form listed in FormResources
 * must have a .resources with each listed name holding the right kind of object. Failures are
 * gathered into one list, so a single run names every missing entry rather than stopping at the
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xunit;

namespace Tests.Src
{
    // The images and texts src/ reads from its own resources: a form whose .resources is
    // missing, or lacks a name it reads, throws or shows nothing as it opens.
    public class ResourceTests
    {
        /// <summary>
        /// The assembly that holds the forms' embedded .resources, found through its Resources
        /// class.
        /// </summary>
        static readonly Assembly Vx = typeof(TORLATIX.App.WinCan.VX.Properties.Resources).Assembly;

        // Resource names each form reads through ComponentResourceManager (or ResourceManager), by
        // the resources' base name; "$this.Icon" is an icon, every other name an image.
        static readonly Dictionary<string, string[]> FormResources = new Dictionary<string, string[]>
        {
            { "TORLATIX.App.WinCan.VX.DeleteMediaDialog", new[] { "buttonCancel1.Image", "buttonOK1.Image" } },
            { "TORLATIX.App.WinCan.VX.DistanceDialog", new[] { "buttonCancel1.Image", "buttonOK1.Image" } },
            { "TORLATIX.App.WinCan.VX.NotificationList", new[] { "cmdOK.Image", "cmdCopyClipboard.Image" } },
            { "TORLATIX.App.WinCan.VX.ManholeEntryDialog", new[] { "cmdCancel.Image", "cmdOk.Image" } },
            { "TORLATIX.App.WinCan.VX.SettingsDialogCounter", new[] { "$this.Icon" } },
            { "TORLATIX.App.WinCan.VX.selectPipeForm", new[] { "buttonOK1.Image", "buttonCancel1.Image", "$this.Icon" } },
            { "TORLATIX.App.WinCan.VX.VideoWindowDialog", new[] { "$this.Icon" } },
            { "TORLATIX.App.WinCan.VX.NewCatalogEditor", new[] { "$this.Icon" } },
            { "TORLATIX.App.WinCan.VX.NewInspectionDialog", new[] { "cmdCancel.Image", "cmdOk.Image" } },
            { "TORLATIX.App.WinCan.VX.VideoContainer", new[] { "picPhotoVideo.Image" } },
            { "TORLATIX.App.WinCan.VX.ObservationEntryDialog", new[] { "buttonSaveLayout.Image", "cmdDisplayObsTextOnOSD.Image", "buttonCancel1.Image", "buttonOK1.Image" } },
            { "TORLATIX.App.WinCan.VX.ObsBaseForm", new[] { "cmdDisplayObsTextOnOSD.Image", "buttonCancel1.Image", "buttonOK1.Image", "$this.Icon" } },
            { "TORLATIX.App.WinCan.VX.ManholeWizardDialog", new[] { "cmdCancel.Image", "cmdOk.Image", "$this.Icon" } },
            { "TORLATIX.App.WinCan.VX.SettingsDialog", new[] { "$this.Icon" } },
            { "TORLATIX.App.WinCan.VX.OBS_CONTROLS.ClockRange", new[] { "clock_dial", "clock_axis", "clock_mark_12_12", "clock_mark_12_12_grey" } },
            { "TORLATIX.App.WinCan.VX.PIPEGRAPH.VisualPipe", new[] { "cmdBack.Image" } },
            { "TORLATIX.App.ValvaRia.VX.JointCounterDialog", new[] { "btnIncrement.Image", "btnDecrement.Image", "btnCancel.Image", "btnOK.Image", "$this.Icon" } },
            { "TORLATIX.App.ValvaRia.VX.ShowHiddenWindowsDialog", new[] { "buttonCancel1.Image", "buttonOK1.Image" } },
            { "TORLATIX.App.WinCan.VX.DIALOGS.TimeDialog", new[] { "buttonCancel.Image", "buttonOK.Image" } },
            { "TORLATIX.App.WinCan.VX.DIALOGS.WizardEntryDialog", new[] { "buttonCancel.Image", "buttonOK.Image" } },
        };

        [Fact]
        public void EveryStronglyTypedResourceIsFound()
        {
            // Only Bitmap and string properties are checked, so other properties of the generated
            // class, such as Culture and ResourceManager, are filtered out.
            var missing = typeof(TORLATIX.App.WinCan.VX.Properties.Resources)
                .GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(Bitmap) || p.PropertyType == typeof(string))
                .Where(p => p.GetValue(null, null) == null)
                .Select(p => p.Name).ToList();
            Assert.Empty(missing);
        }

        [Fact]
        public void EveryImageAndIconTheFormsReadIsFound()
        {
            var missing = new List<string>();
            foreach (var form in FormResources)
            {
                // The dictionary key serves as the base name, so the manager looks for
                // <key>.resources in Vx.
                var resources = new ResourceManager(form.Key, Vx);
                foreach (string name in form.Value)
                {
                    object value;
                    // A missing .resources throws MissingManifestResourceException; it is counted
                    // as a missing value so the loop goes on to the other forms.
                    try { value = resources.GetObject(name); }
                    catch (MissingManifestResourceException) { value = null; }
                    // A value of the wrong kind counts as missing, just like null.
                    bool ok = name == "$this.Icon" ? value is Icon : value is Image;
                    // Entries are reported as "form: name", so the failure message shows exactly
                    // what to add.
                    if (!ok) missing.Add(form.Key + ": " + name);
                }
            }
            Assert.Empty(missing);
        }
    }
}
