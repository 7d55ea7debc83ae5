using System.Configuration;
using System.Reflection;

namespace DatingSite.Tests
{
	/// <summary>
	/// Under Mono, System.Web's configuration (first used by a web service class or a SOAP client
	/// proxy) takes over the configuration system, and outside a web application or a program
	/// started from an .exe it no longer reads the tests' own App.config. Every test class calls
	/// Keep first: a proxy lets System.Web take over once, here, and the tests' configuration is
	/// put back.
	/// </summary>
	internal static class TestConfiguration
	{
		static TestConfiguration()
		{
			FieldInfo lConfigSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
			object lTestConfigSystem = lConfigSystem.GetValue(null);
			new DatingsiteRichClient.DatingSiteService.DatingSiteWebService().Dispose();
			lConfigSystem.SetValue(null, lTestConfigSystem);
		}

		public static void Keep()
		{
		}
	}
}
