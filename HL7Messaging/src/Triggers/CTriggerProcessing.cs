/*
 * Turns queued triggers into outbound HL7 messages for one connection, appending them to a list
 * the caller supplies. A single shared instance, from GetTrig, routes each trigger by event type
 * to CHL7Create and passes progress text on to UpdateMessageEvent listeners. Triggers that fail
 * with an exception, or S14 triggers without a positive appointment ID, are set to Fault and
 * saved.
 */
using System;
using System.Collections;

using BelriBex.Common;
using BelriBex.Common.Logging;

using HL7.DataLayer.DLMain;

namespace HL7Messaging.Triggers
{
	public class CTriggerProcessing
	{
		public event SetUpdateMessageEvent UpdateMessageEvent;
		private static CTriggerProcessing Instance;

		private CTriggerProcessing()
		{}

		/// <summary>
		/// Forwards progress text to listeners, doing nothing when there are none.
		/// </summary>
		private void CTriggerProcessing_UpdateMessageEvent(string message)
		{
			if (UpdateMessageEvent != null)
			{
				UpdateMessageEvent(message);
			}
		}

		/// <summary>
		/// Creates the instance on the first call and returns that same one afterwards.
		/// </summary>
		public static CTriggerProcessing GetTrig()
		{
			if (Instance == null)
			{
				Instance = new CTriggerProcessing();
			}

			return Instance;
		}

		/// <summary>
		/// Trigger types the connection does not send return at once with nothing added. Patient
		/// events create one message; S14 may add the most recent chart-ID message ahead of its
		/// appointment message; S26 adds every delete message returned. When appointment creation
		/// returns null, the trigger is marked Transmitted, closing it without a message.
		/// </summary>
		public void ProcessTrigger(CTrigger Trigger, CConnectionInfo Con, ArrayList HL7Messages)
		{
			string msgType;

			msgType = Trigger.HL7MsgType.ToString();
			// Unsupported message types are filtered as Person, so a connection that sends Person
			// also receives them.
			if (msgType == eHL7MessageType.Unsupported.ToString())
			{
				msgType = eHL7MessageType.Person.ToString();
			}

			if (Con.MessageTypesToSend.IndexOf(msgType) == -1) return;

			CHL7Create HL7ProMessageObj;
			CMessage M = null;
			CMessage recentChartIDMessage = null;
			ArrayList messages = new ArrayList();
			try
			{
				HL7ProMessageObj = new CHL7Create();

				switch (Trigger.EventType)
				{
					case eHL7EventType.New:
					case eHL7EventType.Update:
					case eHL7EventType.Merge:
						DLMain.GetDB().ConnectionType = Con.TargetSystemType;
						DLMain.GetDB().EnableMapping = Con.EnableMapping;
						this.CTriggerProcessing_UpdateMessageEvent("Creating Patient message for patienId: " + Trigger.CharID);
						M = HL7ProMessageObj.CreatePatientMessage(Trigger, Con);
						break;
					case eHL7EventType.S14:
						// An IntID of 0 or less gets a warning and the trigger is set to Fault,
						// so it is not picked up again.
						if (Trigger.IntID > 0)
						{
							recentChartIDMessage = DLMain.GetDB().GetRecentChartIDFromMessageData(Trigger, Con.ConnectionName);
							if (recentChartIDMessage != null && recentChartIDMessage.MessageData.Length > 0)
							{
								HL7Messages.Add(recentChartIDMessage);
							}
							this.CTriggerProcessing_UpdateMessageEvent("Creating appointment message for appt. Id: " + Trigger.IntID);
							M = HL7ProMessageObj.CreateAppointmentMessage(Trigger, Con, 0);
							if (M == null)
							{
								DLMain.GetDB().ConnectionType = Con.TargetSystemType;
								DLMain.GetDB().EnableMapping = Con.EnableMapping;
								DLMain.GetDB().SetTriggerStatus(Trigger.ID, eTriggerStatus.Transmitted);	
							}
						}
						else
						{
							BelriBexLogging.WriteEventLogFile("Warning - eHL7EventType.S14 - Possible invalid Appointment ID: " + Trigger.IntID.ToString());
							Trigger.ErrorMsg = "Possible invalid Appointment ID: " + Trigger.IntID.ToString();
							SetTriggerToFailStatus(Trigger);
						}
						break;
					case eHL7EventType.S12:
					case eHL7EventType.S13:
					case eHL7EventType.S15:
						this.CTriggerProcessing_UpdateMessageEvent("Creating appointment message for appt. Id: " + Trigger.IntID);
						M = HL7ProMessageObj.CreateAppointmentMessage(Trigger, Con, 0);
						if (M == null)
						{
							DLMain.GetDB().ConnectionType = Con.TargetSystemType;
							DLMain.GetDB().EnableMapping = Con.EnableMapping;
							DLMain.GetDB().SetTriggerStatus(Trigger.ID, eTriggerStatus.Transmitted);	
						}
						break;
					
					case eHL7EventType.S26:
						DLMain.GetDB().ConnectionType = Con.TargetSystemType;
						DLMain.GetDB().EnableMapping = Con.EnableMapping;
						this.CTriggerProcessing_UpdateMessageEvent("Creating appointment delete message for appt. Id: " + Trigger.IntID);
						messages = HL7ProMessageObj.CreateDeleteMessage(Trigger, Con);
						if (messages != null)
						{
							foreach (CMessage message in messages)
							{
								HL7Messages.Add(message);
							}
						}
						M = null;
						break;

					default:
						break;
				}

				if (M != null) HL7Messages.Add(M);		
			}
			catch (HL7DBException hd)
			{
				// An error message already on the trigger is kept; the exception's short text is
				// used only when it is empty.
				if (Trigger.ErrorMsg.Length <= 0)
				{
					Trigger.ErrorMsg = hd.ShortExceptionText;
				}

				SetTriggerToFailStatus(Trigger);
			}
			
			catch(Exception e)
			{
				// Validation failures, whose message starts "Failed to validate", clear ErrorMsg
				// to null; any other exception stores its message and stack trace.
				bool displayErrorMsg = e.Message.StartsWith("Failed to validate");
			
				if (!displayErrorMsg)
				{
					Trigger.ErrorMsg = e.Message + e.StackTrace;
				}
				else
				{
					Trigger.ErrorMsg = null;
				}
			
				SetTriggerToFailStatus(Trigger);
			}
		}

		/// <summary>
		/// Repeat triggers handle only S26, whose template messages CreateTemplateMessages appends
		/// to HL7Messages; any other event type throws HL7Exception to the caller. Unlike
		/// ProcessTrigger, Unsupported is not mapped to Person and exceptions are not caught here.
		/// </summary>
		public int ProcessRepeatTrigger(CTrigger Trigger, CConnectionInfo Con, ArrayList HL7Messages, ref DateTime LastInstanceDate)
		{
            int messageCount = 0;
			string msgType;

			msgType =Trigger.HL7MsgType.ToString();
			if (Con.MessageTypesToSend.IndexOf(msgType)== -1) return 0;

			CHL7Create HL7ProMessageObj = new CHL7Create();
			switch (Trigger.EventType)
			{
				case eHL7EventType.S26:
					this.CTriggerProcessing_UpdateMessageEvent("Creating repeat appointment delete message for appt. Id: " + Trigger.IntID);
					HL7ProMessageObj.CreateTemplateMessages(Trigger, Con, HL7Messages, Trigger.EventType);
					break;

				default:
					throw new HL7Exception("Invalid event type.");
			}

	        return messageCount;
		}

		/// <summary>
		/// An ApplicationException from the save is ignored silently and other exceptions are
		/// logged; neither reaches the caller. Fault is set on the object before the save, so it
		/// stays there even if the save fails.
		/// </summary>
		public void SetTriggerToFailStatus(CTrigger Trigger)
		{
			try
			{
				Trigger.Status = eTriggerStatus.Fault;
				DLMain.GetDB().UpdateTrigger(Trigger);
			}
			catch(System.ApplicationException)
			{
			}
			catch(Exception e)
			{
				BelriBexLogging.WriteErrorLogFile(e.Message + e.StackTrace);
			}
		}

		public void SetUpdateMessageCallBack(SetUpdateMessageEvent UpdateMessageEvent)
		{
			// The singleton lives as long as the program, so a callback is held once.
			this.UpdateMessageEvent -= UpdateMessageEvent;
			// Removing first means calling this again with the same handler leaves one
			// subscription; removing a handler not yet added does nothing.
			this.UpdateMessageEvent += UpdateMessageEvent;
		}
	}
}
