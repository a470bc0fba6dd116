-- The host practice program's side of a 270 (its practice database is not in this code base): the
-- procedures BelriBex.Shared.EdiProcessor calls on it, answering for one practice, provider and patient with one case,
-- appointment and primary payer (60054).
CREATE TABLE IF NOT EXISTS __ads_procedures (name TEXT PRIMARY KEY, body TEXT);
INSERT OR REPLACE INTO __ads_procedures VALUES
('spSelectPractice_ForEDI', 'SELECT ''FAMILY CLINIC'' AS PracticeName, ''741234567'' AS TaxID, NULL AS ServerDirectUserName, NULL AS ServerDirectPassword, NULL AS EDIReceiverUserName, NULL AS EDIReceiverPassword, ''RECEIVER01'' AS EDIReceiverCode, ''B100'' AS EDIBillingID'),
('spSelectPatientAppointment_ForEDI', 'SELECT 7 AS AppointmentID, ''2026-03-05'' AS AppointmentDate, 30 AS AppointmentLength, ''2026-03-05 09:30:00'' AS AppointmentTime, 11 AS CaseID, ''P100'' AS PatientID WHERE :AppointmentID = 7'),
('spSelectPatient_ForEDI', 'SELECT ''P100'' AS PatientID, ''JANE'' AS FirstName, ''Q'' AS MiddleInitial, ''SMITH'' AS LastName, ''1980-01-15'' AS DateOfBirth, NULL AS EmployeeID, NULL AS TaxID, ''F'' AS Gender WHERE :PatientID = ''P100'''),
('spSelectPatientProvider_ForEDI', 'SELECT ''WEL'' AS ProviderCode, ''741112222'' AS TaxID, ''MARCUS'' AS FirstName, NULL AS MiddleInitial, ''WELBY'' AS LastName, ''1234567893'' AS NationalProviderIdentifier, NULL AS GroupNationalProviderIdentifier WHERE :PatientID = ''P100'''),
('spSelectCaseProviderWithPayerEnrollment_ForEDI', 'SELECT ''WEL'' AS ProviderCode, ''741112222'' AS TaxID, ''MARCUS'' AS FirstName, NULL AS MiddleInitial, ''WELBY'' AS LastName, ''1234567893'' AS NationalProviderIdentifier, NULL AS GroupNationalProviderIdentifier,'
 || ' ''60054'' AS Primary_PayerID, ''E1'' AS PrimaryPayerProviderEnrollment_EligibilityID, NULL AS PrimaryPayerProviderEnrollment_EligibilityUserID, NULL AS PrimaryPayerProviderEnrollment_EligibilityPassword, 0 AS Primary_NPIOnly,'
 || ' NULL AS Secondary_PayerID, NULL AS SecondaryPayerProviderEnrollment_EligibilityID, NULL AS SecondaryPayerProviderEnrollment_EligibilityUserID, NULL AS SecondaryPayerProviderEnrollment_EligibilityPassword, NULL AS Secondary_NPIOnly,'
 || ' NULL AS Tertiary_PayerID, NULL AS TertiaryPayerProviderEnrollment_EligibilityID, NULL AS TertiaryPayerProviderEnrollment_EligibilityUserID, NULL AS TertiaryPayerProviderEnrollment_EligibilityPassword, NULL AS Tertiary_NPIOnly'
 || ' WHERE :PatientID = ''P100'' AND :CaseID = 11'),
('spSelectPatientPayers_ForEDI', 'SELECT ''AC'' AS Primary_PayerCode, ''60054'' AS Primary_PayerID, ''60054'' AS Primary_EdiPayorNumber, NULL AS Secondary_PayerCode, NULL AS Secondary_PayerID, NULL AS Secondary_EdiPayorNumber,'
 || ' NULL AS Tertiary_PayerCode, NULL AS Tertiary_PayerID, NULL AS Tertiary_EdiPayorNumber WHERE :PatientID = ''P100'' AND :CaseID = 11'),
('spSelectPatientInsurers_ForEDI', 'SELECT ''P100'' AS Primary_InsurancePatientID, ''JANE'' AS Primary_FirstName, ''Q'' AS Primary_MiddleInitial, ''SMITH'' AS Primary_LastName, ''1980-01-15'' AS Primary_DateOfBirth, NULL AS Primary_EmployeeID, NULL AS Primary_TaxID, ''F'' AS Primary_Gender, ''W123456789'' AS Primary_PolicyNumber,'
 || ' NULL AS Secondary_InsurancePatientID, NULL AS Secondary_FirstName, NULL AS Secondary_MiddleInitial, NULL AS Secondary_LastName, NULL AS Secondary_DateOfBirth, NULL AS Secondary_EmployeeID, NULL AS Secondary_TaxID, NULL AS Secondary_Gender, NULL AS Secondary_PolicyNumber,'
 || ' NULL AS Tertiary_InsurancePatientID, NULL AS Tertiary_FirstName, NULL AS Tertiary_MiddleInitial, NULL AS Tertiary_LastName, NULL AS Tertiary_DateOfBirth, NULL AS Tertiary_EmployeeID, NULL AS Tertiary_TaxID, NULL AS Tertiary_Gender, NULL AS Tertiary_PolicyNumber'
 || ' WHERE :PatientID = ''P100'' AND :CaseID = 11');
