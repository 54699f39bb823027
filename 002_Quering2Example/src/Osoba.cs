/*
 * Castle ActiveRecord entity for one person, whose ID_Jednostka column links it to the owning
 * Jednostka, the same column that Jednostka's HasMany list reads.
 */
using Castle.ActiveRecord;

namespace Quering2Example
{
    [ActiveRecord]
    public class Osoba : ActiveRecordBase<Osoba>
    {
        private int id; private string imieNazwisko; private Jednostka jednostka;

        [PrimaryKey]
        public int ID { get => id; set => id = value; }

        [Property]
        public string ImieNazwisko { get => imieNazwisko; set => imieNazwisko = value; }

        [BelongsTo("ID_Jednostka")]
        public Jednostka Jednostka { get => jednostka; set => jednostka = value; }
    }
}
