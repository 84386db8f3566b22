/*
 * Keeps one editor view tuned by re-applying the current options on every layout change and every
 * settings change. When the view closes, it detaches all three handlers.
 */
using System;
using Microsoft.VisualStudio.Text.Editor;
using System.Windows.Media;

namespace MideDex.TextSharp
{
	internal class WpfTextViewMonitor
	{
		IWpfTextView textView;
		TextTuner textTuner;
		SettingsManager settingsManager;
		
		public WpfTextViewMonitor(IWpfTextView textView_, TextTuner textTuner_, SettingsManager settingsManager_)
		{
			textView = textView_;
			textTuner = textTuner_;
			settingsManager = settingsManager_;

			textView.LayoutChanged += this.textView_LayoutChanged;
			textView.Closed += this.textView_Closed;

			settingsManager.SettingsChange += this.settingsManager_SettingsChange;
		}

		void settingsManager_SettingsChange(object sender, EventArgs e)
		{
			Update();
		}

		void Update()
		{
			// With Aliased rendering and Display formatting chosen, a view zoomed away from the
			// default level is left untuned and keeps whatever text properties it already has.
			if (settingsManager.Settings.textOptions.textRenderingMode == TextRenderingMode.Aliased && settingsManager.Settings.textOptions.textFormattingMode == TextFormattingMode.Display)
			{
				if (textView.ZoomLevel != ZoomConstants.DefaultZoom)
				{
					return;
				}
			}
			textTuner.Tune(textView.VisualElement, settingsManager.Settings.textOptions, settingsManager.Settings.targetTextViews);
		}

		void textView_Closed(object sender, EventArgs e)
		{
			// Removing the SettingsChange handler matters most here, because otherwise the
			// long-lived manager's event keeps this monitor and its view reachable.
			textView.LayoutChanged -= this.textView_LayoutChanged;
			textView.Closed -= this.textView_Closed;
			settingsManager.SettingsChange -= this.settingsManager_SettingsChange;
		}

		void textView_LayoutChanged(object sender, TextViewLayoutChangedEventArgs e)
		{
			Update();
		}
	}
}
