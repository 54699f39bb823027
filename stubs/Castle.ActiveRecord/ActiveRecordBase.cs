// Replacement for Castle ActiveRecord (not served by NuGet here): saving and finding records and
// running queries, each in a session of its own from NHibernate's session factory.
using System;
using System.Collections;
using System.Linq;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Queries;
using NHibernate;
using NHibernate.Criterion;

namespace Castle.ActiveRecord
{
    public abstract class ActiveRecordBase
    {
        public static object ExecuteQuery(ActiveRecordBaseQuery query)
        {
            return ActiveRecordMediator.ExecuteQuery(query);
        }
    }

    public abstract class ActiveRecordBase<T> : ActiveRecordBase
    {
        /// <summary>
        /// Inserts or updates the record, and what it cascades to, before it returns.
        /// </summary>
        public void Save()
        {
            using (ISession session = ActiveRecordMediator.Holder.CreateSession(typeof(T)))
            using (ITransaction transaction = session.BeginTransaction())
            {
                session.SaveOrUpdate(this);
                transaction.Commit();
            }
        }

        public static T[] FindAll(params ICriterion[] criteria)
        {
            ICollection found = (ICollection)ExecuteQuery(new ActiveRecordCriteriaQuery(typeof(T), criteria));
            return (T[])SupportingUtils.BuildArray(typeof(T), found);
        }

        public static T[] FindAll(DetachedCriteria criteria)
        {
            using (ISession session = ActiveRecordMediator.Holder.CreateSession(typeof(T)))
            {
                return criteria.GetExecutableCriteria(session).List<T>().ToArray();
            }
        }
    }

    public static class ActiveRecordMediator
    {
        internal static SessionFactoryHolder Holder;

        public static SessionFactoryHolder GetSessionFactoryHolder()
        {
            return Holder;
        }

        public static object ExecuteQuery(ActiveRecordBaseQuery query)
        {
            using (ISession session = Holder.CreateSession(query.RootType))
            {
                return query.Execute(session);
            }
        }
    }
}
