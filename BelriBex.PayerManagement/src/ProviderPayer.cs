namespace BelriBex.PayerManagement
{
    /// <summary>
    /// A payer as a provider's payer. PayerFactory names it; no member of it is used.
    /// </summary>
    public class ProviderPayer
    {
    }
}
