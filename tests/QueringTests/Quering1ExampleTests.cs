/*
 * Runs the Quering1Example program once and checks the numbered sections of what it prints. xUnit
 * builds one Quering1Output for the whole class, so the program starts once, in that constructor,
 * and every test reads the same lines. Programy.Sekcja returns each section sorted ordinally.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace QueringTests
{
    public class Quering1Output
    {
        public string[] Linie { get; } = Programy.Uruchom("001_Quering1Example", "Quering1Example");
    }

    public class Quering1ExampleTests : IClassFixture<Quering1Output>
    {
        /// <summary>
        /// These names are in ordinal order because Sekcja sorts each section before the
        /// comparison. Sections 6 and 8 must print exactly these four people.
        /// </summary>
        private static readonly string[] WeWroclawiuIWarszawie = { "Alicja Cicha", "Jan Kowalski", "Maja Klin", "Marian Wolny" };
        private readonly string[] linie;

        public Quering1ExampleTests(Quering1Output wynik)
        {
            linie = wynik.Linie;
        }

        [Fact]
        public void ZasiewZapisujeOsobyPrzezKaskadeIPojedynczo()
        {
            Assert.Equal(new[] { "Alicja Cicha Warszawa", "Maja Klin Warszawa" }, Programy.Sekcja(linie, 3));
            Assert.Equal(new[] { "Max ID: 1506" }, Programy.Sekcja(linie, 5));
        }

        [Fact]
        public void KryteriaWybierajaPoOsobieIJednostce()
        {
            Assert.Equal(new[] { "Marian Wolny Wrocław" }, Programy.Sekcja(linie, 1));
            Assert.Equal(new[] { "Marian Wolny Wrocław" }, Programy.Sekcja(linie, 2));
            Assert.Equal(WeWroclawiuIWarszawie, Programy.Sekcja(linie, 6));
            Assert.Equal(new[] { "Maja Klin", "Marian Wolny" }, Programy.Sekcja(linie, 7));
        }

        [Fact]
        public void ZapytaniaHqlZwracajaZakresIZlaczenie()
        {
            string[] zakres = Programy.Sekcja(linie, 4).ToArray();
            Assert.Equal(5, zakres.Length);
            // Only the count and the shape of each line are fixed, so any five numbered John
            // Preston or Sherlock Holmes rows pass.
            Assert.All(zakres, l => Assert.Matches(new Regex(@"^(John Preston\d+ Nowy Jork|Sherlock Holmes\d+ Londyn)$"), l));
            Assert.Equal(WeWroclawiuIWarszawie, Programy.Sekcja(linie, 8));
        }
    }
}
