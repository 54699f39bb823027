/*
 * Castle ActiveRecord custom query that returns Osoba records whose ImieNazwisko begins with a
 * given prefix, capped at MaxResults rows. ActiveRecordBase.ExecuteQuery drives it through
 * InternalExecute, which builds the HQL query with CreateQuery and converts the result list into a
 * typed Osoba array. Litera must be set before execution.
 */
using System;
using Castle.ActiveRecord;
using NHibernate;
using Castle.ActiveRecord.Framework;
using System.Collections.Generic;

namespace Quering2Example
{
    public class NaLitereQuery : ActiveRecordBaseQuery
    {
        private string _litera;
        private int _maxResults;

        public string Litera
        {
            get { return _litera; }
            set { _litera = value; }
        }

        public int MaxResults
        {
            get { return _maxResults; }
            set { _maxResults = value; }
        }

        public NaLitereQuery() : base(typeof(Osoba))
        {
            // Cap defaults to 2 rows unless the caller sets MaxResults.
            MaxResults = 2;
        }

        protected override IQuery CreateQuery(ISession session)
        {
            if (Litera != null)
            {
                string queryStr = "from Osoba o where o.ImieNazwisko like :litera";
                IQuery query = session.CreateQuery(queryStr);
                // The trailing % turns like into a prefix match, so "A" becomes "A%".
                query.SetString("litera", Litera + "%");
                query.SetMaxResults(MaxResults);
                return query;
            }
            else
                throw new Exception("Litera musi być określona");
        }

        protected override Object InternalExecute(ISession session)
        {
            IQuery query = this.CreateQuery(session);
            // BuildArray produces an Osoba[], which lets callers cast the object result.
            return SupportingUtils.BuildArray(typeof(Osoba), query.List());
        }
    }
}
