/*
 * Applies a TextOptions to a WPF element as attached text properties, which elements below it
 * inherit. When the target flag is false, it sets Auto rendering, Display formatting and Auto
 * hinting instead of the chosen modes.
 */
using System.Windows;
using System.Windows.Media;
using Microsoft.VisualStudio.Shell;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell.Interop;

namespace MideDex.TextSharp
{
	class TextTuner
	{
		public void TuneMainWindow(TextOptions textOptions, bool targetMatch)
		{
			// Does nothing while no main window exists.
			if (System.Windows.Application.Current.MainWindow != null) { Tune(System.Windows.Application.Current.MainWindow, textOptions, targetMatch); }
		}

		public void Tune(DependencyObject element, TextOptions textOptions, bool targetMatch)
		{
			System.Windows.Media.TextOptions.SetTextRenderingMode(element, targetMatch ? textOptions.textRenderingMode : TextRenderingMode.Auto);
			System.Windows.Media.TextOptions.SetTextFormattingMode(element, targetMatch ? textOptions.textFormattingMode : TextFormattingMode.Display);
			System.Windows.Media.TextOptions.SetTextHintingMode(element, targetMatch ? textOptions.textHintingMode : TextHintingMode.Auto);
		}
	}
}
