using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace MideDex.TextSharp
{
	#region Package Members

	/// <summary>
	/// This is the class that implements the package exposed by this assembly.
	///
	/// The minimum requirement for a class to be considered a valid package for Visual Studio
	/// is to implement the IVsPackage interface and register itself with the shell.
	/// This package uses the helper classes defined inside the Managed Package Framework (MPF)
	/// to do it: it derives from the Package class that provides the implementation of the
	/// IVsPackage interface and uses the registration attributes defined in the framework to
	/// register itself and its components with the shell. These attributes tell the pkgdef creation
	/// utility what data to put into .pkgdef file.
	///
	/// To get loaded into VS, the package must be referred by &lt;Asset Type="Microsoft.VisualStudio.VsPackage" ...&gt; in .vsixmanifest file.
	/// </summary>
	[Guid(GuidList.guidTextSharpPkgString)]
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[ProvideOptionPage(typeof(OptionsPageGeneral), "Text Sharp", "General", 0, 0, false)]
	[ProvideAutoLoad(UIContextGuids80.NoSolution, PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad(UIContextGuids80.SolutionExists, PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideService(typeof(ServiceForPackageInitialization))]
	public sealed class TextSharpPackage : AsyncPackage
	{
		/// <summary>
		/// Loaded in the background both with and without an open solution, so the settings apply
		/// at startup either way.
		/// </summary>
		protected override async Task InitializeAsync(CancellationToken cancellationToken, IProgress<ServiceProgressData> progress)
		{
			// Application.Initialize touches the WPF main window, which may only be used from the
			// UI thread.
			await this.JoinableTaskFactory.SwitchToMainThreadAsync(cancellationToken);
			// Creates the instance that Application.Current returns from then on.
			Application.Initialize();
		}
	}
	#endregion
}
