/*
 * Builds an EDI 270 eligibility request and renders it as flat ASCII text. BuildMessage creates
 * the entity factory and message data from the two initializers, then runs the XML-to-flat-ASCII
 * transformation at once. InitializeMessageTransformer assembles a request from payer-specific
 * data and output templates plus field mappings, and the transformer turns it into text. That text
 * is stored back into the message data's MessageContents. The receiver properties read straight
 * through to the same message data, which ToObject also returns.
 */
using BelriBex.Shared.EdiProcessor.DataTransformation;
using BelriBex.Shared.EdiProcessor.DataTransformation.Xml;
using BelriBex.Shared.EdiProcessor.Edi270.DataTransformation;
using System;
using System.Xml;

namespace BelriBex.Shared.EdiProcessor.Edi270
{
    public class Edi270Message : IEdiMessage
    {
        private Edi270EntityFactory _dataFactory;
        private Edi270MessageData _edi270Data;
        private IEdiMessageTransformationRequest _transformationRequest;
        private EdiMessageTransformer _messageTransformer;

        /// <summary>
        /// Builds an EDI message.
        /// </summary>
        public static Edi270Message BuildMessage(Edi270DataInitializer ediDataInitializer,
            BelriBex.Shared.DataAccess.DataAccessInitializer dataAccessInitializer)
        {
            // The constructor is private, so every instance comes from here and has already been
            // transformed before a caller sees it. ToString therefore has a transformer to read
            // from.
            Edi270Message edi = new Edi270Message(ediDataInitializer, dataAccessInitializer);
            edi.TransformMessage(EdiTransformationType.EdiXmlToFlatAscii);
            return edi;
        }

        #region "Properties"

        /// <summary>
        /// These keys go to the factory to pick templates: the message type, plus whether the
        /// payer's data template or its output template is wanted.
        /// </summary>
        private readonly string EdiMessageType = "EDI270";
        private readonly string EdiDataTemplateType = "DATA";
        private readonly string EdiOutputTemplateType = "OUTPUT";

        #endregion

        private Edi270Message(Edi270DataInitializer ediDataInitializer, BelriBex.Shared.DataAccess.DataAccessInitializer dataAccessInitializer)
        {
            _dataFactory = new Edi270EntityFactory(dataAccessInitializer);
            _edi270Data = new Edi270MessageData(ediDataInitializer, dataAccessInitializer);
        }

        /// <summary>
        /// InitializeMessageTransformer must run first, because it sets both _messageTransformer
        /// and _transformationRequest. Calling this again rebuilds both and overwrites
        /// MessageContents.
        /// </summary>
        public void TransformMessage(EdiTransformationType transformationType)
        {
            this.InitializeMessageTransformer(transformationType);
            _messageTransformer.TransformMessage(_transformationRequest);
            _edi270Data.MessageContents = _messageTransformer.ToString();
        }

        void InitializeMessageTransformer(EdiTransformationType transformationType)
        {
            switch (transformationType)
            {
                case EdiTransformationType.EdiXmlToFlatAscii:
                    // Without a payer there is no template to look up, so the request fails before
                    // any template is fetched.
                    if (_edi270Data.PayerID.Equals(String.Empty))
                    {
                        throw new Exception("while Building EDI 270 Request message.\nError [-607]: Payer has no template to build an Eligibility EDI Transaction Request with.");
                    }
                    _messageTransformer = new EdiMessageXmlToFlatAsciiTransformer();
                    var x12TransformationRequest = new EdiXmlTransformationRequest();
                    // Field mappings are derived from the message data itself, while both
                    // templates are chosen by payer ID.
                    x12TransformationRequest.FieldMappings = this._dataFactory.GetEdi270MessageTemplateFieldMappings(this._edi270Data, EdiMessageType);
                    x12TransformationRequest.TokenTemplate = this._dataFactory.GetEdi270MessageTemplate(_edi270Data.PayerID, EdiMessageType, EdiDataTemplateType);
                    // A data template whose inner XML is exactly "<notemplate />" counts as
                    // missing. The output template is then never fetched.
                    if (x12TransformationRequest.TokenTemplate.XmlTemplate.InnerXml.Equals("<notemplate />"))
                    {
                        throw new Exception("while Building EDI 270 Request message.\nError [-607]: Payer (" + _edi270Data.PayerID + ") has no template to build an Eligibility EDI Transaction Request with.");
                    }
                    x12TransformationRequest.OutputTemplate = this._dataFactory.GetEdi270MessageTemplate(_edi270Data.PayerID, EdiMessageType, EdiOutputTemplateType);
                    x12TransformationRequest.OutputTransformationHandler = new Edi270XmlToFlatAsciiOutputHandler();
                    _transformationRequest = x12TransformationRequest;
                    break;

                default:
                    // EdiXmlToFlatAscii is the only transformation this message handles.
                    throw new ArgumentException(string.Format("Unsupported TransformationType {0}", transformationType.ToString()));
            }
        }

        public string ReceiverLoginID { get { return _edi270Data.ReceiverLoginID; } }

        public string ReceiverLoginPassword { get { return _edi270Data.ReceiverLoginPassword; } }

        public string ReceiverCode { get { return _edi270Data.ReceiverCode; } }

        public string ReceiverServerUrl { get { return _edi270Data.ReceiverServerUrl; } }

        public string ReceiverCertificateFile { get { return _edi270Data.ReceiverCertificateFile; } }

        public string ReceiverHostName { get { return _edi270Data.ReceiverHostName; } }

        public Int32 ReceiverID { get { return _edi270Data.ReceiverID; } }

        /// <summary>
        /// Returns the same text that TransformMessage copied into MessageContents.
        /// </summary>
        public override string ToString()
        {
            return _messageTransformer.ToString();
        }

        public XmlDocument ToXml()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns the message data object held by this message, so changes made through it are
        /// visible to the receiver properties.
        /// </summary>
        public Object ToObject()
        {
            return _edi270Data;
        }
    }
}
