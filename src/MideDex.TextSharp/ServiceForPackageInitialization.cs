/*
 * Declares an empty internal class, usable only within this assembly, with no members or behavior.
 */
namespace MideDex.TextSharp
{
	internal class ServiceForPackageInitialization
	{
	}
}
