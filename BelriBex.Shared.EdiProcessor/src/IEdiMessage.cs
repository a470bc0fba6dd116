using System;
using System.Xml;
using BelriBex.Shared.EdiProcessor.DataTransformation;

namespace BelriBex.Shared.EdiProcessor
{
    /// <summary>
    /// An EDI message that is built by a transformation and handed out as flat text (ToString),
    /// as XML or as its data object.
    /// </summary>
    public interface IEdiMessage
    {
        void TransformMessage(EdiTransformationType transformationType);

        XmlDocument ToXml();

        Object ToObject();
    }
}
