/*
 * Renders a LocationEntity as a plain-text block. The block starts with a heading underlined with
 * '¯' to the same character count, followed by the name, address, city/state/ZIP and up to three
 * telephone lines. Each line ends in "\n" and is left out entirely when its data is empty, so no
 * blank lines appear. Telephone and ZIP values go through EdiFormatter.FormatValue for display.
 */
using System;
using System.Text;


namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
    public class LocationEntityOutputFormatter : OutputFormatter
    {
        public string OutputEntityAsText(LocationEntity entity, string description)
        {
            StringBuilder returnText = new StringBuilder();
            // The heading is preceded by a newline, so consecutive blocks are separated by a blank
            // line.
            returnText.Append(string.Format("\n{0}\n", description));
            returnText.Append('¯', description.Length);
            returnText.Append("\n");
            returnText.Append(FormatEntityName(entity));
            // Address and the contact numbers are tested with Equals on the instance, so they must
            // be non-null; unlike names and city, the address is not trimmed.
            if (!entity.Address.Equals(string.Empty))
            {
                returnText.Append(entity.Address + "\n");
            }
            returnText.Append(FormatCityStateZip(entity));
            if (!entity.ContactNumberOne.Equals(string.Empty))
            {
                // A 10-character number such as "5551234567" is printed as "Telephone: (555)
                // 123-4567"; all three slots use the same label.
                returnText.Append(string.Format("{0} {1}\n", "Telephone:", EdiFormatter.FormatValue(entity.ContactNumberOne, EdiOutputFormat.TelephoneNumber)));
            }
            if (!entity.ContactNumberTwo.Equals(string.Empty))
            {
                returnText.Append(string.Format("{0} {1}\n", "Telephone:", EdiFormatter.FormatValue(entity.ContactNumberTwo, EdiOutputFormat.TelephoneNumber)));
            }
            if (!entity.ContactNumberThree.Equals(string.Empty))
            {
                returnText.Append(string.Format("{0} {1}\n", "Telephone:", EdiFormatter.FormatValue(entity.ContactNumberThree, EdiOutputFormat.TelephoneNumber)));
            }
        
            return returnText.ToString();
        }

        /// <summary>
        /// Joins the trimmed first and last names with one space only when both exist. It returns
        /// an empty string, with no newline, when both are empty, so the block gets no blank name
        /// line.
        /// </summary>
        private string FormatEntityName(LocationEntity entity)
        {
            StringBuilder entityName = new StringBuilder();
            
            if (!entity.FirstName.Equals(string.Empty))
            {
                entityName.Append(entity.FirstName.Trim());
            }
            if (!entity.LastName.Equals(string.Empty))
            {
                if (entityName.Length > 0)
                {
                    entityName.Append(" ");
                }
                entityName.Append(entity.LastName.Trim());
            }
            if (entityName.Length > 0)
            {
                entityName.Append("\n");
            }

            return entityName.ToString();
        }


        /// <summary>
        /// City, state and ZIP are trimmed before testing. "Austin", "TX", "787011234" gives
        /// "Austin, TX 78701-1234\n"; a lone city or state appears without a comma.
        /// </summary>
        private string FormatCityStateZip(LocationEntity entity)
        {

            StringBuilder entityCityStateZip = new StringBuilder();
            string city = entity.City.Trim();
            string state = entity.State.Trim();
            string zip = entity.ZipCode.Trim();

            if (!city.Equals(string.Empty) && !state.Equals(string.Empty))
            {
                entityCityStateZip.Append(string.Format("{0}, {1}", city, state));
            }
            else if (!city.Equals(string.Empty))
            {
                entityCityStateZip.Append(city);
            }
            else if (!state.Equals(string.Empty))
            {
                entityCityStateZip.Append(state);
            }

            if (!zip.Equals(string.Empty))
            {
                // The separating space is added only when city or state text comes before the ZIP,
                // so a ZIP alone has no leading space.
                if (entityCityStateZip.Length > 0)
                {
                    entityCityStateZip.Append(" ");
                }
                entityCityStateZip.Append(EdiFormatter.FormatValue(zip, EdiOutputFormat.ZipCode));
            }
            if (entityCityStateZip.Length > 0)
            {
                entityCityStateZip.Append("\n");
            }


            return entityCityStateZip.ToString();
        }
    }
}
