/*
 * Carries the library lists for one sync; being a struct, its lists stay null unless
 * SynchronizeLibraries sets them.
 */
using System.Collections.Generic;

using BelriBex.Common;

namespace HL7Messaging.Transmit
{
	public struct Libraries
	{
		public List<ProcedureCode> ProcedureCodes { get; set; }

		public List<DiagnosisCode> DiagnosisCodes { get; set; }

		public List<Facility> Facilities { get; set; }

		public List<ProviderInfo> Providers { get; set; }
	}
}
