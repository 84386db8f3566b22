using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Shell;

namespace MideDex.TextSharp
{
	[Export(typeof(Microsoft.VisualStudio.Text.Editor.IWpfTextViewCreationListener))]
	[ContentType("text")]
	[Microsoft.VisualStudio.Text.Editor.TextViewRole(Microsoft.VisualStudio.Text.Editor.PredefinedTextViewRoles.Interactive)]
	internal sealed class WpfTextViewsManager : Microsoft.VisualStudio.Text.Editor.IWpfTextViewCreationListener
	{
		static WpfTextViewsManager()
		{
			Package.GetGlobalService(typeof(ServiceForPackageInitialization));
		}

		#region IWpfTextViewCreationListener Members
		public void TextViewCreated(Microsoft.VisualStudio.Text.Editor.IWpfTextView textView)
		{
			new WpfTextViewMonitor(textView, MideDex.TextSharp.Application.Current.TextTuner, MideDex.TextSharp.Application.Current.SettingsManager);
		}
		#endregion
	}
}
