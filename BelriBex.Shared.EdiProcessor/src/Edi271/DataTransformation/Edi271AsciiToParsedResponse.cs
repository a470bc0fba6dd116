using System;
using System.Collections.Generic;
using BelriBex.Shared.EdiProcessor.AnsiAsciiX12;


namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
  /// <summary>
  /// Provides methods to take an ASCII response from an 
  /// 271 Eligibility request and turn it into an object.
  /// </summary>
  public class Edi271AsciiToParsedResponse
  {
    #region Private Fields

    private bool _errorParsingResponse;
    private List<string> _activeEligibilityStatusCodes;
    private List<string> _inactiveEligibilityStatusCodes;
    private string _asciiMessage;
    private int _eligibilityStatus;
    private string _eligibilityDetails;
    private InformationSource _informationSource;
    private InformationReceiver _informationReceiver;
    private Dependent _dependent;
    private Subscriber _subscriber;
    private InterchangeAcknowledgement _interchangeAcknowledgement;
    private FunctionalAcknowledgement _functionalAcknowledgement;
    private EdiHierarchyLevelCollection _hierarchyLevels;
    private EdiFunctionalAcknowledgement _ediFunctionalAcknowledgement;
    private EdiInterchangeAcknowledgement _ediInterchangeAcknowledgement;

    #endregion Private Fields

    #region Constructors

    public Edi271AsciiToParsedResponse() : this(string.Empty)
    {

    }

    public Edi271AsciiToParsedResponse(string message)
    {
      // Starts as -1 (unknown). It stays -1 until ParseMessage runs and finds a benefit whose
      // information code is in the active or inactive list.
      _errorParsingResponse = false;
      _asciiMessage = message;
      _eligibilityStatus = -1;
      _eligibilityDetails = string.Empty;
      InitializeStatusCodeLists();

      // The helper objects are built from the message here. ParseMessage only reads what they have
      // already parsed.
      InitializeAnsiAsciiX12();
    }

    #endregion Constructors

    #region Public Properties

    public FunctionalAcknowledgement FunctionalAcknowledgement
    {
      get
      {
        return _functionalAcknowledgement;
      }
    }

    public InterchangeAcknowledgement InterchangeAcknowledgement
    {
      get
      {
        return _interchangeAcknowledgement;
      }
    }

    /// <summary>
    /// Contains the ASCII Message to parse.
    /// </summary>
    public string AsciiMessage
    {
      get
      {
        return _asciiMessage;
      }
      set
      {
        // Setting a new message parses it, so no result of an earlier message stays in place.
        _asciiMessage = value;
        InitializeAnsiAsciiX12();
        ParseMessage();
      }
    }

    public int EligibilityStatus
    {
      get
      {
        return _eligibilityStatus;
      }
    }

    public string EligibilityDetails
    {
      get
      {
        return _eligibilityDetails;
      }
    }

    public InformationSource InformationSource
    {
      get
      {
        return _informationSource;
      }
    }

    public InformationReceiver InformationReceiver
    {
      get
      {
        return _informationReceiver;
      }
    }
    /// <summary>
    /// Contains the return message's subscriber benefits.
    /// </summary>
    public Subscriber Subscriber
    {
      get
      {
        return _subscriber;
      }
    }
    /// <summary>
    /// Contains the return message's dependent benefits.
    /// </summary>
    public Dependent Dependent
    {
      get
      {
        return _dependent;
      }
    }

    /// <summary>
    /// Tells whether or not there was an error parsing the response.
    /// </summary>
    public bool ErrorParsingResponse
    {
      get
      {
        return _errorParsingResponse;
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>  
    /// Parses the ASCII message.
    /// </summary>      
    public void ParseMessage()
    {
      // Order matters. GetEligiblityStatus reads _dependent and _subscriber, so both must be
      // assigned before it runs. A level that is absent from the message is left null, and so is
      // an acknowledgement that is absent.
      _errorParsingResponse = false;
      _informationSource = GetInformationSource();
      _informationReceiver = GetInformationReceiver();
      _dependent = GetDependent();
      _subscriber = GetSubscriber();
      _eligibilityStatus = GetEligiblityStatus();
      _interchangeAcknowledgement = GetInterchangeAcknowledgement();
      _functionalAcknowledgement = GetFunctionalAcknowledgement();
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>  
    /// Populates lists of active and inactive eligibility status codes.
    /// </summary>      
    private void InitializeStatusCodeLists()
    {
      // Information codes "1" to "5" count as active coverage, and "6" to "8" count as inactive.
      // Every other code is ignored when the status is derived.
      _activeEligibilityStatusCodes = new List<string>();
      _activeEligibilityStatusCodes.Add("1");
      _activeEligibilityStatusCodes.Add("2");
      _activeEligibilityStatusCodes.Add("3");
      _activeEligibilityStatusCodes.Add("4");
      _activeEligibilityStatusCodes.Add("5");

      _inactiveEligibilityStatusCodes = new List<string>();
      _inactiveEligibilityStatusCodes.Add("6");
      _inactiveEligibilityStatusCodes.Add("7");
      _inactiveEligibilityStatusCodes.Add("8");
    }

    /// <summary>  
    /// Gets the information source segments.
    /// </summary>      
    private InformationSource GetInformationSource()
    {
      InformationSource informationSource = null;

      EdiHierarchyLevel ediHierarchyLevel = GetHierarchyLevel(Edi271HierarchyLevels.InformationSourceLevelHierarchyLevelID);

      if (ediHierarchyLevel != null)
      {
        informationSource = new InformationSource();

        // This flag separates validations that come before the name from those after it. AAA
        // segments that appear before the NM1 are source-level validation, and those after it are
        // name validation. A later AAA in the same position overwrites an earlier one.
        bool isSourceName = false;

        RequestValidation requestValidation;

        foreach (EdiSegment ediSegment in ediHierarchyLevel.Segments)
        {
          switch (ediSegment.Header)
          {
            case "NM1":
              isSourceName = true;
              break;
            case "AAA":

              requestValidation = new RequestValidation();

              // Iterate through and get AAA elements, ValidRequest, RejectionCode, FollowUpCode
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    requestValidation.ValidRequest = ediElement.Content;
                    break;
                  case 3:
                    requestValidation.RejectionCode = ediElement.Content;
                    break;
                  case 4:
                    requestValidation.FollowUpCode = ediElement.Content;
                    break;
                }
              }
              // If it's not the source name then it's the source level validation 
              // otherwise it's the source name validation.
              if (!isSourceName)
              {
                informationSource.SourceLevelValidation = requestValidation;
              }
              else
              {
                informationSource.SourceNameValidation = requestValidation;
              }

              break;
          }
        }
      }

      return informationSource;
    }

    /// <summary>  
    /// Gets the information receiver segments.
    /// </summary>      
    private InformationReceiver GetInformationReceiver()
    {
      InformationReceiver informationReceiver = null;

      EdiHierarchyLevel ediHierarchyLevel = GetHierarchyLevel(Edi271HierarchyLevels.InformationReceiverLevelHierarchyLevelID);

      if (ediHierarchyLevel != null)
      {
        informationReceiver = new InformationReceiver();

        bool isReceiverName = false;

        RequestValidation requestValidation;

        foreach (EdiSegment ediSegment in ediHierarchyLevel.Segments)
        {
          switch (ediSegment.Header)
          {
            case "NM1":
              isReceiverName = true;
              break;
            case "AAA":

              requestValidation = new RequestValidation();

              // Iterate through and get AAA elements, ValidRequest, RejectionCode, FollowUpCode
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    requestValidation.ValidRequest = ediElement.Content;
                    break;
                  case 3:
                    requestValidation.RejectionCode = ediElement.Content;
                    break;
                  case 4:
                    requestValidation.FollowUpCode = ediElement.Content;
                    break;
                }
              }

              // An AAA segment that appears before the receiver NM1 is not stored anywhere. Only
              // the last AAA after the NM1 is kept.
              if (isReceiverName)
              {
                informationReceiver.ReceiverNameValidation = requestValidation;
              }

              break;
          }
        }
      }

      return informationReceiver;
    }

    /// <summary>  
    /// Gets the dependent.
    /// </summary>      
    private Dependent GetDependent()
    {
      Dependent dependent = null;

      EligibilityBenefit eligibilityBenefit = null;
      LocationEntity eligibilityBenefitEntity = null;
      EdiHierarchyLevel ediHierarchyLevel = GetHierarchyLevel(Edi271HierarchyLevels.DependentLevelHierarchyLevelID);

      if (ediHierarchyLevel != null)
      {
        dependent = new Dependent();

        // Used to determine if the segment is new or if it is an active one.

        bool isBenefitStartMsgFound = false;
        bool isBenefitEntityStartMsgFound = false;

        RequestValidation requestValidation;

        foreach (EdiSegment ediSegment in ediHierarchyLevel.Segments)
        {
          switch (ediSegment.Header)
          {
            case "NM1":

              // If the eligibility benefit entity is already populated but we haven't encountered a 
              // 2100E or 2100D, add the entity to the benefit.
              if (eligibilityBenefitEntity != null)
              {
                if (isBenefitEntityStartMsgFound)
                {
                  eligibilityBenefit.AddEligibilityBenefitEntity(eligibilityBenefitEntity);
                  eligibilityBenefitEntity = null;
                }
              }
              // Create a new eligibilityBenefitEntity object and populate it with the segment data.
              // At the end, the entity will get added to the benefit.
              eligibilityBenefitEntity = new LocationEntity();
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 3:
                    eligibilityBenefitEntity.LastName = ediElement.Content;
                    break;
                  case 4:
                    eligibilityBenefitEntity.FirstName = ediElement.Content;
                    break;
                }
              }
              break;
            case "N3":
              // Populate the eligibility benefit entity data with the N3 address segment.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    eligibilityBenefitEntity.Address = ediElement.Content;
                    break;
                }
              }
              break;
            case "N4":
              // Populate the eligibility benefit entity data with the N4 address segment.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    eligibilityBenefitEntity.City = ediElement.Content;
                    break;
                  case 2:
                    eligibilityBenefitEntity.State = ediElement.Content;
                    break;
                  case 3:
                    eligibilityBenefitEntity.ZipCode = ediElement.Content;
                    break;
                }
              }
              break;
            case "PER":
              // Populate the eligibility benefit entity data with the PER contact segment.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 3:
                    eligibilityBenefitEntity.ContactNumberQualifierOne = ediElement.Content;
                    break;
                  case 4:
                    eligibilityBenefitEntity.ContactNumberOne = ediElement.Content;
                    break;
                  case 5:
                    eligibilityBenefitEntity.ContactNumberQualifierTwo = ediElement.Content;
                    break;
                  case 6:
                    eligibilityBenefitEntity.ContactNumberTwo = ediElement.Content;
                    break;
                  case 7:
                    eligibilityBenefitEntity.ContactNumberQualifierThree = ediElement.Content;
                    break;
                  case 8:
                    eligibilityBenefitEntity.ContactNumberThree = ediElement.Content;
                    break;
                }
              }
              break;
            case "AAA":

              requestValidation = new RequestValidation();

              // Iterate through and get AAA elements, ValidRequest, RejectionCode, FollowUpCode
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    requestValidation.ValidRequest = ediElement.Content;
                    break;
                  case 3:
                    requestValidation.RejectionCode = ediElement.Content;
                    break;
                  case 4:
                    requestValidation.FollowUpCode = ediElement.Content;
                    break;
                }
              }
              // If benefits have not been populated, then the request validation 
              // is pertaining to the Dependent.  If benefits have been populated, 
              // then it is pertaining to the Benefit.
              if (!isBenefitStartMsgFound)
              {
                // When more than one AAA comes before the first EB, only the last one is kept as
                // the dependent's validation.
                dependent.RequestValidation = requestValidation;
              }
              else
              {
                // After an EB, an AAA belongs to the benefit currently being built. A later AAA
                // for the same benefit overwrites it.
                eligibilityBenefit.RequestValidation = requestValidation;
              }
              break;
            case "EB":

              // If the processing encounters another EB segment but already has one in progress, 
              // then add the eligibility benefit to the dependent. 
              if (isBenefitStartMsgFound)
              {
                isBenefitStartMsgFound = false;
                dependent.AddEligibilityBenefit(eligibilityBenefit);
              }
              // Otherwise this is the first benefit, so populate the dependent 
              // with the entity parsed from the preceding segments.
              else
              {
                // The entity fields are copied rather than kept, and the entity is cleared. An NM1
                // that comes later then starts a fresh entity for a benefit.
                dependent.Address = eligibilityBenefitEntity.Address;
                dependent.City = eligibilityBenefitEntity.City;
                dependent.ContactNumberOne = eligibilityBenefitEntity.ContactNumberOne;
                dependent.ContactNumberQualifierOne = eligibilityBenefitEntity.ContactNumberQualifierOne;
                dependent.ContactNumberTwo = eligibilityBenefitEntity.ContactNumberTwo;
                dependent.ContactNumberQualifierTwo = eligibilityBenefitEntity.ContactNumberQualifierTwo;
                dependent.ContactNumberThree = eligibilityBenefitEntity.ContactNumberThree;
                dependent.ContactNumberQualifierThree = eligibilityBenefitEntity.ContactNumberQualifierThree;
                dependent.FirstName = eligibilityBenefitEntity.FirstName;
                dependent.LastName = eligibilityBenefitEntity.LastName;
                dependent.State = eligibilityBenefitEntity.State;
                dependent.ZipCode = eligibilityBenefitEntity.ZipCode;
                eligibilityBenefitEntity = null;
              }

              // A new eligibility benefit is being created, so set to true so 
              // eligibility benefit object can be checked to see if it needs 
              // to be added to the dependent or not.
              isBenefitStartMsgFound = true;

              eligibilityBenefit = new EligibilityBenefit();

              // Iterate through all EB szegment elements and populate the eligibility benefit object.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    eligibilityBenefit.InformationCode = ediElement.Content;
                    break;
                  case 2:
                    eligibilityBenefit.CoverageLevel = ediElement.Content;
                    break;
                  case 3:
                    eligibilityBenefit.ServiceType = ediElement.Content;
                    break;
                  case 4:
                    eligibilityBenefit.InsuranceType = ediElement.Content;
                    break;
                  case 5:
                    eligibilityBenefit.CoverageDescription = ediElement.Content;
                    break;
                  case 6:
                    eligibilityBenefit.TimePeriodQualifier = ediElement.Content;
                    break;
                  case 7:
                    eligibilityBenefit.MonetaryAmount = ediElement.Content;
                    break;
                  case 8:
                    eligibilityBenefit.Percent = ediElement.Content;
                    break;
                  case 9:
                    eligibilityBenefit.QuantityQualifier = ediElement.Content;
                    break;
                  case 10:
                    eligibilityBenefit.Quantity = ediElement.Content;
                    break;
                  case 12:
                    eligibilityBenefit.InNetwork = ediElement.Content;
                    break;
                }
              }

              break;
            case "DTP":
              // If a benefit segment has not been parsed, then do not add the date info to 
              // the eligibility benefit because at this time the benefit has not been created 
              // because of the data order being sent in the return string.
              if (isBenefitStartMsgFound)
              {
                // Populate the object with the segment data.
                foreach (EdiElement ediElement in ediSegment.Elements)
                {
                  switch (ediElement.SegmentElementID)
                  {
                    case 1:
                      eligibilityBenefit.DateQualifier = ediElement.Content;
                      break;
                    case 2:
                      eligibilityBenefit.DateTimeFormatQualifier = ediElement.Content;
                      break;
                    case 3:
                      eligibilityBenefit.DatePeriod = ediElement.Content;
                      break;
                  }
                }
              }
              break;
            case "MSG":
              // If a benefit segment has not been parsed, then do not add the message segment data 
              // because of the data order being sent in the return string.
              if (isBenefitStartMsgFound)
              {
                // Populate the object with the segment data.
                foreach (EdiElement ediElement in ediSegment.Elements)
                {
                  switch (ediElement.SegmentElementID)
                  {
                    case 1:
                      eligibilityBenefit.Message = ediElement.Content;
                      break;
                  }
                }
              }
              break;
            case "LS":
              // LS segment is the start of a long string so the next NM1 and DTP 
              // are part of the same string.
              isBenefitEntityStartMsgFound = true;
              break;
            case "LE":
              // LE segment is the end of a long string.  So if we have a benefit entity saved up from 
              // the NM1 and DTP segments, add to the benefit.
              if (eligibilityBenefitEntity != null)
              {
                if (isBenefitEntityStartMsgFound)
                {
                  eligibilityBenefit.AddEligibilityBenefitEntity(eligibilityBenefitEntity);
                  eligibilityBenefitEntity = null;
                }
              }
              // Set back to false.
              isBenefitEntityStartMsgFound = false;
              break;
          }
        }

        // If a benefit has never been parsed, then create an entity from the 
        // parsed NM1, N3, N4, PER segments and set it to the dependent object.
        if (!isBenefitStartMsgFound)
        {
          // Populate dependent with the remaining eligibility benefit entity information.
          if (eligibilityBenefitEntity != null)
          {
            dependent.Address = eligibilityBenefitEntity.Address;
            dependent.City = eligibilityBenefitEntity.City;
            dependent.ContactNumberOne = eligibilityBenefitEntity.ContactNumberOne;
            dependent.ContactNumberQualifierOne = eligibilityBenefitEntity.ContactNumberQualifierOne;
            dependent.ContactNumberTwo = eligibilityBenefitEntity.ContactNumberTwo;
            dependent.ContactNumberQualifierTwo = eligibilityBenefitEntity.ContactNumberQualifierTwo;
            dependent.ContactNumberThree = eligibilityBenefitEntity.ContactNumberThree;
            dependent.ContactNumberQualifierThree = eligibilityBenefitEntity.ContactNumberQualifierThree;
            dependent.FirstName = eligibilityBenefitEntity.FirstName;
            dependent.LastName = eligibilityBenefitEntity.LastName;
            dependent.State = eligibilityBenefitEntity.State;
            dependent.ZipCode = eligibilityBenefitEntity.ZipCode;
          }
          eligibilityBenefitEntity = null;
        }
        // Otherwise, the benefit has been created and we want to make sure any 
        // outstanding benefits that haven't been parsed, get added to the 
        // dependent object.
        else if (eligibilityBenefit != null)
        {
          isBenefitStartMsgFound = false;
          dependent.AddEligibilityBenefit(eligibilityBenefit);
        }
      }
      return dependent;
    }

    /// <summary>  
    /// Gets he Subscriber.
    /// </summary>      
    private Subscriber GetSubscriber()
    {
      Subscriber subscriber = null;

      EligibilityBenefit eligibilityBenefit = null;
      LocationEntity eligibilityBenefitEntity = null;
      EdiHierarchyLevel ediHierarchyLevel = GetHierarchyLevel(Edi271HierarchyLevels.SubscriberLevelHierarchyLevelID);

      if (ediHierarchyLevel != null)
      {
        subscriber = new Subscriber();

        // Used to determine if the segment is new or if it is an active one.

        bool isBenefitStartMsgFound = false;
        bool isBenefitEntityStartMsgFound = false;

        RequestValidation requestValidation;

        foreach (EdiSegment ediSegment in ediHierarchyLevel.Segments)
        {
          switch (ediSegment.Header)
          {
            case "NM1":

              // If the eligibility benefit entity is already populated but we haven't encountered a 
              // 2100E or 2100D, add the entity to the benefit.
              if (eligibilityBenefitEntity != null)
              {
                if (isBenefitEntityStartMsgFound)
                {
                  eligibilityBenefit.AddEligibilityBenefitEntity(eligibilityBenefitEntity);
                  eligibilityBenefitEntity = null;
                }
              }
              // Create a new eligibilityBenefitEntity object and populate it with the segment data.
              // At the end, the entity will get added to the benefit.
              eligibilityBenefitEntity = new LocationEntity();
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    eligibilityBenefitEntity.EntityIDCode = ediElement.Content;
                    break;
                  case 3:
                    eligibilityBenefitEntity.LastName = ediElement.Content;
                    break;
                  case 4:
                    eligibilityBenefitEntity.FirstName = ediElement.Content;
                    break;
                }
              }
              break;
            case "N3":
              // Populate the eligibility benefit entity data with the N3 address segment.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    eligibilityBenefitEntity.Address = ediElement.Content;
                    break;
                }
              }
              break;
            case "N4":
              // Populate the eligibility benefit entity data with the N4 address segment.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    eligibilityBenefitEntity.City = ediElement.Content;
                    break;
                  case 2:
                    eligibilityBenefitEntity.State = ediElement.Content;
                    break;
                  case 3:
                    eligibilityBenefitEntity.ZipCode = ediElement.Content;
                    break;
                }
              }
              break;
            case "PER":
              // Populate the eligibility benefit entity data with the PER contact segment.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 3:
                    eligibilityBenefitEntity.ContactNumberQualifierOne = ediElement.Content;
                    break;
                  case 4:
                    eligibilityBenefitEntity.ContactNumberOne = ediElement.Content;
                    break;
                  case 5:
                    eligibilityBenefitEntity.ContactNumberQualifierTwo = ediElement.Content;
                    break;
                  case 6:
                    eligibilityBenefitEntity.ContactNumberTwo = ediElement.Content;
                    break;
                  case 7:
                    eligibilityBenefitEntity.ContactNumberQualifierThree = ediElement.Content;
                    break;
                  case 8:
                    eligibilityBenefitEntity.ContactNumberThree = ediElement.Content;
                    break;
                }
              }
              break;
            case "AAA":

              requestValidation = new RequestValidation();

              // Iterate through and get AAA elements, ValidRequest, RejectionCode, FollowUpCode
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    requestValidation.ValidRequest = ediElement.Content;
                    break;
                  case 3:
                    requestValidation.RejectionCode = ediElement.Content;
                    break;
                  case 4:
                    requestValidation.FollowUpCode = ediElement.Content;
                    break;
                }
              }
              // If benefits have not been populated, then the request validation 
              // is pertaining to the Subscriber.  If benefits have been populated, 
              // then it is pertaining to the Benefit.
              if (!isBenefitStartMsgFound)
              {
                // When more than one AAA comes before the first EB, only the last one is kept as
                // the subscriber's validation.
                subscriber.RequestValidation = requestValidation;
              }
              else
              {
                eligibilityBenefit.RequestValidation = requestValidation;
              }
              break;
            case "EB":

              // If the processing encounters another EB segment but already has one in progress, 
              // then add the eligibility benefit to the subscriber. 
              if (isBenefitStartMsgFound)
              {
                isBenefitStartMsgFound = false;
                subscriber.AddEligibilityBenefit(eligibilityBenefit);
              }
              // Otherwise this is the first benefit, so populate the subscriber 
              // with the entity parsed from the preceding segments.
              else
              {
                subscriber.EntityIDCode = eligibilityBenefitEntity.EntityIDCode;
                subscriber.Address = eligibilityBenefitEntity.Address;
                subscriber.City = eligibilityBenefitEntity.City;
                subscriber.ContactNumberOne = eligibilityBenefitEntity.ContactNumberOne;
                subscriber.ContactNumberQualifierOne = eligibilityBenefitEntity.ContactNumberQualifierOne;
                subscriber.ContactNumberTwo = eligibilityBenefitEntity.ContactNumberTwo;
                subscriber.ContactNumberQualifierTwo = eligibilityBenefitEntity.ContactNumberQualifierTwo;
                subscriber.ContactNumberThree = eligibilityBenefitEntity.ContactNumberThree;
                subscriber.ContactNumberQualifierThree = eligibilityBenefitEntity.ContactNumberQualifierThree;
                subscriber.FirstName = eligibilityBenefitEntity.FirstName;
                subscriber.LastName = eligibilityBenefitEntity.LastName;
                subscriber.State = eligibilityBenefitEntity.State;
                subscriber.ZipCode = eligibilityBenefitEntity.ZipCode;
                eligibilityBenefitEntity = null;
              }

              // A new eligibility benefit is being created, so set to true so 
              // eligibility benefit object can be checked to see if it needs 
              // to be added to the subscriber or not.
              isBenefitStartMsgFound = true;

              eligibilityBenefit = new EligibilityBenefit();

              // Iterate through all EB segment elements and populate the eligibility benefit object.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    eligibilityBenefit.InformationCode = ediElement.Content;
                    break;
                  case 2:
                    eligibilityBenefit.CoverageLevel = ediElement.Content;
                    break;
                  case 3:
                    eligibilityBenefit.ServiceType = ediElement.Content;
                    break;
                  case 4:
                    eligibilityBenefit.InsuranceType = ediElement.Content;
                    break;
                  case 5:
                    eligibilityBenefit.CoverageDescription = ediElement.Content;
                    break;
                  case 6:
                    eligibilityBenefit.TimePeriodQualifier = ediElement.Content;
                    break;
                  case 7:
                    eligibilityBenefit.MonetaryAmount = ediElement.Content;
                    break;
                  case 8:
                    eligibilityBenefit.Percent = ediElement.Content;
                    break;
                  case 9:
                    eligibilityBenefit.QuantityQualifier = ediElement.Content;
                    break;
                  case 10:
                    eligibilityBenefit.Quantity = ediElement.Content;
                    break;
                  case 12:
                    eligibilityBenefit.InNetwork = ediElement.Content;
                    break;
                }
              }

              break;
            case "DTP":
              // If a benefit segment has not been parsed, then do not add the date info to 
              // the eligibility benefit because at this time the benefit has not been created 
              // because of the data order being sent in the return string.
              if (isBenefitStartMsgFound)
              {
                // Populate the object with the segment data.
                foreach (EdiElement ediElement in ediSegment.Elements)
                {
                  switch (ediElement.SegmentElementID)
                  {
                    case 1:
                      eligibilityBenefit.DateQualifier = ediElement.Content;
                      break;
                    case 2:
                      eligibilityBenefit.DateTimeFormatQualifier = ediElement.Content;
                      break;
                    case 3:
                      eligibilityBenefit.DatePeriod = ediElement.Content;
                      break;
                  }
                }
              }
              break;
            case "MSG":
              // If a benefit segment has not been parsed, then do not add the message segment data 
              // because of the data order being sent in the return string.
              if (isBenefitStartMsgFound)
              {
                // Populate the object with the segment data.
                foreach (EdiElement ediElement in ediSegment.Elements)
                {
                  switch (ediElement.SegmentElementID)
                  {
                    case 1:
                      eligibilityBenefit.Message = ediElement.Content;
                      break;
                  }
                }
              }
              break;
            case "LS":
              // LS segment is the start of a long string so the next NM1 and DTP 
              // are part of the same string.
              isBenefitEntityStartMsgFound = true;
              break;
            case "LE":
              // LE segment is the end of a long string.  So if we have a benefit entity saved up from 
              // the NM1 and DTP segments, add to the benefit.
              if (eligibilityBenefitEntity != null)
              {
                if (isBenefitEntityStartMsgFound)
                {
                  eligibilityBenefit.AddEligibilityBenefitEntity(eligibilityBenefitEntity);
                  eligibilityBenefitEntity = null;
                }
              }
              // Set back to false.
              isBenefitEntityStartMsgFound = false;
              break;
          }
        }

        // If a benefit has never been parsed, then create an entity from the 
        // parsed NM1, N3, N4, PER segments and set it to the subscriber object.
        if (!isBenefitStartMsgFound)
        {
          // Populate subscriber with the remaining eligibility benefit entity information.
          if (eligibilityBenefitEntity != null)
          {
            subscriber.Address = eligibilityBenefitEntity.Address;
            subscriber.City = eligibilityBenefitEntity.City;
            subscriber.ContactNumberOne = eligibilityBenefitEntity.ContactNumberOne;
            subscriber.ContactNumberQualifierOne = eligibilityBenefitEntity.ContactNumberQualifierOne;
            subscriber.ContactNumberTwo = eligibilityBenefitEntity.ContactNumberTwo;
            subscriber.ContactNumberQualifierTwo = eligibilityBenefitEntity.ContactNumberQualifierTwo;
            subscriber.ContactNumberThree = eligibilityBenefitEntity.ContactNumberThree;
            subscriber.ContactNumberQualifierThree = eligibilityBenefitEntity.ContactNumberQualifierThree;
            subscriber.FirstName = eligibilityBenefitEntity.FirstName;
            subscriber.LastName = eligibilityBenefitEntity.LastName;
            subscriber.State = eligibilityBenefitEntity.State;
            subscriber.ZipCode = eligibilityBenefitEntity.ZipCode;
            subscriber.EntityIDCode = eligibilityBenefitEntity.EntityIDCode;
          }
          eligibilityBenefitEntity = null;
        }
        // Otherwise, the benefit has been created and we want to make sure any 
        // outstanding benefits that haven't been parsed, get added to the 
        // subscriber object.
        else if (eligibilityBenefit != null)
        {
          isBenefitStartMsgFound = false;
          subscriber.AddEligibilityBenefit(eligibilityBenefit);
        }
      }
      return subscriber;
    }

    /// <summary>  
    /// Determines if the dependent or subscriber is eligible based on their benefits.
    /// </summary>      
    private int GetEligiblityStatus()
    {
      // Result values are 1 for active, 0 for inactive and -1 for unknown. Unknown is returned
      // when there are no benefits, when no code matches either list, or when active and inactive
      // codes are mixed.
      int eligibilityStatus = -1;

      // -3 = Undefined status.  This way another value can't be assigned when -1 is actually the true status.
      int tempEligibilityStatus = -3;

      try
      {
        // Dependent benefits take precedence. Subscriber benefits are used only when the dependent
        // level is missing or has no benefits.
        List<EligibilityBenefit> eligibilityBenefits = null;
        // Get the subscriber or dependent eligibility benefits.
        if (_dependent != null && _dependent.EligibilityBenefitCount > 0)
        {
          eligibilityBenefits = _dependent.EligibilityBenefits;
        }
        else if (_subscriber != null && _subscriber.EligibilityBenefitCount > 0)
        {
          eligibilityBenefits = _subscriber.EligibilityBenefits;
        }

        if (eligibilityBenefits != null)
        {
          String informationCode;
          // Iterate through each benefit code and determine if it is an eligibility code.
          foreach (EligibilityBenefit eligibilityBenefit in eligibilityBenefits)
          {
            // Codes are matched by exact string comparison against the lists. A code that is in
            // neither list, such as one with padding, is skipped and does not change the status.
            informationCode = eligibilityBenefit.InformationCode;

            // If the benefit code is found in the active code list, then
            // set the status as active (1).
            if (_activeEligibilityStatusCodes.Contains(informationCode))
            {
              // 1 = eligibile
              tempEligibilityStatus = 1;
              // If the value is currently inactive, return -1 as unknown.
              if (eligibilityStatus == 0)
              {
                // -1 = unknown.  If some of the benefit codes are inactive codes and some are active codes
                // but the temp status is not undefined, we don't know what the value is, so assign unknown.
                eligibilityStatus = -1;
                // The first conflict between active and inactive ends the scan. Any benefits after
                // it cannot change the unknown result.
                break;
              }
              // Otherwise, assign it as the current status.
              else
              {
                eligibilityStatus = tempEligibilityStatus;
              }
            }
            // Otherwise, if the benefit code is found in the inactive code list, then
            // set the status as inactive (0).
            else if (_inactiveEligibilityStatusCodes.Contains(informationCode))
            {
              // 0 = inactive
              tempEligibilityStatus = 0;
              // If the value is currently active, return -1 as unknown.
              if (eligibilityStatus == 1)
              {
                // -1 = unknown
                // If some of the benefit codes are inactive codes and some are active codes
                // but the temp status is not undefined, we don't know what the value is, so assign unknown.
                eligibilityStatus = -1;
                break;
              }
              // Otherwise, assign it as the current status.
              else
              {
                eligibilityStatus = tempEligibilityStatus;
              }
            }
          }
        }
      }
      catch (Exception)
      {
        // If an exception occurs, the status found so far is returned and the error is only
        // flagged on ErrorParsingResponse.
        _errorParsingResponse = true;
      }

      return eligibilityStatus;
    }

    /// <summary>  
    /// Gets the interchange acknowledgement.
    /// </summary>      
    private InterchangeAcknowledgement GetInterchangeAcknowledgement()
    {
      InterchangeAcknowledgement interchangeAcknowledgement = null;

      // An acknowledgement object is created only when the TA1 data has elements. Otherwise the
      // result is null.
      if (_ediInterchangeAcknowledgement.Elements.Count > 0)
      {
        interchangeAcknowledgement = new InterchangeAcknowledgement();
        foreach (EdiElement ediElement in _ediInterchangeAcknowledgement.Elements)
        {
          switch (ediElement.SegmentElementID)
          {
            case 1:
              interchangeAcknowledgement.ControlNumber = ediElement.Content;
              break;
            case 2:
              interchangeAcknowledgement.Date = ediElement.Content;
              break;
            case 3:
              interchangeAcknowledgement.Time = ediElement.Content;
              break;
            case 4:
              interchangeAcknowledgement.Code = ediElement.Content;
              break;
            case 5:
              interchangeAcknowledgement.NoteCode = ediElement.Content;
              break;
          }
        }
      }
      return interchangeAcknowledgement;
    }

    /// <summary>  
    /// Gets the functional acknowledgement.
    /// </summary>      
    private FunctionalAcknowledgement GetFunctionalAcknowledgement()
    {
      FunctionalAcknowledgement functionalAcknowledgement = null;

      // The AK segments are read as a sequence. AK1 sets the group header, and AK2 opens a
      // transaction. AK3 opens a note set, and each AK4 adds an element note to that set. AK5
      // closes the transaction. AK9 sets the group trailer.
      if (_ediFunctionalAcknowledgement.Segments.Count > 0)
      {

        functionalAcknowledgement = new FunctionalAcknowledgement();
        // These are created up front so that an AK4 or AK5 without a preceding AK3 or AK2 still
        // has an object to work on.
        FunctionalAcknowledgementTransaction ediFunctionalAcknowledgementTransaction = new FunctionalAcknowledgementTransaction();
        FunctionalAcknowledgementTransactionNotes ediFunctionalAcknowledgementTransactionNotes = new FunctionalAcknowledgementTransactionNotes();

        // A segment has a qualifying element, then a group of elements that describe the segment and that's what 
        // is found in the following segments of segment headers AK1, AK2,AK3, etc.
        foreach (EdiSegment ediSegment in _ediFunctionalAcknowledgement.Segments)
        {
          switch (ediSegment.Header)
          {
            case "AK1":
              FunctionalAcknowledgementGroupHeader ediFunctionalAcknowledgementGroupHeader = new FunctionalAcknowledgementGroupHeader();
              // Populate the FA group header with header information.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    ediFunctionalAcknowledgementGroupHeader.IdCode = ediElement.Content;
                    break;
                  case 2:
                    ediFunctionalAcknowledgementGroupHeader.ControlNumber = ediElement.Content;
                    break;
                }
              }
              functionalAcknowledgement.GroupHeader = ediFunctionalAcknowledgementGroupHeader;
              break;
            case "AK2":
              ediFunctionalAcknowledgementTransaction = new FunctionalAcknowledgementTransaction();
              FunctionalAcknowledgementTransactionHeader ediFunctionalAcknowledgementTransactionHeader = new FunctionalAcknowledgementTransactionHeader();
              // Populate the FA transaction segment header with header information.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    ediFunctionalAcknowledgementTransactionHeader.IdCode = ediElement.Content;
                    break;
                  case 2:
                    ediFunctionalAcknowledgementTransactionHeader.ControlNumber = ediElement.Content;
                    break;
                }
              }
              ediFunctionalAcknowledgementTransaction.Header = ediFunctionalAcknowledgementTransactionHeader;
              break;
            case "AK3":
              // Each AK3 starts a fresh note set of the transaction. Any AK4 segments that follow
              // it belong to this segment until the next AK3.
              ediFunctionalAcknowledgementTransactionNotes = new FunctionalAcknowledgementTransactionNotes { ElementNotes = new List<FunctionalAcknowledgementElementNote>() };
              FunctionalAcknowledgementSegmentNote ediFunctionalAcknowledgementSegmentNote = new FunctionalAcknowledgementSegmentNote();
              // Populate the FA transaction note.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    ediFunctionalAcknowledgementSegmentNote.IdCode = ediElement.Content;
                    break;
                  case 2:
                    ediFunctionalAcknowledgementSegmentNote.SegmentPosition = ediElement.Content;
                    break;
                  case 3:
                    ediFunctionalAcknowledgementSegmentNote.LoopIdCode = ediElement.Content;
                    break;
                  case 4:
                    ediFunctionalAcknowledgementSegmentNote.SyntaxErrorCode = ediElement.Content;
                    break;
                }
              }
              ediFunctionalAcknowledgementTransactionNotes.SegmentNote = ediFunctionalAcknowledgementSegmentNote;
              ediFunctionalAcknowledgementTransaction.Notes.Add(ediFunctionalAcknowledgementTransactionNotes);
              break;
            case "AK4":
              FunctionalAcknowledgementElementNote ediFunctionalAcknowledgementElementNote = new FunctionalAcknowledgementElementNote();
              // Populate the FA transaction element with element data.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    ediFunctionalAcknowledgementElementNote.SegmentPosition = ediElement.Content;
                    break;
                  case 2:
                    ediFunctionalAcknowledgementElementNote.ReferenceNumber = ediElement.Content;
                    break;
                  case 3:
                    ediFunctionalAcknowledgementElementNote.ErrorCode = ediElement.Content;
                    break;
                  case 4:
                    ediFunctionalAcknowledgementElementNote.BadDataElement = ediElement.Content;
                    break;
                }
              }
              // Add thhe segment notes to the transaction notes.
              ediFunctionalAcknowledgementTransactionNotes.ElementNotes.Add(ediFunctionalAcknowledgementElementNote);
              break;
            case "AK5":
              FunctionalAcknowledgementTransactionTrailer ediFunctionalAcknowledgementTransactionTrailer = new FunctionalAcknowledgementTransactionTrailer();
              // Populate the FA transaction trailer.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    ediFunctionalAcknowledgementTransactionTrailer.AcknowledgementCode = ediElement.Content;
                    break;
                  case 2:
                    ediFunctionalAcknowledgementTransactionTrailer.SyntaxErrorCode1 = ediElement.Content;
                    break;
                  case 3:
                    ediFunctionalAcknowledgementTransactionTrailer.SyntaxErrorCode2 = ediElement.Content;
                    break;
                  case 4:
                    ediFunctionalAcknowledgementTransactionTrailer.SyntaxErrorCode3 = ediElement.Content;
                    break;
                  case 5:
                    ediFunctionalAcknowledgementTransactionTrailer.SyntaxErrorCode4 = ediElement.Content;
                    break;
                  case 6:
                    ediFunctionalAcknowledgementTransactionTrailer.SyntaxErrorCode5 = ediElement.Content;
                    break;
                }
              }
              ediFunctionalAcknowledgementTransaction.Trailer = ediFunctionalAcknowledgementTransactionTrailer;
              // A transaction is added to the list only when its AK5 is reached. A transaction
              // whose AK5 is missing does not appear in Transactions.
              functionalAcknowledgement.Transactions.Add(ediFunctionalAcknowledgementTransaction);
              break;
            case "AK9":
              FunctionalAcknowledgementGroupTrailer ediFunctionalAcknowledgementGroupTrailer = new FunctionalAcknowledgementGroupTrailer();
              // Populate the FA transaction trailer.
              foreach (EdiElement ediElement in ediSegment.Elements)
              {
                switch (ediElement.SegmentElementID)
                {
                  case 1:
                    ediFunctionalAcknowledgementGroupTrailer.GroupAcknowledgementCode = ediElement.Content;
                    break;
                  case 2:
                    ediFunctionalAcknowledgementGroupTrailer.NumberIncludedTransactionSets = ediElement.Content;
                    break;
                  case 3:
                    ediFunctionalAcknowledgementGroupTrailer.NumberReceivedTransactionSets = ediElement.Content;
                    break;
                  case 4:
                    ediFunctionalAcknowledgementGroupTrailer.NumberAcceptedTransactionSets = ediElement.Content;
                    break;
                  case 5:
                    ediFunctionalAcknowledgementGroupTrailer.ErrorCode1 = ediElement.Content;
                    break;
                  case 6:
                    ediFunctionalAcknowledgementGroupTrailer.ErrorCode2 = ediElement.Content;
                    break;
                  case 7:
                    ediFunctionalAcknowledgementGroupTrailer.ErrorCode3 = ediElement.Content;
                    break;
                  case 8:
                    ediFunctionalAcknowledgementGroupTrailer.ErrorCode4 = ediElement.Content;
                    break;
                  case 9:
                    ediFunctionalAcknowledgementGroupTrailer.ErrorCode5 = ediElement.Content;
                    break;
                }
              }
              functionalAcknowledgement.GroupTrailer = ediFunctionalAcknowledgementGroupTrailer;
              break;
          }
        }
      }
      return functionalAcknowledgement;
    }

    /// <summary>  
    /// Returns an EDI Hierarchy Level section by name.
    /// </summary>      
    private EdiHierarchyLevel GetHierarchyLevel(Edi271HierarchyLevels hierarchyLevelID)
    {
      EdiHierarchyLevel ediHierarchyLevel = null;

      if (_hierarchyLevels != null)
      {
        // Get the hierarchy level based on the enumeration.
        int hierarchyLevelIDInt = (int)hierarchyLevelID;

        if (_hierarchyLevels.EdiHierarchyLevels.ContainsKey(hierarchyLevelIDInt))
        {
          ediHierarchyLevel = _hierarchyLevels.EdiHierarchyLevels[hierarchyLevelIDInt];
          // Add descriptive text to the hierarchy level.
          ediHierarchyLevel.Description = GetHierarchyLevelDescription(hierarchyLevelID);
        }
      }
      return ediHierarchyLevel;
    }

    /// <summary>  
    /// Returns a description of the hierary level.
    /// </summary>      
    private string GetHierarchyLevelDescription(Edi271HierarchyLevels hierarchyLevelID)
    {
      // Returns a description based on the 271 EDI spec guide and the hierarchy level ID.
      string hierarchyLevelDescription = string.Empty;

      switch (hierarchyLevelID)
      {
        case Edi271HierarchyLevels.InformationSourceLevelHierarchyLevelID:
          hierarchyLevelDescription = "2000A - Information Source Level";
          break;
        case Edi271HierarchyLevels.InformationReceiverLevelHierarchyLevelID:
          hierarchyLevelDescription = "2000B - Information Receiver Level";
          break;
        case Edi271HierarchyLevels.SubscriberLevelHierarchyLevelID:
          hierarchyLevelDescription = "2000C - Subscriber Level";
          break;
        case Edi271HierarchyLevels.DependentLevelHierarchyLevelID:
          hierarchyLevelDescription = "2000D - Dependent Level";
          break;
      }

      return hierarchyLevelDescription;
    }


    /// <summary>  
    /// Initializes the _hierarchyLevels object by sending the ASCII message
    /// and having it parse the HL segments in the message.
    /// </summary>      
    protected void InitializeHierarchyLevels()
    {
      _hierarchyLevels = new EdiHierarchyLevelCollection();
      // The message must not be null, because Equals is called on it. An empty message leaves the
      // collection unparsed, so every level lookup finds nothing.
      if (!_asciiMessage.Equals(string.Empty))
      {
        _hierarchyLevels.Content = _asciiMessage;
      }
    }

    /// <summary>  
    /// Initializes the _ediFunctionalAcknowledgement object by sending the ASCII message
    /// and having it parse the acknowledgement segments in the message.
    /// </summary>      
    protected void InitializeEdiFunctionalAcknowledgement()
    {
      _ediFunctionalAcknowledgement = new EdiFunctionalAcknowledgement();
      if (!_asciiMessage.Equals(string.Empty))
      {
        _ediFunctionalAcknowledgement.Content = _asciiMessage;
      }
    }

    /// <summary>  
    /// Initializes the _ediInterchangeAcknowledgement object by sending the ASCII message
    /// and having it parse the acknowledgement segments in the message.
    /// </summary>      
    protected void InitializeEdiInterchangeAcknowledgement()
    {
      _ediInterchangeAcknowledgement = new EdiInterchangeAcknowledgement();
      if (!_asciiMessage.Equals(string.Empty))
      {
        _ediInterchangeAcknowledgement.Content = _asciiMessage;
      }
    }

    /// <summary>  
    /// Initialize settings.
    /// </summary>      
    protected void InitializeAnsiAsciiX12()
    {
      InitializeHierarchyLevels();
      InitializeEdiFunctionalAcknowledgement();
      InitializeEdiInterchangeAcknowledgement();
    }

    #endregion Private Methods
  }
}
