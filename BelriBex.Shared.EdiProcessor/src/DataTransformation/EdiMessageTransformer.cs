namespace BelriBex.Shared.EdiProcessor.DataTransformation
{
    /// <summary>
    /// The ways an EDI message can be built.
    /// </summary>
    public enum EdiTransformationType
    {
        EdiXmlToFlatAscii = 0
    }

    /// <summary>
    /// What a transformer needs to build one message; each transformer takes its own kind.
    /// </summary>
    public interface IEdiMessageTransformationRequest
    {
    }

    /// <summary>
    /// Builds a message from a request; ToString gives the message built last.
    /// </summary>
    public abstract class EdiMessageTransformer
    {
        protected string _transformedMessage = string.Empty;

        public abstract void TransformMessage(IEdiMessageTransformationRequest transformationRequest);

        public override string ToString()
        {
            return _transformedMessage;
        }
    }
}
