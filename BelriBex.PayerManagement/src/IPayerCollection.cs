using System.Runtime.InteropServices;

namespace BelriBex.PayerManagement
{
    /// <summary>
    /// The COM interface of PayerCollection: a cursor over the payers the collection was given.
    /// </summary>
    [Guid("5C1E7A52-3F0B-4D8E-9A61-2B7D4E8F1C03")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPayerCollection
    {
        [DispId(1)]
        Payer CurrentPayer { get; }

        [DispId(2)]
        int PayerCount { get; }

        [DispId(3)]
        void SetFilter(string fieldName, string value);

        [DispId(4)]
        void MoveFirstPayer();

        [DispId(5)]
        void MoveNextPayer();
    }
}
