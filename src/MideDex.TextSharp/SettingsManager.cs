/*
 * Holds the current Settings, loads them from a per-user registry key on construction, and writes
 * them back whenever the Settings property is assigned. After writing, the setter raises
 * SettingsChange. Registry errors in either direction are swallowed, so a failure leaves the
 * in-memory values as they were.
 */
using Microsoft.Win32;
using System;
using System.Windows.Media;

namespace MideDex.TextSharp
{
	internal class SettingsManager
	{
		Settings settings;

		public SettingsManager()
		{
			settings = new Settings();

			Load();
		}

		public Settings Settings
		{
			get
			{
				return settings;
			}
			set
			{
				settings = value;
				Save();
				if (SettingsChange!=null)
				{
					SettingsChange(this, new EventArgs());
				}
			}
		}
		public event EventHandler SettingsChange;

		void Save()
		{
			try
			{
				RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Example Vendor\\Text Sharp");
				// Each value is stored as its name through ToString, which is the form the
				// Enum.Parse and bool.Parse calls in Load expect.
				registryKey.SetValue("TextRenderingMode", settings.textOptions.textRenderingMode.ToString());
				registryKey.SetValue("TargetMainWindow", settings.targetMainWindow.ToString());
				registryKey.SetValue("TargetTextViews", settings.targetTextViews.ToString());
				registryKey.SetValue("TextFormattingMode", settings.textOptions.textFormattingMode.ToString());
				registryKey.SetValue("TextHintingMode", settings.textOptions.textHintingMode.ToString());
			}
			catch (Exception)
			{
			}
		}

		void Load()
		{
			try
			{
				RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Example Vendor\\Text Sharp");
				// Values are read in order, and the first one that is missing or unparsable throws
				// into the catch. Fields read before it stay loaded and the rest keep their
				// defaults. With no key at all, OpenSubKey returns null and the first read throws,
				// so every field keeps its default.
				settings.textOptions.textRenderingMode = (TextRenderingMode)Enum.Parse(typeof(TextRenderingMode), (string)registryKey.GetValue("TextRenderingMode"));
				settings.targetMainWindow = bool.Parse((string)registryKey.GetValue("TargetMainWindow"));
				settings.targetTextViews = bool.Parse((string)registryKey.GetValue("TargetTextViews"));
				settings.textOptions.textFormattingMode = (TextFormattingMode)Enum.Parse(typeof(TextFormattingMode), (string)registryKey.GetValue("TextFormattingMode"));
				settings.textOptions.textHintingMode = (TextHintingMode)Enum.Parse(typeof(TextHintingMode), (string)registryKey.GetValue("TextHintingMode"));
			}
			catch (Exception)
			{
			}
		}
	}
}
