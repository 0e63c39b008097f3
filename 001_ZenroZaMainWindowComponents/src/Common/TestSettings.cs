/*
 * Holds three user-scoped boolean settings, each false until set, in one shared synchronized
 * instance that MenuBar binds to and saves on each setting click; unsaved changes are lost when
 * the program ends.
 */
using System.Configuration;

namespace ZenroZa.Common {
	/// <summary>
	///     The user's settings, kept between runs once saved.
	/// </summary>
	internal sealed class TestSettings : ApplicationSettingsBase {
		/// <summary>
		/// Synchronized wraps the instance so that reads and writes from several threads are
		/// locked.
		/// </summary>
		private static readonly TestSettings defaultInstance = (TestSettings)Synchronized(new TestSettings());

		public static TestSettings Default {
			get { return defaultInstance; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool PreviewMode {
			// The indexer key must match the property name, or the lookup throws.
			get { return (bool)this["PreviewMode"]; }
			set { this["PreviewMode"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool ControlProjector {
			get { return (bool)this["ControlProjector"]; }
			set { this["ControlProjector"] = value; }
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool EditMode {
			get { return (bool)this["EditMode"]; }
			set { this["EditMode"] = value; }
		}
	}
}
