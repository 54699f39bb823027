using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;

namespace Quering1Example
{
    [ActiveRecord()]
    public class Osoba:ActiveRecordBase<Osoba>
    {
        private int idosoba;
        /// <summary>
        /// ID Osoby
        /// </summary>
        [PrimaryKey()]
        public int ID { get { return idosoba; } set { idosoba = value; } }

        private string imieNazwisko;
        /// <summary>
        /// Pole klasy Osoba ImieNazwisko osoby
        /// </summary>
        [Property()]
        public string ImieNazwisko { get { return imieNazwisko; } set { imieNazwisko = value; } }

        private Jednostka jednostka;
        /// <summary>
        /// Pole jednostka zawiera instancje/obiekt klasy Jednostka do ktorej nalezy Osoba w kolumnie ID_Jednostka  dla tabelki Osoba
        /// </summary>
        [BelongsTo(Column = "ID_Jednostka")]
        public Jednostka Jednostka { get { return jednostka; } set { jednostka = value; } }
    }
    [ActiveRecord()]
    public class Jednostka:ActiveRecordBase<Jednostka>
    {
         /// <summary>
         /// The list is created here so people can be added to a new unit before it is saved,
         /// without hitting a null list.
         /// </summary>
         public Jednostka()
        {
            //wazne musi byc wymagana jest inicjalizacja tablicy kolekcji
             L_Osoba = new List<Osoba>();

        }
        private int idjednostka;
        /// <summary>
        /// Identyfikator Jednostki
        /// </summary>
        [PrimaryKey()]
        public int ID { get { return idjednostka; } set { idjednostka = value; } }
        private string nazwa;
        /// <summary>
        /// Pole klasy Jednostka zawierajace nazwe jednostki
        /// </summary>
        [Property()]
        public string Nazwa { get { return nazwa; } set { nazwa = value; } }
        private IList<Osoba> l_osoba;
        /// <summary>
        /// Cascade All makes saving or deleting a unit also save or delete every person in this
        /// list. ColumnKey must name the same column as the BelongsTo on Osoba, or the two sides
        /// map different keys.
        /// </summary>
        [HasMany(typeof(Osoba),Table="Osoba",ColumnKey="ID_Jednostka",Cascade=ManyRelationCascadeEnum.All)]
        public IList<Osoba> L_Osoba { get { return l_osoba; } set { l_osoba = value; } }


    }
}
