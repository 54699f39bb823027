/*
 * Initializes ActiveRecord for this assembly from the configuration section. It drops and
 * recreates the schema, so each run starts with empty tables. It then seeds six Jednostka units
 * and 1506 Osoba rows, runs NaLitereQuery for the prefix "A", prints the matching names and waits
 * for Enter.
 */
using System;
using Castle.ActiveRecord;
using NHibernate;
using Castle.ActiveRecord.Framework;
using Castle.ActiveRecord.Framework.Config;
using System.Reflection;

namespace Quering2Example
{
    class Program
    {

        static void Main(string[] args)
        {
            IConfigurationSource source = ActiveRecordSectionHandler.Instance;
            // Initialization must come before the schema calls and any Save.
            ActiveRecordStarter.Initialize(Assembly.GetAssembly(typeof(Program)), source);
            ActiveRecordStarter.DropSchema();
            ActiveRecordStarter.CreateSchema();
            //tworzenie osób - kult jednostki
            Jednostka j1 = new Jednostka() { Nazwa = "Wrocław" };
            Jednostka j2 = new Jednostka() { Nazwa = "Kraków" };
            Jednostka j3 = new Jednostka() { Nazwa = "Warszawa" };
            Jednostka j4 = new Jednostka() { Nazwa = "Moskwa" };
            Jednostka j5 = new Jednostka() { Nazwa = "Nowy Jork" };
            Jednostka j6 = new Jednostka() { Nazwa = "Londyn" };
            Osoba o1 = new Osoba() { ImieNazwisko = "Jan Kowalski" };
            Osoba o2 = new Osoba() { ImieNazwisko = "Marian Wolny" };
            Osoba o3 = new Osoba() { ImieNazwisko = "Janina Zapotoczna" };
            Osoba o4 = new Osoba() { ImieNazwisko = "Alfred Nowak" };
            Osoba o5 = new Osoba() { ImieNazwisko = "Alicja Cicha" };
            Osoba o6 = new Osoba() { ImieNazwisko = "Maja Klin" };
            // o1 to o6 are never saved directly; they are only added to the L_Osoba collections
            // before the units are saved.
            j1.L_Osoba.Add(o1);
            j1.L_Osoba.Add(o2);
            j2.L_Osoba.Add(o3);
            j2.L_Osoba.Add(o4);
            j3.L_Osoba.Add(o5);
            j3.L_Osoba.Add(o6);
            j1.Save();
            j2.Save();
            j3.Save();
            // Units j4 to j6 get no people through L_Osoba. The loops below link people to them
            // through the Jednostka property.
            j4.Save();
            j5.Save();
            j6.Save();
            for (int i = 0; i < 500; i++)
            {
                // The index suffix gives distinct names, from "Iwan Ponyriow0" to "Iwan
                // Ponyriow499".
                Osoba o = new Osoba() { ImieNazwisko = "Iwan Ponyriow" + i,
                    Jednostka = j4 };
                o.Save();
            }
            for (int i = 0; i < 500; i++)
            {
                Osoba o = new Osoba() { ImieNazwisko = "John Preston" + i, Jednostka = j5 };
                o.Save();
            }
            for (int i = 0; i < 500; i++)
            {
                Osoba o = new Osoba() { ImieNazwisko = "Sherlock Holmes" + i, Jednostka = j6 };
                o.Save();
            }
            // Only "Alfred Nowak" and "Alicja Cicha" begin with A, so at most two rows come back
            // despite the cap of 5.
            NaLitereQuery q = new NaLitereQuery() { Litera = "A", MaxResults = 5 };
            Osoba[] osoby = (Osoba[])ActiveRecordBase.ExecuteQuery(q);

            foreach (Osoba o in osoby) {
                System.Console.WriteLine(o.ImieNazwisko);
            }
            // Keeps the console window open until Enter is pressed.
            System.Console.ReadLine();
        }
    }
}
