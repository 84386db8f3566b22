/*
 * Holds the three WPF text modes, defaulting to Aliased rendering, Display formatting and Fixed
 * hinting. Clone copies all three so a caller can change one without touching the source.
 */
using System.Windows.Media;

namespace MideDex.TextSharp
{
	internal class TextOptions
	{
		public TextRenderingMode textRenderingMode;
		public TextHintingMode textHintingMode;
		public TextFormattingMode textFormattingMode;

		public TextOptions()
		{
			textRenderingMode = TextRenderingMode.Aliased;
			textFormattingMode = TextFormattingMode.Display;

			textHintingMode = TextHintingMode.Fixed;
		}

		public TextOptions Clone()
		{
			return new TextOptions()
			{
				textRenderingMode = this.textRenderingMode,
				textHintingMode = this.textHintingMode,
				textFormattingMode = this.textFormattingMode
			};
		}
	}
}
