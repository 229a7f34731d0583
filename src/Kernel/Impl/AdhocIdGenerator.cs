/*
 * Generates unique identifiers from new GUIDs and checks that a given identifier is made only of
 * ASCII letters, digits and underscores and does not start with a digit.
 */
using System;
using System.Text.RegularExpressions;

namespace Dorlalix.P5.Adhoc.Kernel.Impl
{
    public sealed class AdhocIdGenerator
    {
        public static readonly AdhocIdGenerator INST = new AdhocIdGenerator();

        private AdhocIdGenerator()
        {
        }

        public string GenerateId()
        {
            // A GUID string such as xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx has its hyphens changed
            // to underscores, and the "id" prefix makes it start with a letter. The result
            // therefore passes VerifyId.
            string id = Guid.NewGuid().ToString();
            id = id.Replace('-', '_');
            id = "id" + id;
            return id;
        }

        public void VerifyId(string id)
        {
            if (id == null) AdhocError.Throw("Id can not be null");
            // The {1} requires a first character, so an empty string fails, as does any string
            // with spaces, hyphens or non-ASCII letters.
            Regex rx = new Regex("^[A-Za-z_]{1}[A-Za-z0-9_]*$");
            if (!rx.IsMatch(id))
            {
                AdhocError.Throw("Incorrect Id:", id);
            }
        }
    }
}
