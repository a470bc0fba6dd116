/*
 * Reads patient records from the MWPAT, MWCAS, MWINS, MWPHY, MWRPH and MWOPT tables through one
 * shared Advantage connection and fills a Patient DataSet with a patient row and its guarantor,
 * provider and insurance rows. GetPatient drives the work: it loads the patient row, picks a case
 * either by the given case number or by the practice's default-case option, then builds the
 * related rows from that case and clears any code whose lookup fails. CachePatientData can preload
 * every patient row and one chosen case per chart, after which GetPatientRow and GetPatientCase
 * read from memory where they can. The single instance comes from GetPDem, SetConnection must run
 * before any query, and Parent must be set before provider mapping is reached.
 */
using Advantage.Data.Provider;
using BelriBex.Common;
using BelriBex.Common.DataSets;
using BelriBex.Common.DataSets.SharedDb;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Text;

namespace HL7.DataLayer.AdvantageDL
{
	/// <summary>
	/// A single instance is kept in a static field and handed out by GetPDem; all its methods share
	/// the connection and cache fields below, so a call's result depends on what earlier calls set.
	/// </summary>
	public class CPatientDemographics
	{
		/// <summary>
		/// Supplies the connection type, mapping switch and mapping tables used for provider IDs;
		/// it is read only after a provider lookup succeeds, so it may stay null as long as none
		/// does.
		/// </summary>
		public CAdvantage Parent { get; set; }

		/// <summary>
		/// Used by every query except GetPatientName: each method opens it just before executing
		/// and closes it in its finally block, so it is closed between calls. Null until
		/// SetConnection runs.
		/// </summary>
		private AdsConnection adsPracticeConnection = null;

		/// <summary>
		/// Created on first use by GetPDem and never replaced.
		/// </summary>
		private static CPatientDemographics Instance = null;

		#region Constructor

		/// <summary>
		/// Private so instances come only from GetPDem.
		/// </summary>
		private CPatientDemographics()
		{
		}

		/// <summary>
		/// Returns the shared instance, creating it on the first call.
		/// </summary>
		public static CPatientDemographics GetPDem()
		{
			if (Instance == null)
			{
				Instance = new CPatientDemographics();
			}
			return Instance;
		}

		/// <summary>
		/// Con is an Advantage connection string; nothing is opened here, since each query opens
		/// the connection itself.
		/// </summary>
		public void SetConnection(string Con)
		{
			adsPracticeConnection = new AdsConnection(Con);
		}

		#endregion

		#region Data Caching

		/// <summary>
		/// Every MWPAT row, built by GetPatientRow's reader branch while the cache loads, then
		/// searched by its cached branch.
		/// </summary>
		private Patient PatientdsCache = null;
		/// <summary>
		/// True only after both cache loads succeed; GetPatient, GetPatientRow and GetPatientCase
		/// branch on it.
		/// </summary>
		private bool m_CachedPatientData = false;

		/// <summary>
		/// The default-case option read at cache time, reused by GetPatient instead of querying
		/// MWOPT per patient; -1 when unread or unreadable.
		/// </summary>
		private int DefaultCaseCache = -1;
		/// <summary>
		/// Maps a chart number to the single CPatientCase the default-case option picks for it.
		/// </summary>
		private Hashtable CaseCache = new Hashtable();

		/// <summary>
		/// Turning on reloads the patient table and the chosen case per chart from scratch; turning
		/// off drops both. The patient and case loads are separate try blocks, so a failing patient
		/// load still lets the case load run, but either failure leaves caching off.
		/// </summary>
		public void CachePatientData(bool bOn)
		{
			AdsDataReader readerPatient = null;
			bool bLoaded = true;

			if (bOn)
			{
				// A refresh while caching is on loads from the database, not from the old cache.
				m_CachedPatientData = false;
				CaseCache.Clear();
				PatientdsCache = new Patient();
				// Read before the case loop because that loop picks each chart's case by this
				// option.
				DefaultCaseCache = GetDefaultCaseOption();
				// Constraint checking is off while the whole table is appended to the cache
				// DataSet.
				PatientdsCache.EnforceConstraints = false;

				StringBuilder sb = new StringBuilder("SELECT ");
				// Reader ordinals in GetPatientRow follow the order of the PatientColumns names
				// listed here.
				sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(PatientColumns))));
				sb.Append("FROM MWPAT");
				string strQuery = sb.ToString();
				AdsCommand adsPatientCommand = new AdsCommand(strQuery, adsPracticeConnection);
				// A failure while loading patients or cases is logged and leaves caching off, so
				// lookups go to the database.
				try
				{
					adsPatientCommand.Connection.Open();
					readerPatient = adsPatientCommand.ExecuteReader();

					while (readerPatient.Read())
					{
						// With the flag forced false above, this takes GetPatientRow's reader
						// branch and appends the row to the cache DataSet; the empty ID is not
						// used on that branch.
						GetPatientRow(PatientdsCache, readerPatient, "");
					}
				}
				catch (Exception ex)
				{
					BelriBexLogging.WriteErrorLogFile("Exception Warning: error caching Patient data.  Error: " + ex.Message);
					bLoaded = false;
				}
				finally
				{
					if (readerPatient != null)
					{
						readerPatient.Close();
					}
					adsPatientCommand.Connection.Close();
					adsPatientCommand.Dispose();
				}

				sb = new StringBuilder("SELECT ");
				// The ordinals read below (0 chart, 1 case number, 2 to 20 carriers, policies and
				// groups, 21 modified date, 22 to 30 providers, insured parties and marital
				// status) follow the order of the CaseColumns names.
				sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(CaseColumns))));
				sb.Append("FROM MWCAS");
				strQuery = sb.ToString();
				AdsCommand adsCaseCommand = new AdsCommand(strQuery, adsPracticeConnection);
				try
				{
					adsCaseCommand.Connection.Open();
					// readerPatient is reused for the case reader; the finally below closes
					// whichever reader it then holds.
					readerPatient = adsCaseCommand.ExecuteReader();

					while (readerPatient.Read())
					{
						// Built for every row but stored only if it beats the case already kept
						// for its chart; otherwise it is dropped.
						CPatientCase pCase = new CPatientCase();
						pCase.ChartNumber = readerPatient.GetNullableStringAdv(0);

						// Each chart keeps the case that GetPatientCase picks for the default-case
						// option, by the same rules: the latest modified date, the highest case
						// number (FirstCase) or the lowest (LastPost). A chart left without one is
						// read from the database.
						CPatientCase kept = (CPatientCase)CaseCache[pCase.ChartNumber];
						int caseNumber = readerPatient.GetInt32(1);
						// bestCase is the bar a chart's first row must beat: -1, so any case
						// number beats it under FirstCase, or Int32.MaxValue, so any beats it
						// under LastPost. Example with cases 3, 7, 5 under FirstCase: 3 > -1 is
						// kept, 7 > 3 is kept, 5 > 7 fails, leaving 7; under LastPost 3 is kept
						// and 7 and 5 fail, leaving 3.
						int bestCase = kept != null ? kept.CaseNumber : DefaultCaseCache == (int)eCaseOption.LastPost ? Int32.MaxValue : -1;
						// A null modified date counts as DateTime.MinValue, which never beats the
						// starting bar under LastModified, so a chart whose cases all lack a date
						// gets no cached case and is read from the database.
						DateTime dateModified = readerPatient.IsDBNull(21) ? DateTime.MinValue : readerPatient.GetDateTime(21);
						// When DefaultCaseCache is -1 or any other value outside the three
						// options, the last branch compares against -1, so no case with a
						// non-negative number is cached and GetPatientCase queries instead.
						if (DefaultCaseCache == (int)eCaseOption.LastModified ? dateModified > (kept != null ? kept.DateModified : DateTime.MinValue)
							: DefaultCaseCache == (int)eCaseOption.FirstCase ? caseNumber > bestCase : caseNumber < bestCase)
						{
							if (!readerPatient.IsDBNull(21))
							{
								pCase.DateModified = readerPatient.GetDateTime(21);
							}
							pCase.CaseNumber = readerPatient.GetInt32(1);
							pCase.Guarantor = readerPatient.GetNullableStringAdv(2);
							pCase.InsuranceCarrier1 = readerPatient.GetNullableStringAdv(3);
							pCase.InsuranceCarrier2 = readerPatient.GetNullableStringAdv(4);
							pCase.InsuranceCarrier3 = readerPatient.GetNullableStringAdv(5);
							pCase.GroupNumber1 = readerPatient.GetNullableStringAdv(15);
							pCase.GroupNumber2 = readerPatient.GetNullableStringAdv(16);
							pCase.GroupNumber3 = readerPatient.GetNullableStringAdv(17);
							pCase.GroupName1 = readerPatient.GetNullableStringAdv(18);
							pCase.GroupName2 = readerPatient.GetNullableStringAdv(19);
							pCase.GroupName3 = readerPatient.GetNullableStringAdv(20);
							pCase.PolicyNumber1 = readerPatient.GetNullableStringAdv(6);
							pCase.PolicyNumber2 = readerPatient.GetNullableStringAdv(7);
							pCase.PolicyNumber3 = readerPatient.GetNullableStringAdv(8);
							if (!readerPatient.IsDBNull(9))
							{
								pCase.PolicyNumber1StartDate = readerPatient.GetDateTime(9);
							}
							if (!readerPatient.IsDBNull(10))
							{
								pCase.PolicyNumber2StartDate = readerPatient.GetDateTime(10);
							}
							if (!readerPatient.IsDBNull(11))
							{
								pCase.PolicyNumber3StartDate = readerPatient.GetDateTime(11);
							}
							if (!readerPatient.IsDBNull(12))
							{
								pCase.PolicyNumber1EndDate = readerPatient.GetDateTime(12);
							}
							if (!readerPatient.IsDBNull(13))
							{
								pCase.PolicyNumber2EndDate = readerPatient.GetDateTime(13);
							}
							if (!readerPatient.IsDBNull(14))
							{
								pCase.PolicyNumber3EndDate = readerPatient.GetDateTime(14);
							}
							pCase.AssignedProvider = readerPatient.GetNullableStringAdv(23);
							pCase.ReferringProvider = readerPatient.GetNullableStringAdv(22);

							// Blanked here on the cached path only; GetPatientCase's database path
							// keeps an equal referring provider, and GetPatient tests for it
							// there.
							if (pCase.AssignedProvider == pCase.ReferringProvider)
							{
								pCase.ReferringProvider = "";
							}

							// Calls GetPatientName for each insured chart on its own connection
							// while this reader is still open.
							GetInsuredParties(readerPatient, pCase);
							pCase.Marital_Status = readerPatient.GetNullableStringAdv(30);

							// Replaces any case kept earlier for the same chart.
							CaseCache[pCase.ChartNumber] = pCase;
						}
					}
				}
				catch (Exception ex)
				{
					BelriBexLogging.WriteErrorLogFile("Exception Warning: error caching Case data.  Error: " + ex.Message);
					bLoaded = false;
				}
				finally
				{
					if (readerPatient != null)
					{
						readerPatient.Close();
					}
					adsCaseCommand.Connection.Close();
					adsCaseCommand.Dispose();
				}
			}
			else
			{
				// Caching may be turned off before it was ever turned on.
				PatientdsCache?.Clear();
				// Disposed but not set to null; the next call with bOn creates a fresh DataSet.
				PatientdsCache?.Dispose();
				CaseCache.Clear();
			}
			// Caching stays off if either load failed; whatever partial data was loaded is then
			// ignored, and the next call with bOn clears it.
			m_CachedPatientData = bOn && bLoaded;
		}

		#endregion Data Caching

		#region Interface implementation : CDatabase

		/// <summary>
		/// Fills Patientds with the patient and the chosen case's guarantor, provider and insurance
		/// rows; a CaseID of -1 selects the case by the default-case option.
		/// </summary>
		public void GetPatient(string PatientID, int CaseID, BelriBex.Common.DataSets.Patient Patientds)
		{
			GetPatient(PatientID, CaseID, Patientds, false);
		}

		/// <summary>
		/// RootInfoOnly stops after the patient row, which GetGuarantorRow uses to read a
		/// guarantor's own record. Patientds is cleared first, so whatever it held is lost.
		/// </summary>
		private void GetPatient(string PatientID, int CaseID, BelriBex.Common.DataSets.Patient Patientds, bool RootInfoOnly)
		{
			AdsDataReader reader = null;
			int iDefaultCase = -1;
			Utils.VerifyIdentifier("GetPatient", PatientID);

			Patientds.Clear();
			Patientds.EnforceConstraints = false;
			Patient.PatientTblRow prow = null;
			if (m_CachedPatientData)
			{
				// Reader is null here; GetPatientRow's cached branch throws HL7DBException when
				// the chart is not in the cache.
				prow = GetPatientRow(Patientds, null, PatientID);
			}
			else
			{
				StringBuilder sb = new StringBuilder("SELECT ");
				sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(PatientColumns))));
				// The chart number is passed as a parameter, not written into the SQL text.
				sb.Append("FROM MWPAT where [Chart Number] = ?");

				string strQuery = sb.ToString();
				AdsCommand adsCommand = new AdsCommand(strQuery, adsPracticeConnection);
				adsCommand.Parameters.Add(0, PatientID);
				try
				{
					adsCommand.Connection.Open();
					reader = adsCommand.ExecuteReader();
					if (reader.Read()) // One row
					{
						prow = GetPatientRow(Patientds, reader, PatientID);
					}
					else
					{
						// Thrown inside the try and rethrown by the first catch, so a missing
						// patient reaches the caller with this message instead of being wrapped
						// like other errors.
						throw new HL7DBException("Patient not found. ID: " + PatientID);
					}
				}
				catch (HL7DBException ex)
				{
					throw ex;
				}
				catch (Exception ex)
				{
					throw new HL7DBException("GetPatient", ex);
				}
				finally
				{
					if (reader != null)
					{
						reader.Close();
					}
					adsCommand.Connection.Close();
					adsCommand.Dispose();
				}
			} // else (m_CachedPatientData)

			// Guarantor lookups stop here, with only the patient row filled.
			if (RootInfoOnly) return;

			// Append information from case table with MaritalStatus info
			if (CaseID == -1)
			{
				// iDefaultCase stays -1 when a CaseID is given, and GetPatientCase then ignores
				// it.
				if (m_CachedPatientData)
				{
					iDefaultCase = DefaultCaseCache;
				}
				else
				{
					iDefaultCase = GetDefaultCaseOption();
				}
			}

			CPatientCase pCase = new CPatientCase();
			// Fills pCase from the cache or from MWCAS; every case-based field set below comes
			// from this one case.
			GetPatientCase(PatientID, CaseID, iDefaultCase, pCase);

			// Upper-casing makes the match below case-insensitive.
			string strMaritalStatus = pCase.Marital_Status.ToUpper();
			BelriBex.Common.DataSets.Patient.GuarantorTblRow guarantorRow;
			BelriBex.Common.DataSets.Patient.ProviderTblRow prow1, prow2;
			string tempVar;
			HL7SmackSettingsDataTable smackSettings;
			HL7SmackDataTable hl7SmackTbl;

			// Maps the case's marital-status text to a numeric code; LEGALLY SEPARATED and UNKNOWN
			// share 1, and any unlisted text gives -1, the same value GetPatientRow starts with.
			switch (strMaritalStatus)
			{
				case "DIVORCED":
					prow.Marital_Status = 0;
					break;

				case "LEGALLY SEPARATED":
				case "UNKNOWN":
					prow.Marital_Status = 1;
					break;

				case "MARRIED":
					prow.Marital_Status = 2;
					break;

				case "SINGLE":
					prow.Marital_Status = 3;
					break;

				case "WIDOWED":
					prow.Marital_Status = 4;
					break;

				default:
					prow.Marital_Status = -1;
					break;
			}

			prow.Attending_Provider = pCase.AssignedProvider;
			prow.Referring_Provider = pCase.ReferringProvider;
			prow.Primary_Insurance = pCase.InsuranceCarrier1;
			prow.Secondary_Insurance = pCase.InsuranceCarrier2;
			prow.Tertiary_Insurance = pCase.InsuranceCarrier3;
			prow.Guarantor = pCase.Guarantor;
			// This is the case actually chosen, which differs from the CaseID argument when that
			// was -1.
			prow.CaseID = pCase.CaseNumber;

			// If a value is repeated, only pass the primary, not secondary or tertiary
			if (prow.Primary_Insurance == prow.Secondary_Insurance)
			{
				prow.Secondary_Insurance = "";
			}
			if (prow.Primary_Insurance == prow.Tertiary_Insurance)
			{
				prow.Tertiary_Insurance = "";
			}
			if (prow.Secondary_Insurance == prow.Tertiary_Insurance)
			{
				prow.Tertiary_Insurance = "";
			}

			// Now get the Guarantor
			if (pCase.Guarantor != "")
			{
				// The row is added only if GetGuarantorRow returns without throwing; a guarantor
				// chart missing from MWPAT or the cache is logged and skipped, while
				// prow.Guarantor keeps the code.
				guarantorRow = Patientds.GuarantorTbl.NewGuarantorTblRow();
				try
				{
					GetGuarantorRow(prow, guarantorRow, pCase.Guarantor);
					Patientds.GuarantorTbl.Rows.Add(guarantorRow);
				}
				catch (Exception)
				{
					BelriBexLogging.WriteErrorLogFile("Exception warning: Guarantor not found: " + pCase.Guarantor, true);
				}
			}

			// Now get the ProviderInformation
			if (pCase.AssignedProvider != "")
			{
				prow1 = Patientds.ProviderTbl.NewProviderTblRow();
				prow1.ProviderID = pCase.AssignedProvider;
				// prow1 is added to the table before its ProviderID may be remapped below; the
				// later change updates that same row object in the table.
				if (GetPrimaryProviderRow(prow1))
				{
					Patientds.ProviderTbl.AddProviderTblRow(prow1);

					tempVar = prow1.ProviderID;
					// Mapping runs only for the QPR target with EnableMapping set and true; a null
					// EnableMapping skips it.
					if (Parent.ConnectionType == eTargetSystem.QPR)
					{
						if (Parent.EnableMapping != null)
						{
							if ((bool)Parent.EnableMapping)
							{
								// tempVar2 holds the ID from before SmackLibrary may rewrite
								// tempVar, so SetSmackValue receives the old and new pair.
								string tempVar2 = tempVar;
								smackSettings = Parent.GetSmackSettings(eLibraries.ResourceList);
								hl7SmackTbl = Parent.GetSmackValue(eLibraries.ResourceList, EProducts.QPR);
								if (Smacker.SmackLibrary(ref tempVar, ref hl7SmackTbl, smackSettings, EProducts.QPR, false, false))
								{
									Parent.SetSmackValue(tempVar2, tempVar, eLibraries.ResourceList);
									hl7SmackTbl = Parent.GetSmackValue(eLibraries.ResourceList, EProducts.QPR);
								}
							}
						}
					}
					// Without mapping tempVar is unchanged, so these lines write back the ID as
					// found.
					prow1.ProviderID = tempVar;
					prow.Attending_Provider = tempVar;
				}
				else // Not found, clear the ID
				{
					prow.Attending_Provider = "";
				}
			}

			// Only explicit referring active (not assigned) is a referring
			if (pCase.ReferringProvider != "" && pCase.ReferringProvider != pCase.AssignedProvider)
			{
				prow2 = Patientds.ProviderTbl.NewProviderTblRow();
				prow2.ProviderID = pCase.ReferringProvider;
				if (GetReferringProviderRow(prow2))
				{
					Patientds.ProviderTbl.AddProviderTblRow(prow2);
				}
				else // Not found, clear the ID
				{
					prow.Referring_Provider = "";
				}
			}

			// Each carrier is looked up in MWINS, and one not found is cleared on prow, so the
			// patient row names only carriers that have a row in InsuranceTbl.
			if (prow.Primary_Insurance != "")
			{
				BelriBex.Common.DataSets.Patient.InsuranceTblRow InsPrimaryRow;
				InsPrimaryRow = Patientds.InsuranceTbl.NewInsuranceTblRow();
				InsPrimaryRow.Code = prow.Primary_Insurance;
				// PlanID and Policy_Number both carry the case's policy number.
				InsPrimaryRow.PlanID = pCase.PolicyNumber1;
				InsPrimaryRow.Plan_Effective_Date = pCase.PolicyNumber1StartDate;
				InsPrimaryRow.Plan_Expiration_Date = pCase.PolicyNumber1EndDate;
				InsPrimaryRow.Group_Number = pCase.GroupNumber1;
				InsPrimaryRow.Group_Name = pCase.GroupName1;
				InsPrimaryRow.Policy_Number = pCase.PolicyNumber1;

				// The group names are also copied onto the patient row near the end.
				if (GetInsuranceRow(InsPrimaryRow))
				{
					Patientds.InsuranceTbl.AddInsuranceTblRow(InsPrimaryRow);
				}
				else // Not found, clear the ID
				{
					prow.Primary_Insurance = "";
				}
			}

			if (prow.Secondary_Insurance != "")
			{
				BelriBex.Common.DataSets.Patient.InsuranceTblRow InsSecondaryRow;
				InsSecondaryRow = Patientds.InsuranceTbl.NewInsuranceTblRow();
				InsSecondaryRow.Code = prow.Secondary_Insurance;
				InsSecondaryRow.PlanID = pCase.PolicyNumber2;
				InsSecondaryRow.Plan_Effective_Date = pCase.PolicyNumber2StartDate;
				InsSecondaryRow.Plan_Expiration_Date = pCase.PolicyNumber2EndDate;
				InsSecondaryRow.Group_Number = pCase.GroupNumber2;
				InsSecondaryRow.Group_Name = pCase.GroupName2;
				InsSecondaryRow.Policy_Number = pCase.PolicyNumber2;

				if (GetInsuranceRow(InsSecondaryRow))
				{
					Patientds.InsuranceTbl.AddInsuranceTblRow(InsSecondaryRow);
				}
				else
				{
					prow.Secondary_Insurance = "";
				}
			}

			if (prow.Tertiary_Insurance != "")
			{
				BelriBex.Common.DataSets.Patient.InsuranceTblRow InsTertiaryRow;
				InsTertiaryRow = Patientds.InsuranceTbl.NewInsuranceTblRow();
				InsTertiaryRow.Code = prow.Tertiary_Insurance;
				InsTertiaryRow.PlanID = pCase.PolicyNumber3;
				InsTertiaryRow.Plan_Effective_Date = pCase.PolicyNumber3StartDate;
				InsTertiaryRow.Plan_Expiration_Date = pCase.PolicyNumber3EndDate;
				InsTertiaryRow.Group_Number = pCase.GroupNumber3;
				InsTertiaryRow.Group_Name = pCase.GroupName3;
				InsTertiaryRow.Policy_Number = pCase.PolicyNumber3;

				if (GetInsuranceRow(InsTertiaryRow))
				{
					Patientds.InsuranceTbl.AddInsuranceTblRow(InsTertiaryRow);
				}
				else
				{
					prow.Tertiary_Insurance = "";
				}
			}

			// The insured names are Last^First^Middle strings from GetInsuredParties, or empty
			// when the insured chart had no name row.
			prow.Primary_Insurance_PolicyHolder_Name = pCase.PrimaryInsuredName;
			prow.Primary_Ins_Relation = pCase.PrimaryInsuredRelationship;
			// "Insurance is" is the patient when the insured's chart is the patient's own, No
			// otherwise.
			prow.Primary_Insurance_Is = pCase.PrimaryInsured == prow.PatientID.Trim() ? (int)eInsuredIs.Patient : (int)eInsuredIsYesNo.No;
			// GetInsuredParties stored the insured charts trimmed, so the patient ID is trimmed
			// too for each of the three comparisons.
			prow.Secondary_Insurance_Is = pCase.SecondaryInsured == prow.PatientID.Trim() ? (int)eInsuredIs.Patient : (int)eInsuredIsYesNo.No;
			prow.Tertiary_Insurance_Is = pCase.TertiaryInsured == prow.PatientID.Trim() ? (int)eInsuredIs.Patient : (int)eInsuredIsYesNo.No;
			prow.Secondary_Insurance_PolicyHolder_Name = pCase.SecondaryInsuredName;
			prow.Second_Ins_Relation = pCase.SecondaryInsuredRelationship;
			prow.Tertiary_Insurance_PolicyHolder_Name = pCase.TertiaryInsuredName;
			prow.Tert_Ins_Relation = pCase.TertiaryInsuredRelationship;
			// These copy GroupName1 to GroupName3 from the case even when the carrier lookup above
			// cleared that carrier.
			prow.Primary_Group_Name = pCase.GroupName1;
			prow.Secondary_Group_Name = pCase.GroupName2;
			prow.Tertiary_Group_Name = pCase.GroupName3;
		}

		/// <summary>
		/// Builds one patient row, adds it to Patientds and returns it. With caching on it copies
		/// the cached row whose PatientID matches, found by a linear scan; otherwise it reads the
		/// current row of Reader. Marital_Status stays -1 on both branches, because cached rows
		/// were built by the reader branch, and GetPatient sets it from the case afterwards.
		/// </summary>
		private Patient.PatientTblRow GetPatientRow(Patient Patientds, AdsDataReader Reader, string PatientID)
		{
			string sex;
			Patient.PatientTblRow prow = Patientds.PatientTbl.NewPatientTblRow();

			// This placeholder is only kept if a cached match overwrites it. The uncached path
			// replaces it with the stored date or DateTime.MaxValue.
			prow.Death_Date = DateTime.Now.AddYears(50);
			prow.Marital_Status = -1;

			if (m_CachedPatientData)
			{
				bool bFound = false;
				foreach (Patient.PatientTblRow row in PatientdsCache.PatientTbl.Rows)
				{
					// The comparison is exact, with no trimming or case folding.
					if (row.PatientID == PatientID)
					{
						bFound = true;

						prow.PatientID = PatientID;
						prow.Last_Name = row.Last_Name;
						prow.First_Name = row.First_Name;
						prow.Middle_Initial = row.Middle_Initial;
						prow.Address_1 = row.Address_1;
						prow.Address_2 = row.Address_2;
						prow.City = row.City;
						prow.State = row.State;
						prow.Zip_Code = row.Zip_Code;
						prow.Home_Phone = row.Home_Phone;
						prow.Work_Phone = row.Work_Phone;
						prow.Birth_Date = row.Birth_Date;
						prow.Sex = row.Sex;
						prow.Social_Security = row.Social_Security;
						// Patient_Code is always empty, on both branches.
						prow.Patient_Code = "";
						prow.Cell_Phone = row.Cell_Phone;
						prow.Email = row.Email;
						prow.Death_Date = row.Death_Date;
						prow.Race = row.Race;
						prow.Ethnicity = row.Ethnicity;
						prow.Language = row.Language;
						prow.Suffix = row.Suffix;
						prow.Marital_Status = row.Marital_Status;
						prow.Inactive = row.Inactive;
						prow.PatientType = row.PatientType;
						break;
					}
				}
				// When reached from GetGuarantorRow, this exception ends in GetPatient's guarantor
				// catch, which logs it.
				if (!bFound)
				{
					throw new HL7DBException("Patient not found: " + PatientID + ".  It is probable that this patient has been deleted, but is still specified as a Guarantor in another Patient Case.");
				}
			}
			else
			{
				// The chart number is read with GetString, while the other text fields use the
				// nullable read.
				prow.PatientID = Reader.GetString(0);
				prow.Last_Name = Reader.GetNullableStringAdv(1);
				prow.First_Name = Reader.GetNullableStringAdv(2);
				prow.Middle_Initial = Reader.GetNullableStringAdv(3);
				prow.Address_1 = Reader.GetNullableStringAdv(4);
				prow.Address_2 = Reader.GetNullableStringAdv(5);
				prow.City = Reader.GetNullableStringAdv(6);
				prow.State = Reader.GetNullableStringAdv(7);
				prow.Zip_Code = Reader.GetNullableStringAdv(8);
				// Phones are normalized by Utils.HL7PhoneNumber here, so cached rows already hold
				// the normalized form.
				prow.Home_Phone = Utils.HL7PhoneNumber(Reader.GetNullableStringAdv(9));
				prow.Work_Phone = Utils.HL7PhoneNumber(Reader.GetNullableStringAdv(10));
				prow.Cell_Phone = Utils.HL7PhoneNumber(Reader.GetNullableStringAdv(16));
				prow.Email = Reader.GetNullableStringAdv(17);
				prow.Race = Reader.GetNullableStringAdv(18);
				prow.Ethnicity = Reader.GetNullableStringAdv(19);
				prow.Language = Reader.GetNullableStringAdv(20);
				prow.Suffix = Reader.GetNullableStringAdv(21);

				if (!Reader.IsDBNull(22))
				{
					prow.Death_Date = Reader.GetDateTime(22);
				}
				else
				{
					// No death date: a date in the future, as the SQL Server layer gives, so no
					// PID-29 is sent.
					prow.Death_Date = DateTime.MaxValue;
				}
				if (!Reader.IsDBNull(14))
				{
					prow.Birth_Date = Reader.GetDateTime(14);
				}
				else
				{
					// A null birth date becomes DateTime.MinValue.
					prow.Birth_Date = DateTime.MinValue;
				}
				sex = Reader.GetNullableStringAdv(13);
				// Only the exact texts Male and Female map to M and F; anything else, including
				// empty, gives U.
				if (sex == "Male")
					prow.Sex = "M";
				else if (sex == "Female")
					prow.Sex = "F";
				else
					prow.Sex = "U";

				prow.Social_Security = Reader.GetNullableStringAdv(11);
				prow.Patient_Code = "";
				// Inactive is read as a non-null boolean and stored as the matching
				// eBooleanSQLValue code.
				prow.Inactive = Reader.GetBoolean(23) ? (int)eBooleanSQLValue.True : (int)eBooleanSQLValue.False;
				prow.PatientType = Reader.GetNullableStringAdv(24);
			}

			Patientds.PatientTbl.Rows.Add(prow);
			return prow;
		}

		/// <summary>
		/// Fills the carrier fields of irow from the MWINS row with the same Code and blanks every
		/// insured field; returns false when no row matches or the query fails, logging the
		/// failure.
		/// </summary>
		private bool GetInsuranceRow(BelriBex.Common.DataSets.Patient.InsuranceTblRow irow)
		{
			AdsDataReader reader = null;
			string strCode = irow.Code;

			StringBuilder sb = new StringBuilder("SELECT ");
			sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(InsuranceColumns))));
			sb.Append("FROM [MWINS] where [Code] = ?");
			string strQuery = sb.ToString();
			AdsCommand adsCommand = new AdsCommand(strQuery, adsPracticeConnection);
			adsCommand.Parameters.Add(0, strCode);

			try
			{
				adsCommand.Connection.Open();
				reader = adsCommand.ExecuteReader();

				if (reader.Read())
				{
					irow.Name = reader.GetNullableStringAdv(0);
					irow.Address_1 = reader.GetNullableStringAdv(1);
					irow.Address_2 = reader.GetNullableStringAdv(2);
					irow.City = reader.GetNullableStringAdv(3);
					irow.State = reader.GetNullableStringAdv(4);
					irow.Zip_Code = reader.GetNullableStringAdv(5);
					irow.Contact = reader.GetNullableStringAdv(7);
					// Column 6 holds the phone and column 7 the contact, so they are read out of
					// order.
					irow.Phone = Utils.HL7PhoneNumber(reader.GetNullableStringAdv(6));
					irow.Insured_Last_Name = "";
					irow.Insured_First_Name = "";
					irow.Insured_Middle_Initital = "";
					irow.Insured_Sex = "";
					irow.Insured_State = "";
					irow.Insured_Zip_Code = "";
					irow.Insured_City = "";
					irow.Insured_Birth_Date = DateTime.MinValue;
					irow.Insured_Address_1 = "";
					irow.Insured_Address_2 = "";
				}
				else
				{
					return false;
				}
			}
			catch (Exception)
			{
				BelriBexLogging.WriteErrorLogFile("Exception warning: GetInsuranceRow not found: " + strCode, true);
				return false;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				adsCommand.Connection.Close();
				adsCommand.Dispose();
			}
			return true;
		}

		private bool GetPrimaryProviderRow(BelriBex.Common.DataSets.Patient.ProviderTblRow r1)
		{
			// Attending providers are looked up in MWPHY.
			return GetProviderRow(r1, "[MWPHY]");
		}

		private bool GetReferringProviderRow(BelriBex.Common.DataSets.Patient.ProviderTblRow r1)
		{
			// Referring providers are looked up in a separate table, MWRPH.
			return GetProviderRow(r1, "[MWRPH]");
		}

		/// <summary>
		/// Shared by both provider lookups and GetProviderInfo, which all pass fixed table names;
		/// reads columns in ProviderColumns order and returns false when the code is absent or the
		/// query fails.
		/// </summary>
		private bool GetProviderRow(BelriBex.Common.DataSets.Patient.ProviderTblRow r1, string TableName)
		{
			AdsDataReader reader = null;
			string strCode = r1.ProviderID;

			StringBuilder sb = new StringBuilder("SELECT ");
			sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ProviderColumns))));
			sb.Append(" from " + TableName + " where [Code] = ?");
			string strQuery = sb.ToString();
			AdsCommand adsCommand = new AdsCommand(strQuery, adsPracticeConnection);
			adsCommand.Parameters.Add(0, strCode);
			try
			{
				adsCommand.Connection.Open();
				reader = adsCommand.ExecuteReader();
				if (reader.Read())
				{
					r1.First_Name = reader.GetNullableStringAdv(1);
					r1.Last_Name = reader.GetNullableStringAdv(0);
					r1.Middle_Name = reader.GetNullableStringAdv(2);
					r1.Credentials = reader.GetNullableStringAdv(3);
					r1.Address1 = reader.GetNullableStringAdv(4);
					r1.Address2 = reader.GetNullableStringAdv(5);
					r1.City = reader.GetNullableStringAdv(6);
					r1.State = reader.GetNullableStringAdv(7);
					r1.Zip = reader.GetNullableStringAdv(8);
					// Provider phones are copied as stored, without the HL7PhoneNumber formatting
					// used for patients and carriers.
					r1.HomePhone = reader.GetNullableStringAdv(10);
					r1.WorkPhone = reader.GetNullableStringAdv(9);
					r1.CellPhone = reader.GetNullableStringAdv(12);
					r1.FaxNumber = reader.GetNullableStringAdv(11);
					r1.Email = reader.GetNullableStringAdv(13);
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				BelriBexLogging.WriteErrorLogFile("Exception error retrieving Provider " + strCode + ": " + ex.Message);
				return false;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				adsCommand.Connection.Close();
				adsCommand.Dispose();
			}

			return true;
		}

		/// <summary>
		/// Fills grow for Guarantor. A guarantor other than the patient is read through GetPatient
		/// with RootInfoOnly, which throws when the chart is missing; a patient who is their own
		/// guarantor is copied from prow without a query.
		/// </summary>
		private void GetGuarantorRow(Patient.PatientTblRow prow, Patient.GuarantorTblRow grow, string Guarantor)
		{
			grow.GuarantorID = Guarantor;

			// In version 1, HL7 doesn't process this information
			grow.Birth_Date = DateTime.MinValue;
			grow.Sex = "U";
			grow.Social_Security = "";

			// For version 1, we don't allow guarantor to be array, but may have to change it later
			if (Guarantor != prow.PatientID)
			{
				// Use the Patient's database
				Patient patientUnused = new Patient();
				GetPatient(Guarantor, -1, patientUnused, true);
				// GetPatient cleared patientUnused and added exactly one row, so index 0 holds the
				// guarantor's record.
				Patient.PatientTblRow pat = (Patient.PatientTblRow)patientUnused.PatientTbl.Rows[0];
				grow.Last_Name = pat.Last_Name;
				grow.First_Name = pat.First_Name;
				grow.Middle_Initial = pat.Middle_Initial;
				grow.Address_1 = pat.Address_1;
				grow.Address_2 = pat.Address_2;
				grow.City = pat.City;
				grow.State = pat.State;
				grow.Zip_Code = pat.Zip_Code;
				grow.Home_Phone = pat.Home_Phone;
				grow.Work_Phone = pat.Work_Phone;

				patientUnused.Dispose();
			}
			else
			{
				// It's me!  The patient is their own Guarantor, so we copy the fields to save unnecessary calls
				// Use the case info
				grow.Address_1 = prow.Address_1;
				grow.Address_2 = prow.Address_2;
				grow.City = prow.City;
				grow.State = prow.State;
				grow.Zip_Code = prow.Zip_Code;
				grow.First_Name = prow.First_Name;
				grow.Last_Name = prow.Last_Name;
				grow.Middle_Initial = prow.Middle_Initial;
				grow.Home_Phone = prow.Home_Phone;
				grow.Work_Phone = prow.Work_Phone;
			}
		}

		/// <summary>
		/// Fills pCase with one case for chart ID, or with case CaseID when it is not -1, and
		/// returns whether any MWCAS row was read.
		/// </summary>
		private bool GetPatientCase(string ID, int CaseID, int DefaultCase, CPatientCase pCase)
		{
			// The cache holds the case per chart that the default-case option picks, so it serves
			// only lookups without a CaseID. A chart that is not cached, or a given CaseID, falls
			// through to the database query even with caching on.
			if (m_CachedPatientData && CaseID == -1)
			{
				CPatientCase cached = (CPatientCase)CaseCache[ID];

				if (cached != null)
				{
					pCase.AssignedProvider = cached.AssignedProvider;
					pCase.CaseNumber = cached.CaseNumber;
					pCase.ChartNumber = cached.ChartNumber;
					pCase.DateModified = cached.DateModified;
					pCase.GroupNumber1 = cached.GroupNumber1;
					pCase.GroupNumber2 = cached.GroupNumber2;
					pCase.GroupNumber3 = cached.GroupNumber3;
					pCase.GroupName1 = cached.GroupName1;
					pCase.GroupName2 = cached.GroupName2;
					pCase.GroupName3 = cached.GroupName3;
					pCase.Guarantor = cached.Guarantor;
					pCase.InsuranceCarrier1 = cached.InsuranceCarrier1;
					pCase.InsuranceCarrier2 = cached.InsuranceCarrier2;
					pCase.InsuranceCarrier3 = cached.InsuranceCarrier3;
					pCase.PolicyNumber1 = cached.PolicyNumber1;
					pCase.PolicyNumber1EndDate = cached.PolicyNumber1EndDate;
					pCase.PolicyNumber1StartDate = cached.PolicyNumber1StartDate;
					pCase.PolicyNumber2 = cached.PolicyNumber2;
					pCase.PolicyNumber2EndDate = cached.PolicyNumber2EndDate;
					pCase.PolicyNumber2StartDate = cached.PolicyNumber2StartDate;
					pCase.PolicyNumber3 = cached.PolicyNumber3;
					pCase.PolicyNumber3EndDate = cached.PolicyNumber3EndDate;
					pCase.PolicyNumber3StartDate = cached.PolicyNumber3StartDate;
					pCase.ReferringProvider = cached.ReferringProvider;
					pCase.Marital_Status = cached.Marital_Status;
					pCase.PrimaryInsured = cached.PrimaryInsured;
					pCase.PrimaryInsuredName = cached.PrimaryInsuredName;
					pCase.PrimaryInsuredRelationship = cached.PrimaryInsuredRelationship;
					pCase.SecondaryInsured = cached.SecondaryInsured;
					pCase.SecondaryInsuredName = cached.SecondaryInsuredName;
					pCase.SecondaryInsuredRelationship = cached.SecondaryInsuredRelationship;
					pCase.TertiaryInsured = cached.TertiaryInsured;
					pCase.TertiaryInsuredName = cached.TertiaryInsuredName;
					pCase.TertiaryInsuredRelationship = cached.TertiaryInsuredRelationship;
					return true;
				}
			}

			AdsDataReader reader = null;
			string strQuery = "";
			bool bFound = false;
			StringBuilder sb = new StringBuilder("SELECT ");
			sb.Append(Utils.BuildColumnList(Enum.GetNames(typeof(CaseColumns))));
			sb.Append("FROM MWCAS where");

			if (CaseID == -1)
			{
				// We don't have specific case info, return the acceptable case
				sb.Append(" [Chart Number] = ?");
			}
			else
			{
				// We know the case, it's easy
				sb.Append(" [Case Number] = " + CaseID);
			}

			strQuery = sb.ToString();
			AdsCommand adsCommand = new AdsCommand(strQuery, adsPracticeConnection);

			if (CaseID == -1)
			{
				adsCommand.Parameters.Add(0, ID);
			}

			try
			{
				adsCommand.Connection.Open();
				reader = adsCommand.ExecuteReader();

				// Determine the case?
				DateTime DateMod = DateTime.MinValue;
				int CaseNumber = -1;

				// Starting at Int32.MaxValue lets the first row pass the LastPost test; the other
				// options start from pCase's constructed values.
				if (DefaultCase == (int)eCaseOption.LastPost)
				{
					pCase.CaseNumber = Int32.MaxValue;
				}

				while (reader.Read())
				{
					bFound = true;

					DateMod = DateTime.MinValue;
					if (!reader.IsDBNull(21))
					{
						DateMod = reader.GetDateTime(21);
					}

					CaseNumber = reader.GetInt32(1);

					// With a given CaseID there is no filter, so if several rows match, the last
					// one read is kept.
					if (CaseID == -1)
					{
						// A row must beat the case held so far or it is skipped. Example with rows
						// 3, 7, 5 under LastPost: 3 passes because 3 > MaxValue is false, then 7 >
						// 3 and 5 > 3 are skipped, leaving 3; FirstCase leaves 7. Any other option
						// value, including -1 from GetDefaultCaseOption, throws into the catch
						// below.
						switch (DefaultCase)
						{
							case (int)eCaseOption.LastModified:
								if (DateMod <= pCase.DateModified)
								{
									continue;
								}
								break;
							case (int)eCaseOption.FirstCase:
								if (CaseNumber <= pCase.CaseNumber)
								{
									continue;
								}
								break;
							case (int)eCaseOption.LastPost:
								if (CaseNumber > pCase.CaseNumber)
								{
									continue;
								}
								break;
							default:
								throw new HL7DBException("Invalid Default Case found.");
						}
					}

					pCase.ChartNumber = reader.GetNullableStringAdv(0);
					pCase.Guarantor = reader.GetNullableStringAdv(2);
					pCase.InsuranceCarrier1 = reader.GetNullableStringAdv(3);
					pCase.InsuranceCarrier2 = reader.GetNullableStringAdv(4);
					pCase.InsuranceCarrier3 = reader.GetNullableStringAdv(5);
					pCase.GroupNumber1 = reader.GetNullableStringAdv(15);
					pCase.GroupNumber2 = reader.GetNullableStringAdv(16);
					pCase.GroupNumber3 = reader.GetNullableStringAdv(17);
					pCase.GroupName1 = reader.GetNullableStringAdv(18);
					pCase.GroupName2 = reader.GetNullableStringAdv(19);
					pCase.GroupName3 = reader.GetNullableStringAdv(20);
					pCase.PolicyNumber1 = reader.GetNullableStringAdv(6);
					pCase.PolicyNumber2 = reader.GetNullableStringAdv(7);
					pCase.PolicyNumber3 = reader.GetNullableStringAdv(8);

					if (!reader.IsDBNull(9))
					{
						pCase.PolicyNumber1StartDate = reader.GetDateTime(9);
					}
					if (!reader.IsDBNull(10))
					{
						pCase.PolicyNumber2StartDate = reader.GetDateTime(10);
					}
					if (!reader.IsDBNull(11))
					{
						pCase.PolicyNumber3StartDate = reader.GetDateTime(11);
					}
					if (!reader.IsDBNull(12))
					{
						pCase.PolicyNumber1EndDate = reader.GetDateTime(12);
					}
					if (!reader.IsDBNull(13))
					{
						pCase.PolicyNumber2EndDate = reader.GetDateTime(13);
					}
					if (!reader.IsDBNull(14))
					{
						pCase.PolicyNumber3EndDate = reader.GetDateTime(14);
					}
					pCase.AssignedProvider = reader.GetNullableStringAdv(23);
					pCase.ReferringProvider = reader.GetNullableStringAdv(22);
					pCase.DateModified = DateMod;
					pCase.CaseNumber = CaseNumber;

					GetInsuredParties(reader, pCase);
					pCase.Marital_Status = reader.GetNullableStringAdv(30);
				}
			}
			catch (Exception ex)
			{
				if (CaseID != -1)
				{
					BelriBexLogging.WriteErrorLogFile("Exception Warning: GetPatientCase not found for CaseID = "
														  + CaseID + " Exception: " + ex.Message + ex.StackTrace, true);
				}
				else
				{
					BelriBexLogging.WriteErrorLogFile("Exception Warning: GetPatientCase not found for Chart ID = " +
														  ID + " Exception: " + ex.Message + ex.StackTrace, true);
				}
				// bFound is true if any row was read before the failure, so a partly filled pCase
				// can still be reported as found.
				return bFound;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				adsCommand.Connection.Close();
				adsCommand.Dispose();
			}

			return bFound;
		}

		/// <summary>
		/// Reads the insured parties of a case row (columns 24 to 29): each insured's chart number
		/// and name, and the relationship.
		/// </summary>
		private void GetInsuredParties(AdsDataReader reader, CPatientCase pCase)
		{
			if (!reader.IsDBNull(24))
			{
				string strTemp = reader.GetString(24).Trim();
				pCase.PrimaryInsured = strTemp;
				List<string> arNamePrimary = GetPatientName(strTemp);
				// Joined as Last^First^Middle; empty when GetPatientName finds no row or fails.
				pCase.PrimaryInsuredName = arNamePrimary != null ? arNamePrimary[0] + "^" + arNamePrimary[1] + "^" + arNamePrimary[2] : "";
			}
			if (!reader.IsDBNull(25))
			{
				string strTemp = reader.GetString(25).Trim();
				// Relationships are stored trimmed, as read, with no mapping.
				pCase.PrimaryInsuredRelationship = strTemp;
			}
			if (!reader.IsDBNull(26))
			{
				string strTemp = reader.GetString(26).Trim();
				pCase.SecondaryInsured = strTemp;
				List<string> arNameSecondary = GetPatientName(strTemp);
				pCase.SecondaryInsuredName = arNameSecondary != null ? arNameSecondary[0] + "^" + arNameSecondary[1] + "^" + arNameSecondary[2] : "";
			}
			if (!reader.IsDBNull(27))
			{
				string strTemp = reader.GetString(27).Trim();
				pCase.SecondaryInsuredRelationship = strTemp;
			}
			if (!reader.IsDBNull(28))
			{
				string strTemp = reader.GetString(28).Trim();
				pCase.TertiaryInsured = strTemp;
				List<string> arNameTertairy = GetPatientName(strTemp);
				pCase.TertiaryInsuredName = arNameTertairy != null ? arNameTertairy[0] + "^" + arNameTertairy[1] + "^" + arNameTertairy[2] : "";
			}
			if (!reader.IsDBNull(29))
			{
				string strTemp = reader.GetString(29).Trim();
				pCase.TertiaryInsuredRelationship = strTemp;
			}
		}

		/// <summary>
		/// Returns the trimmed Last Name, First Name and Middle Initial, with nulls as empty
		/// strings, for the first MWPAT row with this chart number, or null when there is no such
		/// row or the query fails.
		/// </summary>
		public List<string> GetPatientName(string ChartNumber)
		{
			var connString = adsPracticeConnection.ConnectionString;
			// A separate connection built from the same string lets this run while a caller's
			// reader is open on the shared connection, which the Close in the finally would
			// otherwise shut under that reader.
			var cmd = new AdsConnection(connString);
			var command = new AdsCommand("Select [Last Name], [First Name], [Middle Initial] FROM MWPAT WHERE [Chart Number] = ?", cmd);
			command.Parameters.Add(0, ChartNumber);
			AdsDataReader reader = null;
			try
			{
				command.Connection.Open();
				reader = command.ExecuteReader();
				while (reader.Read())
				{
					string strBuffer1 = "";
					string strBuffer2 = "";
					string strBuffer3 = "";

					if (!reader.IsDBNull(0))
					{
						strBuffer1 = reader.GetString(0).Trim();
					}
					if (!reader.IsDBNull(1))
					{
						strBuffer2 = reader.GetString(1).Trim();
					}
					if (!reader.IsDBNull(2))
					{
						strBuffer3 = reader.GetString(2).Trim();
					}

					List<string> PatientName = new List<string>();
					PatientName.Add(strBuffer1);
					PatientName.Add(strBuffer2);
					PatientName.Add(strBuffer3);
					return PatientName;
				}

				return null;
			}
			catch (Exception ex)
			{
				BelriBexLogging.WriteErrorLogFile("Exception error getting name for chartNumber: " + ChartNumber + " : " + ex.Message + ex.StackTrace);
				return null;
			}
			finally
			{
				command.Connection.Close();
				command.Dispose();
				cmd.Dispose();

				command = null;
				reader = null;
			}
		}

		/// <summary>
		/// Reads MWOPT's Case Default value, which the case pickers compare with eCaseOption;
		/// returns -1 on any failure, including a null or non-int value whose cast throws inside
		/// the try.
		/// </summary>
		private int GetDefaultCaseOption()
		{
			int iDefaultCase = -1;
			string strQuery1 = "SELECT [Case Default] from MWOPT";

			AdsCommand adsPatientDefaultCaseCommand = new AdsCommand(strQuery1, adsPracticeConnection);
			try
			{
				adsPatientDefaultCaseCommand.Connection.Open();
				iDefaultCase = (int)adsPatientDefaultCaseCommand.ExecuteScalar();
			}
			catch (Exception ex)
			{
				BelriBexLogging.WriteErrorLogFile("Exception Warning: GetDefaultCaseOption not found. Exception: "
					+ ex.Message + ex.StackTrace, true);
				return -1;
			}
			finally
			{
				adsPatientDefaultCaseCommand.Connection.Close();
				adsPatientDefaultCaseCommand.Dispose();
			}

			return iDefaultCase;
		}

		public void GetPatientList(StringCollection Patients)
		{
			this.GetPatientList(Patients, DateTime.MinValue);
		}

		/// <summary>
		/// Clears Patients and fills it with chart numbers: all of MWPAT when dtStartFromDate is
		/// MinValue or before 1990, otherwise active charts with a transaction or appointment on or
		/// after the first day of that date's month.
		/// </summary>
		public void GetPatientList(StringCollection Patients, DateTime dtStartFromDate)
		{
			AdsDataReader reader = null;
			Patients.Clear();

			string strQuery = string.Empty;
			if (dtStartFromDate == DateTime.MinValue || dtStartFromDate.Year < 1990)
			{
				/*
				 * Select all the patients in the demographics database, regardless of  
				 * whether the patient any activitiy or history.
				 */
				strQuery = "SELECT [Chart Number] from [MWPAT]";
			}
			else
			{
				/*
				 * Select all the patients that have activity that would have been synced
				 * via the treatment note. We select only "active" patient.
				 * We pull UNIQUE patient records from
				 * the MWTRN (transaction) table which is the raw data that is used to create
				 * the treatment note, and also from the OHAPP (appointment) table, 
				 * which is used to create the scheduling sync. The result set will contain the
				 * PatientID which will presumably have one appointment or one procedure for
				 * that month.
				 */
				strQuery = string.Format("Select MWTRN.[Chart Number] as [Patient Chart] From MWTRN" +
										 " join MWPAT on MWTRN.[Chart Number] = MWPAT.[Chart Number] and MWPAT.Inactive = False" +
										 " Where MWTRN.[Date From] >= '{1:D2}/01/{0:D4}' AND MWTRN.[Transaction Type] <= 'H' AND" +
										 " MWTRN.[Chart Number] <> ''" +
										 " UNION " +
										 " Select OHAPP.[Chart Number] as [Patient Chart] From OHAPP " +
										 " join MWPAT on OHAPP.[Chart Number] = MWPAT.[Chart Number] and MWPAT.Inactive = False" +
										 " Where OHAPP.[Date] >= '{1:D2}/01/{0:D4}' AND OHAPP.[Chart Number] <> ''",
										 dtStartFromDate.Year, dtStartFromDate.Month);
			}

			// The dated query uses only year and month, argument 0 being the year and 1 the month,
			// so a start date in month 3 becomes 03/01 followed by the four-digit year, and the
			// day is dropped. UNION removes charts found in both tables.
			AdsCommand PatCommand = new AdsCommand(strQuery, adsPracticeConnection);
			try
			{
				PatCommand.Connection.Open();
				reader = PatCommand.ExecuteReader();

				while (reader.Read())
				{
					string strName = reader.GetString(0);
					Patients.Add(strName);

				}
			}
			catch (Exception ex)
			{
				// Unlike the lookup helpers, a failure here reaches the caller, wrapped in
				// HL7DBException.
				throw new HL7DBException("GetPatientList", ex);
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
				PatCommand.Connection.Close();
				PatCommand.Dispose();
			}
		}

		/// <summary>
		/// Looks up ProviderID in MWPHY only and, when it is found, fills pi; returns false without
		/// touching pi when it is not.
		/// </summary>
		public bool GetProviderInfo(string ProviderID, ref BelriBex.Common.ProviderInfo pi)
		{
			Patient pds = new Patient();
			Patient.ProviderTblRow r1 = pds.ProviderTbl.NewProviderTblRow();
			r1.ProviderID = ProviderID;
			bool results = GetProviderRow(r1, "[MWPHY]");
			if (!results) //Not found
			{
				return false;
			}
			if (Parent.ConnectionType == eTargetSystem.QPR)
			{
				if (Parent.EnableMapping != null)
				{
					if ((bool)Parent.EnableMapping)
					{
						string tempVar = ProviderID;
						HL7SmackSettingsDataTable smackSettings = Parent.GetSmackSettings(eLibraries.ResourceList);
						HL7SmackDataTable hl7SmackTbl = Parent.GetSmackValue(eLibraries.ResourceList, EProducts.QPR);
						// Here ProviderID itself is passed by ref, so a mapped ID replaces it and
						// becomes pi.ResourceCode, while tempVar keeps the original for
						// SetSmackValue.
						if (Smacker.SmackLibrary(ref ProviderID, ref hl7SmackTbl, smackSettings, EProducts.QPR, false, false))
						{
							Parent.SetSmackValue(tempVar, ProviderID, eLibraries.ResourceList);
							hl7SmackTbl = Parent.GetSmackValue(eLibraries.ResourceList, EProducts.QPR);
						}
					}
				}
			}
			pi.ResourceCredentials = r1.Credentials;
			pi.ResourceFirstName = r1.First_Name;
			pi.ResourceLastName = r1.Last_Name;
			pi.ResourceMiddleName = r1.Middle_Name;
			pi.ResourceCode = ProviderID;
			pi.Address1 = r1.Address1;
			pi.Address2 = r1.Address2;
			pi.City = r1.City;
			pi.State = r1.State;
			pi.ZipCode = r1.Zip;
			pi.HomePhone = r1.HomePhone;
			pi.WorkPhone = r1.WorkPhone;
			pi.CellPhone = r1.CellPhone;
			pi.Email = r1.Email;
			pi.FaxNumber = r1.FaxNumber;
			pds.Dispose();

			return true;
		}
		#endregion
	}
}
