/*
 * MEF-exported listener that gives each new interactive text view a WpfTextViewMonitor bound to
 * the shared tuner and settings.
 */
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using Microsoft.VisualStudio.Shell;

namespace MideDex.TextSharp
{
	[Export(typeof(IWpfTextViewCreationListener))]
	[ContentType("text")]
	[TextViewRole(PredefinedTextViewRoles.Interactive)]
	internal sealed class WpfTextViewsManager : IWpfTextViewCreationListener
	{
		static WpfTextViewsManager()
		{
			// Requests a service the package provides, which makes the shell load the package and
			// run Application.Initialize, so Current is set before any view is handled.
			Package.GetGlobalService(typeof(ServiceForPackageInitialization));
		}

		#region IWpfTextViewCreationListener Members
		public void TextViewCreated(IWpfTextView textView)
		{
			new WpfTextViewMonitor(textView, MideDex.TextSharp.Application.Current.TextTuner, MideDex.TextSharp.Application.Current.SettingsManager);
		}
		#endregion
	}
}
