namespace BelriBex.Shared.EdiProcessor.Edi271
{
    /// <summary>
    /// A named party of a 271 (NM1) with its address (N3, N4) and up to three contact numbers
    /// (PER). Every field starts empty, never null.
    /// </summary>
    public class LocationEntity
    {
        public LocationEntity()
        {
            EntityIDCode = LastName = FirstName = Address = City = State = ZipCode = string.Empty;
            ContactNumberQualifierOne = ContactNumberQualifierTwo = ContactNumberQualifierThree = string.Empty;
            ContactNumberOne = ContactNumberTwo = ContactNumberThree = string.Empty;
        }

        public string EntityIDCode { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string ZipCode { get; set; }

        public string ContactNumberQualifierOne { get; set; }

        public string ContactNumberOne { get; set; }

        public string ContactNumberQualifierTwo { get; set; }

        public string ContactNumberTwo { get; set; }

        public string ContactNumberQualifierThree { get; set; }

        public string ContactNumberThree { get; set; }
    }
}
