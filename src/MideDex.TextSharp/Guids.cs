// Guids.cs
using System;

namespace MideDex.TextSharp
{
	static class GuidList
	{
		public const string guidTextSharpPkgString = "2f76ad9f-f61d-4af7-ab13-7171a180b349";
		public const string guidTextSharpCmdSetString = "ae925d51-ff61-4a93-a0af-a279ebb9f005";
		public const string guidPageGeneralString = "4B0B8BF4-8A2F-49DE-8037-2C3D4D4D06B1";

		/// <summary>
		/// Parsed from the command-set string so the two forms cannot disagree. The package and the
		/// options page use the string constants directly.
		/// </summary>
		public static readonly Guid guidTextSharpCmdSet = new Guid(guidTextSharpCmdSetString);
	};
}
