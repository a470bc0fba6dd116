using System;
using System.Configuration;
using System.IO;
using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using Xunit;

namespace BelriBex.Common.Tests
{
	/// <summary>
	/// The shared core: settings kept in the program's config file, the log files and the COM
	/// base's error record. They share static state, so they run one after the other.
	/// </summary>
	[Collection("BelriBex.Common")]
	public class CoreTests : IDisposable
	{
		readonly string logs = Path.Combine(Path.GetTempPath(), "bblog" + Guid.NewGuid().ToString("N"));

		public CoreTests()
		{
			BelriBexLogging.LogPath = logs;
		}

		public void Dispose()
		{
			if (Directory.Exists(logs))
				Directory.Delete(logs, true);
		}

		[Fact]
		public void SettingsChangeIsSavedToTheConfigFileAndReadBack()
		{
			ApplicationSettings settings = ApplicationSettings.appSettings();
			Assert.Equal("Quadero", settings.CoreProduct);
			Assert.Equal(DatabaseProvider.Advantage, settings.DatabaseType);
			Assert.False(settings.SaveAppSettings(eBelriBexs.PRACTICE_CHOICE));

			settings.CoreProduct = "Welnenix";
			settings.Configured = true;
			Assert.True(settings.SaveAppSettings(eBelriBexs.PRACTICE_CHOICE));

			Configuration file = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			Assert.Equal("Welnenix", file.AppSettings.Settings["CoreProduct"].Value);
			Assert.Equal("true", file.AppSettings.Settings["Configured"].Value);
			Assert.Equal("ADVANTAGE", file.AppSettings.Settings["DatabaseType"].Value);

			// Another program changes the file; a reload sees it.
			file.AppSettings.Settings["CoreProduct"].Value = "Quadero";
			file.Save(ConfigurationSaveMode.Modified);
			ApplicationSettings.ForceReloadOfConfig();
			Assert.Equal("Quadero", ApplicationSettings.appSettings().CoreProduct);
			Assert.True(ApplicationSettings.appSettings().Configured);
		}

		[Fact]
		public void LoggingWritesErrorAndEventFilesInTheLogPath()
		{
			BelriBexLogging.Module = "Tests";
			Assert.False(BelriBexLogging.ErrorLogExists());
			BelriBexLogging.WriteErrorLogFile("disk full");
			BelriBexLogging.WriteEventLogFile("started");
			BelriBexLogging.WriteErrorLogFile("plain", true);

			Assert.True(BelriBexLogging.ErrorLogExists());
			string errors = File.ReadAllText(Path.Combine(logs, BelriBexLogging.ErrorLogFile + ".txt"));
			Assert.Contains("disk full", errors);
			Assert.Contains("Tests", errors);
			Assert.EndsWith("plain\r\n", errors);
			Assert.Contains("started", File.ReadAllText(Path.Combine(logs, BelriBexLogging.EventLogFile + ".txt")));
		}

		class Component : BelriBexComBase
		{
			public void Fail()
			{
				ModuleName = "Component";
				MethodName = "Fail";
				HandleException("could not read", new InvalidOperationException("locked"));
			}
		}

		[Fact]
		public void ComBaseRecordsAndClearsAnError()
		{
			using (Component component = new Component())
			{
				Assert.False(component.HasError);
				component.Fail();
				Assert.True(component.HasError);
				Assert.Equal("could not read", component.Error.Message);
				Assert.Contains("Component.Fail: could not read", File.ReadAllText(Path.Combine(logs, BelriBexLogging.ErrorLogFile + ".txt")));

				component.ClearError();
				Assert.False(component.HasError);
				Assert.Null(component.Error);
			}
		}
	}
}
