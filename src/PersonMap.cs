/*
 * Maps Person properties to CSV column headers for CsvHelper. Dates bind to the text fields such
 * as birthInOut, not to the DateTime properties, and the id column fills pId, the key the equality
 * comparer matches on.
 */
using CsvHelper.Configuration;

namespace Sugupuu
{
    public class PersonMap : ClassMap<Person>
    {
        public PersonMap()
        {
            Map(m => m.name).Name("isik");
            Map(m => m.gender).Name("sugu");
            Map(m => m.birthInOut).Name("sünd");
            Map(m => m.deathInOut).Name("surm");
            Map(m => m.marriageInOut).Name("abielu");
            Map(m => m.mobile).Name("mobiil");
            Map(m => m.phone).Name("telefon");
            Map(m => m.address).Name("aadress");
            Map(m => m.email).Name("e-mail");
            Map(m => m.code).Name("kood");
            Map(m => m.controlDateInOut).Name("kontrollaeg");
            Map(m => m.pId).Name("id");
        }
    }
}
