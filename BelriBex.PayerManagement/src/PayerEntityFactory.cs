using System.Data;

namespace BelriBex.PayerManagement
{
    /// <summary>
    /// Makes the payer that a row of a payer table stands for.
    /// </summary>
    public class PayerEntityFactory
    {
        public Payer GetPayer(DataRow row)
        {
            return new Payer((string)row["PayerID"]);
        }
    }
}
