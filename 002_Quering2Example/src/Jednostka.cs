/*
 * Castle ActiveRecord entity holding a key, a name and its Osoba rows, joined by their
 * ID_Jednostka column.
 */
using System.Collections.Generic;
using System.Linq;

using Castle.ActiveRecord;

namespace Quering2Example
{
    [ActiveRecord]
    public class Jednostka : ActiveRecordBase<Jednostka>
    {
        private int id; private string nazwa; private IList<Osoba> lOsoba;
        public Jednostka()
        {
            // Starts empty so Osoba can be added before any save.
            this.L_Osoba = new List<Osoba>();
        }

        [PrimaryKey]
        public int ID { get => id; set => id = value; }

        [Property]
        public string Nazwa { get => nazwa; set => nazwa = value; }

        /// <summary>
        /// Cascade All carries saves and deletes on to the listed Osoba.
        /// </summary>
        [HasMany(typeof(Osoba), Table = "Osoba", ColumnKey = "ID_Jednostka"
            , Cascade = Castle.ActiveRecord.ManyRelationCascadeEnum.All)]
        public IList<Osoba> L_Osoba { get => lOsoba; set => lOsoba = value; }
    }
}
