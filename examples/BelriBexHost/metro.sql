-- What the METRO data update delivers to a QUADERO 18 shared database made by BelriBex.System's scripts: the
-- submitter, a clearinghouse at a loopback address, two payers, and one payer's 270 templates and
-- field mappings.
INSERT INTO BelriBexConfigurationTypes VALUES (1, 'Eligibility', 'Eligibility settings');
INSERT INTO BelriBexConfigurations (ConfigurationTypeID, ConfigurationKey, ConfigurationValue) VALUES (1, 'SubmitterID', 'SUBMITTER01'), (1, 'InterchangeControlNumber', '41');
INSERT INTO EDIReceivers VALUES (3, 'RelayHealth', 'http://127.0.0.1:8270/realtime', NULL, 'practice1', NULL, 'RECEIVER01', 0);
INSERT INTO EDIServices VALUES (0, 'Eligibility', '270');
INSERT INTO MasterPayers VALUES (10, 'ACME HEALTH');
INSERT INTO Subsidiaries VALUES (11, 'ACME HEALTH', 10), (12, 'ACME HEALTH OHIO', 10);
INSERT INTO SubsidiaryEDIConfigurations VALUES (1, 11, '60054', 3, 0, 1, 1), (2, 12, '61101', 3, 0, 1, 1);
INSERT INTO EDIFlags VALUES (1, 'PF_ENROLLMENT_ID_REQUIRED');
INSERT INTO SubsidiaryEDIConfigurationFlags VALUES (1, 1, 1);
INSERT INTO EDIMessageTypes VALUES (1, 'EDI270', 'Eligibility request');
INSERT INTO EDIMessageTemplateTypes VALUES (1, 'DATA', 'Segments and fields'), (2, 'OUTPUT', 'Separators');
INSERT INTO EDIMessageTemplates VALUES (1, 1, 1, '<EDI270>'
 || '<segment id="ISA"><element>00</element><element length="10"/><element>00</element><element length="10"/><element>ZZ</element><element length="15">{SubmitterID}</element><element>ZZ</element><element length="15">{ReceiverCode}</element><element>{InterchangeDate}</element><element>{Time}</element><element>^</element><element>00501</element><element>{ControlNumber}</element><element>0</element><element>P</element><element>:</element></segment>'
 || '<segment id="GS"><element>HS</element><element>{SubmitterID}</element><element>{ReceiverCode}</element><element>{Date}</element><element>{Time}</element><element>{ControlNumber}</element><element>X</element><element>005010X279A1</element></segment>'
 || '<segment id="ST"><element>270</element><element>0001</element><element>005010X279A1</element></segment>'
 || '<segment id="BHT"><element>0022</element><element>13</element><element>{ControlNumber}</element><element>{Date}</element><element>{Time}</element></segment>'
 || '<segment id="HL"><element>1</element><element/><element>20</element><element>1</element></segment>'
 || '<segment id="NM1"><element>PR</element><element>2</element><element>{PayerName}</element><element/><element/><element/><element/><element>PI</element><element>{PayerNumber}</element></segment>'
 || '<segment id="HL"><element>2</element><element>1</element><element>21</element><element>1</element></segment>'
 || '<segment id="NM1"><element>1P</element><element>1</element><element>{ProviderLastName}</element><element>{ProviderFirstName}</element><element/><element/><element/><element>XX</element><element>{ProviderNPI}</element></segment>'
 || '<segment id="HL"><element>3</element><element>2</element><element>22</element><element>0</element></segment>'
 || '<segment id="NM1"><element>IL</element><element>1</element><element>{SubscriberLastName}</element><element>{SubscriberFirstName}</element><element>{SubscriberMiddleInitial}</element><element/><element/><element>MI</element><element>{SubscriberID}</element></segment>'
 || '<segment id="DMG"><element>D8</element><element>{SubscriberBirthDate}</element><element>{SubscriberGender}</element></segment>'
 || '<segment id="DTP"><element>291</element><element>D8</element><element>{ServiceDate}</element></segment>'
 || '<segment id="EQ"><element>{ServiceType}</element></segment>'
 || '<segment id="SE"><element/><element>0001</element></segment>'
 || '<segment id="GE"><element>1</element><element>{ControlNumber}</element></segment>'
 || '<segment id="IEA"><element>1</element><element>{ControlNumber}</element></segment></EDI270>', '270 data template'),
 (2, 1, 2, '<output elementSeparator="*" segmentTerminator="~" />', '270 output template');
INSERT INTO EDIMessagePayerTemplates VALUES (1, '60054', 1), (2, '60054', 2);
INSERT INTO EDIMessageDataMappings VALUES (1, 1, 'Edi270MessageData', '270 fields');
INSERT INTO EDIMessagePayerDataMappings VALUES (1, '60054', 1);
INSERT INTO EDIMessageFieldMappings (EdiMessageDataMappingID, TemplateField, DataSource, DataField) VALUES
 (1, 'SubmitterID', 'Edi270MessageData', 'Configuration.Eligibility.SubmitterID'), (1, 'ReceiverCode', 'Edi270MessageData', 'ReceiverCode'),
 (1, 'InterchangeDate', 'Edi270MessageData', 'InterchangeDate'), (1, 'Date', 'Edi270MessageData', 'TransactionDate'),
 (1, 'Time', 'Edi270MessageData', 'TransactionTime'), (1, 'ControlNumber', 'Edi270MessageData', 'InterchangeControlNumber'),
 (1, 'PayerName', 'Edi270MessageData', 'Payer.Name'), (1, 'PayerNumber', 'Edi270MessageData', 'Payer.EdiPayorNumber'),
 (1, 'ProviderLastName', 'Edi270MessageData', 'EligibilityProvider.LastName'), (1, 'ProviderFirstName', 'Edi270MessageData', 'EligibilityProvider.FirstName'),
 (1, 'ProviderNPI', 'Edi270MessageData', 'EligibilityProvider.NationalProviderIdentifier'),
 (1, 'SubscriberLastName', 'Edi270MessageData', 'InsuranceGuarantor.LastName'), (1, 'SubscriberFirstName', 'Edi270MessageData', 'InsuranceGuarantor.FirstName'),
 (1, 'SubscriberMiddleInitial', 'Edi270MessageData', 'InsuranceGuarantor.MiddleInitial'), (1, 'SubscriberID', 'Edi270MessageData', 'InsuranceGuarantor.PolicyNumber'),
 (1, 'SubscriberBirthDate', 'Edi270MessageData', 'InsuranceGuarantor.DateOfBirth'), (1, 'SubscriberGender', 'Edi270MessageData', 'InsuranceGuarantor.Gender'),
 (1, 'ServiceDate', 'Edi270MessageData', 'DateOfService'), (1, 'ServiceType', 'Edi270MessageData', 'ServiceType');
