/*
 * Fills a database through Castle ActiveRecord and then prints the results of eight queries, each
 * run a different way: criterion arrays, parameterised HQL, a paged join, a scalar aggregate,
 * detached criteria, a criteria query object and a raw NHibernate session. Main first initialises
 * ActiveRecord from the configuration section for every type in this assembly and rebuilds the
 * schema. It then saves six Jednostka rows with a few people each, plus 1,500 generated Osoba
 * rows. Every query runs against that same data, in order.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Queries;
using Castle.ActiveRecord.Framework.Config;
using NHibernate.Criterion;
using NHibernate;

namespace Quering1Example
{
    class Program
    {
        static void Main(string[] args)
        {
            IConfigurationSource config = ActiveRecordSectionHandler.Instance;
            // Initialisation must come before any schema call, Save or query, since all of them
            // depend on the mappings registered here.
            ActiveRecordStarter.Initialize(Assembly.GetAssembly(typeof(Program)), config);

            // Dropping and then recreating the schema means every run starts from empty tables, so
            // the data below is the only data present.
            ActiveRecordStarter.DropSchema();

            ActiveRecordStarter.CreateSchema();


            Jednostka jednostkaWroclaw = new Jednostka { Nazwa = "Wrocław" };
            Jednostka jednostkaKrakow = new Jednostka { Nazwa = "Kraków" };
            Jednostka jednostkaWarzsawa = new Jednostka { Nazwa = "Warszawa" };
            Jednostka jednostkaMoskwa = new Jednostka { Nazwa = "Moskwa" };
            Jednostka jednostkaNowyYork = new Jednostka { Nazwa = "Nowy Jork" };
            Jednostka jednostkaLondon = new Jednostka { Nazwa = "Londyn" };

            Osoba osoba1 = new Osoba { ImieNazwisko = "Jan Kowalski" };
            Osoba osoba2 = new Osoba { ImieNazwisko = "Marian Wolny" };
            Osoba osoba3 = new Osoba { ImieNazwisko = "Janina Zapotoczna" };
            Osoba osoba4 = new Osoba { ImieNazwisko = "Alfred Nowak" };
            Osoba osoba5 = new Osoba { ImieNazwisko = "Alicja Cicha" };
            Osoba osoba6 = new Osoba { ImieNazwisko = "Maja Klin" };


            // People are attached through each unit's L_Osoba collection here, while the generated
            // people below set their Jednostka property directly instead.
            jednostkaWroclaw.L_Osoba.Add(osoba1);
            jednostkaWroclaw.L_Osoba.Add(osoba2);
            jednostkaKrakow.L_Osoba.Add(osoba3);
            jednostkaKrakow.L_Osoba.Add(osoba4);
            jednostkaWarzsawa.L_Osoba.Add(osoba5);
            jednostkaWarzsawa.L_Osoba.Add(osoba6);

            jednostkaWroclaw.Save();
            jednostkaKrakow.Save();
            jednostkaWarzsawa.Save();
            jednostkaMoskwa.Save();
            jednostkaNowyYork.Save();
            jednostkaLondon.Save();

            // Each loop saves its rows one at a time and appends the counter to the name, giving
            // "Iwan Ponyriow0" through "Iwan Ponyriow499" under Moskwa.
            for (int i = 0; i < 500; i++)
            {
                Osoba ofiara1 = new Osoba { ImieNazwisko = "Iwan Ponyriow" + i, Jednostka = jednostkaMoskwa };
                ofiara1.Save();
            }
            for (int i = 0; i < 500; i++)
            {
                Osoba ofiara1 = new Osoba { ImieNazwisko = "John Preston" + i, Jednostka = jednostkaNowyYork };
                ofiara1.Save();
            }
            for (int i = 0; i < 500; i++)
            {
                Osoba ofiara1 = new Osoba { ImieNazwisko = "Sherlock Holmes" + i, Jednostka = jednostkaLondon };
                ofiara1.Save();
            }


            Console.WriteLine("1. ----------------");
            // Both criteria are combined, so a row must match the name pattern and also have a
            // Jednostka whose ID is 1 or 2; "M%" alone matches "Marian Wolny" and "Maja Klin".
            ICriterion[] criterium = new ICriterion[2]{Restrictions.Like("ImieNazwisko", "M%"),
                Restrictions.In("Jednostka.ID",new int[]{1,2})};

            Osoba[] findResult = ActiveRecordBase<Osoba>.FindAll(criterium);
            foreach (var osob in findResult)
            {
                Console.WriteLine(osob.ImieNazwisko + " " + osob.Jednostka.Nazwa);
            }


            Console.WriteLine("2. ----------------");
            criterium = new ICriterion[2]{Restrictions.Like("ImieNazwisko", "M%"),
                Restrictions.In("Jednostka.ID",new int[]{1,2})};

            findResult = ActiveRecordBase<Osoba>.FindAll(criterium);
            foreach (var osob in findResult)
            {
                Console.WriteLine(osob.ImieNazwisko + " " + osob.Jednostka.Nazwa);
            }

            //SIMPLE QUERY

            Console.WriteLine("3. ----------------");
            // HQL between is inclusive, so this returns the rows with ID 5 and 6 if they exist.
            SimpleQuery<Osoba> simpleQuery = new SimpleQuery<Osoba>("from Osoba o where ID between :start and :stop");
            simpleQuery.SetParameter("start", 5);
            simpleQuery.SetParameter("stop", 6);
            Osoba[] simpleQuryResult = simpleQuery.Execute();
            foreach (var osob in simpleQuryResult)
            {
                Console.WriteLine(osob.ImieNazwisko + " " + osob.Jednostka.Nazwa);
            }



            Console.WriteLine("4. ----------------");
            // With no select clause, the inner join makes each result row an object array holding
            // the Osoba and its Jednostka, which is why the loop below casts by index.
            HqlBasedQuery hqlBasedQuery = new HqlBasedQuery(typeof(Osoba), "from Osoba o inner join o."
                                                            + "Jednostka where o.ImieNazwisko like 'Jo%' or o.ImieNazwisko like 'Sh%'");

            // The name filter matches 1,000 generated rows. This skips the first 20 and returns at
            // most 5.
            hqlBasedQuery.SetQueryRange(20, 5);
            ArrayList hqlBasedQueryResult = (ArrayList)ActiveRecordBase.ExecuteQuery(hqlBasedQuery);
            foreach (var item1 in hqlBasedQueryResult)
            {
                Console.WriteLine(((item1 as object[])[0] as Osoba).ImieNazwisko+" "+
                    ((item1 as object[])[1] as Jednostka).Nazwa);
            }


            Console.WriteLine("5. ----------------");
            // The aggregate returns a single value rather than entities, so ScalarQuery hands back
            // the maximum ID directly as an int.
            ScalarQuery<int> scalarQuery = new ScalarQuery<int>(typeof(Osoba), "select max(o.ID) from Osoba o");
            Console.WriteLine("Max ID: " + scalarQuery.Execute().ToString());

            

            //CRITERIA

            Console.WriteLine("6. ----------------");
            ICriterion iKryt1 = Restrictions.Like("Nazwa", "W%");
            // CreateCriteria moves into the Jednostka association, so the Like on Nazwa filters by
            // the unit's name, not by a field of Osoba.
            DetachedCriteria criteria = DetachedCriteria.For<Osoba>().CreateCriteria("Jednostka").Add(iKryt1);
            Osoba[] criteriaResult = ActiveRecordBase<Osoba>.FindAll(criteria);
            foreach (var osob in criteriaResult)
            {
                Console.WriteLine(osob.ImieNazwisko);
            }



            Console.WriteLine("7. ----------------");
            criterium = new ICriterion[1]{Restrictions.Like("ImieNazwisko","Ma%")};

            ActiveRecordCriteriaQuery Crit = new ActiveRecordCriteriaQuery(typeof(Osoba), criterium);
            // The query result is cast to ArrayList, and each element is then treated as an Osoba
            // in the loop.
            ArrayList foundRecords = (ArrayList)  ActiveRecordMediator.ExecuteQuery(Crit);

            foreach (Osoba osoba in foundRecords)
            {
                Console.WriteLine(osoba.ImieNazwisko);
            }


            //NHIBERNATE

            Console.WriteLine("8. ----------------");

            // This session comes straight from the session factory holder; it is closed once the
            // results are printed.
            ISession session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(Osoba));
            // The ? is a positional parameter, bound at index 0 to "W%", so this selects people
            // whose unit name starts with W.
            IList<Osoba> hybernateResult = session.CreateQuery("from Osoba o where o.Jednostka.Nazwa like ?")
                                    .SetParameter(0, "W%").List<Osoba>();

            foreach (var item in hybernateResult)
            {
                Console.WriteLine(item.ImieNazwisko);
            }
            session.Close();


            // Waiting for Enter keeps the console window open so the output can be read.
            Console.ReadLine();
        }
    }
}
