/*
 * Runs Quering2Example twice and expects the same two names printed in this order both times. It
 * also reaches NaLitereQuery's protected CreateQuery through a subclass and expects an Exception
 * with the Polish message.
 */
using System;
using Quering2Example;
using Xunit;

namespace QueringTests
{
    public class Quering2ExampleTests
    {
        [Fact]
        public void NaLitereZwracaOsobyNaA_RowniezPoPonownymUruchomieniu()
        {
            string[] oczekiwane = { "Alfred Nowak", "Alicja Cicha" };
            Assert.Equal(oczekiwane, Programy.Uruchom("002_Quering2Example", "Quering2Example"));
            // The schema exists now, so DropSchema drops real tables this time.
            Assert.Equal(oczekiwane, Programy.Uruchom("002_Quering2Example", "Quering2Example"));
        }

        private class ZapytanieBezSesji : NaLitereQuery
        {
            public void Utworz()
            {
                // The test needs the letter check to throw before the null session is used.
                CreateQuery(null);
            }
        }

        [Fact]
        public void NaLitereBezLiteryRzucaWyjatek()
        {
            Exception wyjatek = Assert.Throws<Exception>(() => new ZapytanieBezSesji().Utworz());
            Assert.Equal("Litera musi być określona", wyjatek.Message);
        }
    }
}
