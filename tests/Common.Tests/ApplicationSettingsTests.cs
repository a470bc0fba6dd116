/*
 * Tests of the online update client's settings, each run under its own temporary root that Dispose
 * deletes together with its parent folder. SetPath must run before Settings, since it picks the
 * all-users folder and the product. Calling SetPath again yields a new instance, and Settings then
 * reloads whatever SaveAppSettings wrote.
 */
using System;
using System.IO;
using Xunit;

namespace Common.Tests
{
    /// <summary>
    /// The online update client's settings: the path is cut after the all-users marker, and a
    /// change survives a save and a reload from OUClient.config.
    /// </summary>
    public class ApplicationSettingsTests : IDisposable
    {
        /// <summary>
        /// The root ends in ProgramData, which these tests use as the all-users marker; deeper
        /// paths are joined with backslashes.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "ou" + Guid.NewGuid().ToString("N"), "ProgramData");

        public void Dispose()
        {
            if (Directory.Exists(Path.GetDirectoryName(root)))
                Directory.Delete(Path.GetDirectoryName(root), true);
        }

        [Fact]
        public void SavedChangeIsReadBackAfterSetPath()
        {
            // SetPath keeps the path only up to the marker, so the deeper folders don't show up in
            // AllUserAppDataPath.
            ApplicationSettings.SetPath(root + "\\Some\\Deeper\\Folder", "QuaderoAdvanced");
            ApplicationSettings settings = ApplicationSettings.Settings();
            Assert.Equal(root + "\\Quadero\\15\\OnlineUpdateService\\", settings.AllUserAppDataPath);
            Assert.Equal(ECheckWhenDefault, settings.CheckFrequency);

            settings.CheckNumber = 5;
            settings.LogUpdates = true;
            Assert.True(settings.SaveAppSettings());

            ApplicationSettings.SetPath(root, "Quadero");
            ApplicationSettings reloaded = ApplicationSettings.Settings();
            // A new SetPath gives a new instance, and the saved values, including the product,
            // come back from the file.
            Assert.NotSame(settings, reloaded);
            Assert.Equal(5, reloaded.CheckNumber);
            Assert.True(reloaded.LogUpdates);
            Assert.Equal("QuaderoAdvanced", reloaded.CoreProduct);
            Assert.Equal("15", reloaded.QuaderoVersion);
        }

        [Fact]
        public void FirstRunTakesTheProductVersionOfItsFolder()
        {
            ApplicationSettings.SetPath(root, "Welnenix PM");
            Assert.Equal(root + "\\Welnenix\\2011\\OnlineUpdateService\\", ApplicationSettings.Settings().AllUserAppDataPath);
            Assert.Equal("2011", ApplicationSettings.Settings().WelnenixVersion);
        }

        [Fact]
        public void SaveWritesEachChangeOnce()
        {
            ApplicationSettings.SetPath(root, "Quadero");
            ApplicationSettings settings = ApplicationSettings.Settings();
            Assert.True(settings.SaveAppSettings());
            // A second save with nothing changed returns false, so the result tells whether
            // anything was written.
            Assert.False(settings.SaveAppSettings());

            settings.WebServiceTimeOut = 30;
            Assert.True(settings.SaveAppSettings());
            ApplicationSettings.SetPath(root, "Quadero");
            Assert.Equal(30, ApplicationSettings.Settings().WebServiceTimeOut);
        }

        const string ECheckWhenDefault = Common.Enums.ECheckWhen.WEEKS;

        [Fact]
        public void PathWithoutAllUsersMarkerOrProductIsRefused()
        {
            // A path without the marker is refused with a message naming that path; an unknown
            // product name is refused too.
            Exception noMarker = Assert.Throws<Exception>(() => ApplicationSettings.SetPath("/tmp/elsewhere", "Welnenix"));
            Assert.Contains("/tmp/elsewhere", noMarker.Message);
            Assert.Throws<Exception>(() => ApplicationSettings.SetPath(root, "Unknown"));
        }
    }
}
