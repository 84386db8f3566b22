/*
 * Keeps one shared SettingsManager and TextTuner, reachable through Current once Initialize has
 * run. It tunes the main window when constructed and again on each SettingsChange, so applied
 * options restyle that window.
 */
using System;
using Microsoft.VisualStudio.Shell;

namespace MideDex.TextSharp
{
	internal class Application
	{
		SettingsManager settingsManager;
		TextTuner textTuner;

		/// <summary>
		/// Stays null until Initialize runs, and Current returns it as is.
		/// </summary>
		static Application current;
		public Application()
		{
			settingsManager = new SettingsManager();
			textTuner = new TextTuner();

			textTuner.TuneMainWindow(settingsManager.Settings.textOptions, settingsManager.Settings.targetMainWindow);

			settingsManager.SettingsChange += this.settingsManager_SettingsChange;
		}

		static public void Initialize()
		{
			current = new Application();
		}

		public SettingsManager SettingsManager
		{
			get
			{
				return settingsManager;
			}
		}
		public TextTuner TextTuner
		{
			get
			{
				return textTuner;
			}
		}
		static public Application Current
		{
			get
			{
				return Application.current;
			}
		}

		void settingsManager_SettingsChange(object sender, EventArgs e)
		{
			textTuner.TuneMainWindow(settingsManager.Settings.textOptions, settingsManager.Settings.targetMainWindow);
		}
	}
}
