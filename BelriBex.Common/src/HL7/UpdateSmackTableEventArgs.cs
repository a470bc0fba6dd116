using System.Collections.Generic;

namespace BelriBex.Common
{
	/// <summary>
	/// New mappings of a code library that the Smacker asks to have stored: core value to EMR
	/// value.
	/// </summary>
	public class UpdateSmackTableEventArgs
	{
		public UpdateSmackTableEventArgs(eLibraries library, Dictionary<string, string> valuesToAdd)
		{
			Library = library;
			ValuesToAdd = valuesToAdd;
		}

		public eLibraries Library { get; private set; }
		public Dictionary<string, string> ValuesToAdd { get; private set; }
	}
}
