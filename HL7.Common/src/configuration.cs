/*
 * Holds the application's configuration as a single, lazily created instance. The first call to
 * Config builds it and reads two XML files from the executable's startup folder, the messaging
 * config and then the comm-manager config. Each key/value element of their appSettings node is
 * passed to SetValues, so a key present in both files ends with the comm-manager value. Only five
 * setters mark appSettingsChanged, and SaveAppSettings writes just those five back into the
 * messaging config file. Read errors are logged, not thrown, and the settings not yet read keep
 * their defaults.
 */
#region Using directives

using System;
using System.Xml;

#endregion

namespace HL7.Common
{
	/// <summary>
	/// The constructor is private, so instances come only from Config.
	/// </summary>
	public class configuration
	{
		#region Properties

		/// <summary>
		/// Setting this, LogMessageData, LogEvents, LocalIPAddress or BAData sets
		/// appSettingsChanged, which is what lets SaveAppSettings write to the file; setters of the
		/// other properties change the in-memory value only.
		/// </summary>
		public int TransmissionTimeLimit
		{
			get {return timeLimit;}
			set 
			{
				timeLimit = value;
				appSettingsChanged = true;
			}
		}					
		public bool LogMessageData
		{
			get{return logMessages;}
			set
			{
				logMessages = value;
				appSettingsChanged = true;
			}
		}

		public bool LogEvents
		{
			get{return logEvents;}
			set
			{
				logEvents = value;
				appSettingsChanged = true;
			}
		}

        public string LocalIPAddress
		{
			get{return localIpAddress;}
			set
			{
				localIpAddress = value;
				appSettingsChanged = true;
			}
		}

		public bool BAData
		{
			get{return bAData;}
			set
			{
				bAData = value;
				appSettingsChanged = true;
			}
		}

		public string QuaderoVersion
		{
			get{return quaderoVersion;}
			set{quaderoVersion = value;}
		}

		public int WelnenixVersion
		{
			get{return welnenixVersion;}
			set{welnenixVersion = value;}
		}

		public int OutboundTimeout
		{
			get{ return outboundTimeout;}
			set
			{
				outboundTimeout = value;
			}
		}
		
		public int InboundTimeout
		{
			get{return inboundTimeout;}
			set{inboundTimeout = value;}
		}

		public bool ShowWarnings
		{
			get{return showWarnings;}
			set{showWarnings = value;}
		}
		
		public string CoreProduct
		{
			get{return coreProduct;}
			set{coreProduct = value;}
		}

		public bool RebuildPervasiveDb
		{
			get{return rebuildPervasiveDB;}
			set{rebuildPervasiveDB = value;}
		}
		public bool EnableSpringCharts
		{
			get{return enableSpringCharts;}
			set{enableSpringCharts = value;}
		}
		public bool EnableMedinotes
		{
			get{return enableMedinotes;}
			set{enableMedinotes = value;}
		}

		public bool EnableQuaderoClinical
		{
			get{return enableQuaderoClinical;}
			set{enableQuaderoClinical = value;}
		}

		public bool EnableQuaderoStandard
		{
			get{return enableQuaderoStandard;}
			set{enableQuaderoStandard = value;}
		}

		public bool EnableWelnenixStandard
		{
			get{return enableWelnenixStandard;}
			set{enableWelnenixStandard = value;}
		}

		public bool EnableRelayHealth
		{
			get{return enableRelayHealth;}
			set{enableRelayHealth = value;}
		}

		public bool EnablePracticePartner
		{
			get{return enablePracticePartner;}
			set{enablePracticePartner = value;}
		}
		public bool EnableWelnenixMD
		{
			get{return enableWelnenixMD;}
			set{enableWelnenixMD = value;}
		}

		/// <summary>
		/// This is the only Enable flag that starts true; the others start false until a key sets
		/// them.
		/// </summary>
		public bool EnableInstantDX
		{
			get{return enableInstantDX;}
			set{enableInstantDX = value;}
		}

		public bool EnableMedtuity
		{
			get{return enableMedtuity;}
			set{enableMedtuity = value;}
		}

		public bool EnableMDAware
		{
			get{return enableMDAware;}
			set{enableMDAware = value;}
		}

		public bool Registration_MOS_Option
		{
			get{return registration_MOS_Option;}
			set{registration_MOS_Option = value;}
		}
		/// <summary>
		/// Stays eNone unless the DatabaseType setting matches one of the three known names.
		/// </summary>
		public eDatabaseType DataBaseType
		{
			get{return dbType;}
			set{dbType = value;}
		}
		public string ApplicationTitle
		{
			get{return applicationTitle;}
			set{applicationTitle = value;}
		}
		public bool StandAloneMode
		{
			get{return standAloneMode;}
			set{standAloneMode = value;}
		}
		public string PracticeServer
		{
			get{return practiceServer;}
			set{practiceServer = value;}
		}
		public string SharedServer
		{
			get{return sharedServer;}
			set{sharedServer = value;}
		}
		public string PracticeDatabase
		{
			get{return practiceDatabase;}
			set{practiceDatabase = value;}
		}
		public string SharedDatabase
		{
			get{return sharedDatabase;}
			set{sharedDatabase = value;}
		}
		public bool ShutDownReminder
		{
			get{return shutdownReminder;}
			set{shutdownReminder = value;}
		}
		public bool Configured
		{
			get{return configured;}
			set{configured = value;}
		}
		public bool ConnectionsReminder
		{
			get{return connectionsReminder;}
			set{connectionsReminder = value;}
		}

		#endregion //Properties

		#region Members
		bool logEvents;
		bool logMessages;
		int timeLimit;
		/// <summary>
		/// Assigned once by Config and returned on every later call.
		/// </summary>
		static configuration Instance;
		bool bAData;
		int welnenixVersion;
		string quaderoVersion;
		bool showWarnings;
		string coreProduct;
		bool rebuildPervasiveDB;
		bool enableMedinotes;
		bool enableSpringCharts;
		bool enableWelnenixMD;
		bool enablePracticePartner;
		bool enableRelayHealth;
		bool enableWelnenixStandard;
		bool enableQuaderoStandard;
		bool enableQuaderoClinical;
		bool enableMDAware;
		bool enableMedtuity;
		bool registration_MOS_Option;
		eDatabaseType dbType;
		string applicationTitle;
		bool standAloneMode;
		string practiceServer;
		string sharedServer;
		string practiceDatabase;
		string sharedDatabase;
		bool shutdownReminder;
		bool configured;
		bool connectionsReminder;

		/// <summary>
		/// Raised by five property setters and never cleared in this class, so once it is set,
		/// every later SaveAppSettings call rewrites the file.
		/// </summary>
		bool appSettingsChanged;

		/// <summary>
		/// Starts empty rather than null, so the Length checks in SaveAppSettings work when no
		/// LocalIp key was read.
		/// </summary>
		string localIpAddress = string.Empty;
		/// <summary>
		/// Both timeouts stay at 5 when neither config file carries an InboundTimeout or
		/// OutboundTimeout key.
		/// </summary>
		int inboundTimeout = 5;
		int outboundTimeout = 5;
		bool enableInstantDX = true;
		#endregion

		#region Constructor
		private configuration()
		{
		}
		#endregion

		/// <summary>
		/// Creates and loads the instance on the first call; later calls return the cached object
		/// without rereading either file, so edits made to the files after that are not picked up.
		/// </summary>
		public static configuration Config()
		{
			
			if( Instance == null )
			{
			Instance = new configuration();
			// Order matters: SetValues overwrites fields, so for a key found in both files the
			// second load wins.
			Instance.LoadMessagingConfigFile();
			Instance.LoadCommMgrConfigFile();
			}
			return Instance;

		}

		/// <summary>
		/// Reads StartupPath\MessagingConfigFile, finds the appSettings node and hands each
		/// element's key and value attributes to SetValues. Any exception ends the loop, is logged
		/// and leaves later elements unread. Causes include a missing file, a missing node, an
		/// element without a key or value attribute, or a value that Boolean.Parse or Int32.Parse
		/// rejects.
		/// </summary>
		private void LoadMessagingConfigFile()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				string strFile = System.Windows.Forms.Application.StartupPath + @"\" + Resource.MessagingConfigFile;
				doc.Load( strFile );

				XmlNode appSettings = doc.SelectSingleNode( Resource.AppSettingsNode );

				foreach( XmlNode child in appSettings . ChildNodes  )
				{
					// Only elements carry attributes; comment, text and whitespace nodes return
					// null here and are skipped.
					if (child . Attributes != null) 
					{
						string key = child . Attributes[ Resource.key ].Value.ToString();
						string val = child . Attributes[ Resource.value ].Value.ToString();

						SetValues( key, val);
					}
				}
			}
			catch(Exception)
			{
				HL7Logging.WriteErrorLogFile("Error reading Messaging Config file.");
			}
		}

		/// <summary>
		/// Matches key against the Resource key names in two separate if/else chains. Unknown keys
		/// are ignored. Boolean.Parse accepts only true or false (any case, surrounding whitespace
		/// allowed), and Int32.Parse accepts only integer text; anything else throws to the
		/// caller's catch.
		/// </summary>
		private void SetValues( string key, string value )
		{
		
			if( key == Resource.LogMessageData)
			{
				logMessages = Boolean.Parse( value );
			}
			else if( key == Resource.LogEvents)
			{
				logEvents = Boolean.Parse( value );
			}
			else if( key == Resource.TransmitLimit )
			{
				timeLimit = Int32.Parse( value );
			}
			else if( key == Resource.LocalIp )
			{
				localIpAddress = value;
			}
			else if( key == Resource.LargeDataSet )
			{
				bAData = Boolean.Parse( value );
			}
			else if( key == Resource.WelnenixProductVersion )
			{
				welnenixVersion = Int32.Parse( value );
			}
			else if( key == Resource.QuaderoProductVersion )
			{
				quaderoVersion = value;
			}
			else if( key == Resource.InboundTimeout )
			{
				inboundTimeout = Int32.Parse( value );
			}
			else if( key == Resource.OutboundTimeout )
			{
				outboundTimeout = Int32.Parse( value );
			}
			else if ( key == Resource.ShowWarnings )
			{
				showWarnings = Boolean.Parse( value );
			}
			else if ( key == Resource.CoreProduct )
			{
				// Stored upper-cased, so CoreProduct returns upper-case text whatever case the
				// file used.
				coreProduct = ((string)(value)).ToUpper();
			}
			else if (key == Resource.RebuildPervasiveDB)
			{
				rebuildPervasiveDB = Boolean.Parse( value );
			}
			else if (key == Resource.DatabaseType)
			{
				// The value is upper-cased before it is compared with Resource.sqlServer,
				// Resource.Advantage and Resource.Pervasive; an unmatched value leaves dbType
				// unchanged instead of throwing.
				if(value.ToUpper() == Resource.sqlServer)
					dbType = eDatabaseType.eSQL;
				else if(value.ToUpper() == Resource.Advantage)
					dbType = eDatabaseType.eAdvantage;
				else if(value.ToUpper() == Resource.Pervasive)
					dbType = eDatabaseType.ePervasive;
			}
			else if (key == Resource.PracticeServer)
			{
				// Server and database names are trimmed, so surrounding whitespace in the file is
				// not kept.
				practiceServer = value.Trim();
			}
			else if (key == Resource.SharedServer)
			{
				sharedServer = value.Trim();
			}
			else if (key == Resource.PracticeDatabase)
			{
				practiceDatabase = value.Trim();
			}
			else if (key == Resource.SharedDatabase)
			{
				sharedDatabase = value.Trim();
			}
			else if (key == Resource.ShutDownReminder)
			{
				shutdownReminder = Boolean.Parse(value);
			}
			else if (key == Resource.Configured)
			{
				configured = Boolean.Parse(value);
			}
			else if (key == Resource.ConnectionsReminder)
			{
                connectionsReminder = Boolean.Parse(value);
			}
			// Starts the second chain; this is not an else-if, so it runs for every key.
			// LogEvents, the two version keys, CoreProduct, RebuildPervasiveDB, ShutDownReminder,
			// Configured and ConnectionsReminder are matched again here and assigned the same
			// value a second time.
			if( key == Resource.MediNotes )
			{
				enableMedinotes = Boolean.Parse( value );
			}
			else if( key == Resource.LogEvents)
			{
				logEvents = Boolean.Parse( value );
			}
			else if( key == Resource.SpringCharts)
			{
				enableSpringCharts= Boolean.Parse( value );
			}
			else if( key == Resource.RelayHealth)
			{
				enableRelayHealth= Boolean.Parse( value );
			}
			else if( key == Resource.PracticePartner)
			{
				enablePracticePartner= Boolean.Parse( value );
			}
			else if( key == Resource.WelnenixProductVersion)
			{
				welnenixVersion= Int32.Parse( value );
			}
			else if(key == Resource.QuaderoProductVersion)
			{
				quaderoVersion= value;
			}
				else if( key == Resource. Medtuity )
			{
				enableMedtuity = Boolean.Parse( value );
			}
			else if( key == Resource.QuaderoStandard )
			{
				enableQuaderoStandard = Boolean.Parse( value );
			}
			else if( key == Resource.QuaderoClinical )
			{
				enableQuaderoClinical = Boolean.Parse( value );
			}
			else if( key == Resource.CoreProduct )
			{
				coreProduct = ((string)(value)).ToUpper();
			}
			else if (key == Resource.RebuildPervasiveDB)
			{
				rebuildPervasiveDB = Boolean.Parse( value );
			}
			else if( key == Resource.MDAware )
			{
				enableMDAware = Boolean.Parse( value );
			}
			else if( key == Resource.WelnenixStandard )
			{
				enableWelnenixStandard = Boolean.Parse( value );
			}
			else if( key == Resource.WelnenixMD )
			{
				enableWelnenixMD = Boolean.Parse( value );
			}
			else if( key == Resource.Registration_MOS_Option)
			{
				registration_MOS_Option= Boolean.Parse( value );
			}
			else if( key == Resource.ApplicationTitle)
			{
				applicationTitle= value.Trim();
			}
			else if( key == Resource.StandAloneMode)
			{
				standAloneMode= Boolean.Parse( value );
			}
			else if (key == Resource.ShutDownReminder)
				shutdownReminder = Boolean.Parse(value);
			else if (key == Resource.Configured)
				configured = Boolean.Parse(value);
			else if (key == Resource.ConnectionsReminder)
				connectionsReminder = Boolean.Parse(value);
		}
		/// <summary>
		/// Follows the same reading steps as LoadMessagingConfigFile against the comm-manager file.
		/// Because it runs second, its values overwrite any set from the messaging file, and its
		/// distinct error message shows in the log which file failed.
		/// </summary>
		private void LoadCommMgrConfigFile()
		{
			try
			{
				XmlDocument doc = new XmlDocument();

				string strFile = System.Windows.Forms.Application.StartupPath + @"\" + Resource.CommMgrConfigFile;

				doc.Load( strFile );

				XmlNode appSettings = doc.SelectSingleNode( Resource.AppSettingsNode );

				foreach( XmlNode child in appSettings . ChildNodes  )
				{
					if(child . Attributes != null) 
					{
						string key = child . Attributes[ Resource.key ].Value.ToString();
						string val = child . Attributes[ Resource.value ].Value.ToString();

						SetValues(key, val);
					}

				}
				
			}
			catch(Exception)
			{
				HL7Logging.WriteErrorLogFile("Error reading Manager Config file.");
			}
		}
		
		/// <summary>
		/// Writes the five tracked settings back into the messaging config file when
		/// appSettingsChanged is set. Returns true after a save, and false when nothing was marked
		/// changed or when an exception was caught and logged. Existing elements are updated in
		/// place; TransmitLimit is only ever updated, never added.
		/// </summary>
		public bool SaveAppSettings()
		{
			try
			{
				if(appSettingsChanged)
				{
					XmlDocument doc = new XmlDocument();
					string strFile = System.Windows.Forms.Application.StartupPath + @"\" + Resource.MessagingConfigFile;
					doc.Load( strFile );

					bool foundIp = false;
					bool foundBAData = false;
					bool foundLogMsgData = false;
					bool foundLogEvents = false;

					// Holds the LocalIp element when the address is now empty; it is removed only
					// after the loop has finished enumerating ChildNodes.
					XmlNode xn1 =  null;
					XmlNode appSettings = doc.SelectSingleNode( Resource.AppSettingsNode );

					foreach( XmlNode child in appSettings . ChildNodes  )
					{
						if (child . Attributes != null) 
						{
							string key = child . Attributes[ Resource.key ].Value.ToString();
							if(key == Resource.LogMessageData)
							{
								child . Attributes[ Resource.value ].Value = logMessages.ToString();
								foundLogMsgData = true;
							}
							else if (key == Resource.LogEvents)
							{
								// Reads the LogEvents property, which returns the same logEvents
								// field the other branches read directly.
								child . Attributes[ Resource.value ].Value = LogEvents.ToString();
								foundLogEvents = true;
							}
							else if(key == Resource.TransmitLimit)
							{
								child . Attributes[ Resource.value ].Value = timeLimit.ToString();
							}
							else if(key == Resource.LocalIp)
							{
								foundIp = true;
								// An empty address removes the element instead of writing an empty
								// value.
								if(localIpAddress.Length == 0)
								{
									xn1 = child;
								}
								else
								{
									child . Attributes[ Resource.value ].Value = localIpAddress;
								}
							}
							else if(key == Resource.LargeDataSet)
							{
								foundBAData = true;
								child . Attributes[ Resource.value ].Value = bAData.ToString();
							}
						}
					}//foreach
	
					if(xn1 != null) appSettings.RemoveChild(xn1);
	
					// A missing LocalIp element is added only when an address is set, by cloning
					// an existing element and overwriting its key and value. The first child is
					// tried, then the second when the first has no attributes (for example a
					// comment); if both fail, this is logged rather than thrown. If appSettings
					// has no children, FirstChild is null and the resulting exception goes to the
					// catch.
					if( !foundIp )
					{
						if(localIpAddress.Length > 0)
						{
							XmlNode xn = appSettings.FirstChild;
							if(xn.Attributes != null)
							{
								// The clone copies the element with all its attributes, so any
								// attribute other than key and value is carried into the new
								// element unchanged.
								XmlNode tempNode = xn.Clone();
								tempNode.Attributes[ Resource.key ].Value = Resource.LocalIp;
								tempNode.Attributes[ Resource.value ].Value = localIpAddress;
								appSettings.AppendChild(tempNode);
							}
							else
							{
								xn = appSettings.FirstChild.NextSibling;
								if(xn.Attributes != null)
								{
									XmlNode tempNode = xn.Clone();
									tempNode.Attributes[ Resource.key ].Value = Resource.LocalIp;
									tempNode.Attributes[ Resource.value ].Value = localIpAddress;
									appSettings.AppendChild(tempNode);
								}
								else
									HL7Logging.WriteErrorLogFile("There seems to be a problem with the " + Resource.MessagingConfigFile + " file. Failure writing localIpAddress value.");
							}
						}
					}

					// Follows the same add-if-missing pattern as LocalIp; the element is added
					// only when bAData is true, because a missing key already loads as the field's
					// default of false.
					if(!foundBAData)
					{
						if(bAData == true)
						{						
							XmlNode xn = appSettings.FirstChild;
							if(xn.Attributes != null)
							{
								XmlNode tempNode = xn.Clone();
								tempNode.Attributes[ Resource.key ].Value = Resource.LargeDataSet;
								tempNode.Attributes[ Resource.value ].Value = bAData.ToString();
								appSettings.AppendChild(tempNode);
							}
							else
							{
								xn = appSettings.FirstChild.NextSibling;
								if(xn.Attributes != null)
								{
									XmlNode tempNode = xn.Clone();
									tempNode.Attributes[ Resource.key ].Value = Resource.LargeDataSet;
									tempNode.Attributes[ Resource.value ].Value = bAData.ToString();
									appSettings.AppendChild(tempNode);
								}
								else
									HL7Logging.WriteErrorLogFile("There seems to be a problem with the " + Resource.MessagingConfigFile 
										+ " file. Failure writing LargeDataSet value.");

							}
						}
					}

					// Added only when logMessages is true, using the same clone-and-overwrite
					// steps as LocalIp.
					if(!foundLogMsgData)
					{
						if(logMessages == true)
						{						
							XmlNode xn = appSettings.FirstChild;
							if(xn.Attributes != null)
							{
								XmlNode tempNode = xn.Clone();
								tempNode.Attributes[ Resource.key ].Value = Resource.LogMessageData;
								tempNode.Attributes[ Resource.value ].Value = logMessages.ToString();
								appSettings.AppendChild(tempNode);
							}
							else
							{
								xn = appSettings.FirstChild.NextSibling;
								if(xn.Attributes != null)
								{
									XmlNode tempNode = xn.Clone();
									tempNode.Attributes[ Resource.key ].Value = Resource.LogMessageData;
									tempNode.Attributes[ Resource.value ].Value = logMessages.ToString();
									appSettings.AppendChild(tempNode);
								}
								else
									HL7Logging.WriteErrorLogFile("There seems to be a problem with the " + Resource.MessagingConfigFile 
										+ " file. Failure writing Log Messages value.");
							}
						}
					}

					// Added only when logEvents is true, using the same clone-and-overwrite steps.
					if(!foundLogEvents)
					{
						if(logEvents == true)
						{						
							XmlNode xn = appSettings.FirstChild;
							if(xn.Attributes != null)
							{
								XmlNode tempNode = xn.Clone();
								tempNode.Attributes[ Resource.key ].Value = Resource.LogEvents;
								tempNode.Attributes[ Resource.value ].Value = logEvents.ToString();
								appSettings.AppendChild(tempNode);
							}
							else
							{
								xn = appSettings.FirstChild.NextSibling;
								if(xn.Attributes != null)
								{
									XmlNode tempNode = xn.Clone();
									tempNode.Attributes[ Resource.key ].Value = Resource.LogEvents;
									tempNode.Attributes[ Resource.value ].Value = logEvents.ToString();
									appSettings.AppendChild(tempNode);
								}
								else
									HL7Logging.WriteErrorLogFile("There seems to be a problem with the " + Resource.MessagingConfigFile 
										+ " file. Failure writing Log Events value.");
							}
						}
					}
					// Saves over the path it loaded, so the whole file is rewritten, including
					// elements this method did not touch.
					doc.Save(strFile);
				}
				// True here means a save ran; appSettingsChanged is still set afterwards.
				return appSettingsChanged;
			}
			catch (Exception e)
			{
				HL7Logging.WriteErrorLogFile("Error saving Application Settings: Error: " + e.Message);
			}
			// Reached only after an exception; the logged message is the only record of which step
			// failed.
			return false;
		}
	}
}
