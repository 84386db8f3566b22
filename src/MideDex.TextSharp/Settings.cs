/*
 * Mutable settings record in which both targets default to true and the text modes take the
 * TextOptions defaults.
 */
using System.Windows.Media;

namespace MideDex.TextSharp
{
	internal class Settings
	{
		public TextOptions textOptions;
		public bool targetMainWindow;
		public bool targetTextViews;

		public Settings()
		{
			targetMainWindow = true;
			targetTextViews = true;
			textOptions = new TextOptions();
		}
	}
}
