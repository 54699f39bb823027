// Replacement for Castle ActiveRecord (not served by NuGet here): queries that
// ActiveRecordMediator.ExecuteQuery runs through NHibernate in a session of their own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Criterion;

namespace Castle.ActiveRecord
{
    public abstract class ActiveRecordBaseQuery
    {
        protected ActiveRecordBaseQuery(Type rootType)
        {
            RootType = rootType;
        }

        internal Type RootType { get; }

        /// <summary>
        /// Queries that are not written in HQL have none.
        /// </summary>
        protected virtual IQuery CreateQuery(ISession session)
        {
            return null;
        }

        protected abstract object InternalExecute(ISession session);

        internal object Execute(ISession session)
        {
            return InternalExecute(session);
        }
    }
}

namespace Castle.ActiveRecord.Queries
{
    /// <summary>
    /// An HQL query; its rows come back as an ArrayList.
    /// </summary>
    public class HqlBasedQuery : ActiveRecordBaseQuery
    {
        private readonly string hql;
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        private int firstResult;
        private int maxResults;

        public HqlBasedQuery(Type rootType, string hql) : base(rootType)
        {
            this.hql = hql;
        }

        public void SetParameter(string name, object value)
        {
            parameters[name] = value;
        }

        public void SetQueryRange(int firstResult, int maxResults)
        {
            this.firstResult = firstResult;
            this.maxResults = maxResults;
        }

        protected override IQuery CreateQuery(ISession session)
        {
            IQuery query = session.CreateQuery(hql).SetFirstResult(firstResult);
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                query.SetParameter(parameter.Key, parameter.Value);
            }
            return maxResults > 0 ? query.SetMaxResults(maxResults) : query;
        }

        protected override object InternalExecute(ISession session)
        {
            return new ArrayList(CreateQuery(session).List());
        }
    }

    public class SimpleQuery<T> : HqlBasedQuery
    {
        public SimpleQuery(string hql) : base(typeof(T), hql)
        {
        }

        public T[] Execute()
        {
            return (T[])ActiveRecordMediator.ExecuteQuery(this);
        }

        protected override object InternalExecute(ISession session)
        {
            return CreateQuery(session).List<T>().ToArray();
        }
    }

    public class ScalarQuery<T> : HqlBasedQuery
    {
        public ScalarQuery(Type rootType, string hql) : base(rootType, hql)
        {
        }

        public T Execute()
        {
            return (T)ActiveRecordMediator.ExecuteQuery(this);
        }

        protected override object InternalExecute(ISession session)
        {
            return CreateQuery(session).UniqueResult();
        }
    }

    /// <summary>
    /// The records of the root type that meet every criterion, as an ArrayList.
    /// </summary>
    public class ActiveRecordCriteriaQuery : ActiveRecordBaseQuery
    {
        private readonly ICriterion[] criteria;

        public ActiveRecordCriteriaQuery(Type rootType, ICriterion[] criteria) : base(rootType)
        {
            this.criteria = criteria;
        }

        protected override object InternalExecute(ISession session)
        {
            ICriteria query = session.CreateCriteria(RootType);
            foreach (ICriterion criterion in criteria)
            {
                query.Add(criterion);
            }
            return new ArrayList(query.List());
        }
    }
}
