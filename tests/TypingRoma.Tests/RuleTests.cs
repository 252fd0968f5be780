/*
 * Checks the rules the jobs rely on: how roma_cap hands out letters and times a string, that a
 * string taking over 500 ms scores nothing, and that random_pick never chooses a string whose time
 * is zero.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TypingRoma.Tests
{
    /// <summary>The rules the jobs rest on.</summary>
    public class RuleTests
    {
        [Fact]
        public void RomaCapGivesOneLetterAtATimeAndCapsItsTime()
        {
            roma_cap cap = new roma_cap("ねこ", "neko", 1000);
            // Each call gives the next letter, then empty strings once the romaji is used up.
            Assert.Equal(new[] { "n", "e", "k", "o", "", "" }, Enumerable.Range(0, 6).Select(i => cap.pick_type()));
            cap.timerStart();
            Thread.Sleep(20);
            cap.timerStop();
            Assert.InRange(cap.GetCount(), 19, 999);
            roma_cap unmeasured = new roma_cap("ねこ", "neko", 70000);
            // Stopped without a start, the third argument of 70000 reads back as the 60000 cap.
            unmeasured.timerStop();
            Assert.Equal(60000, unmeasured.GetCount());
        }

        [Fact]
        public void AStringOver500MillisecondsScoresNothing()
        {
            using (Game game = new Game())
            {
                Label subject = game.Find<Label>("lblSubject");
                game.TypeShown(Game.RomajiOf(subject.Text).Length);
                string kana = subject.Text;
                string romaji = Game.RomajiOf(kana);
                long before = game.Field<long>("Point");
                game.Press(romaji[0]);
                Thread.Sleep(600);
                // A 600 ms pause inside the string leaves the score unchanged, shows qutabm[8] in
                // pic01 and still records the time.
                game.Press(romaji.Substring(1));
                Assert.Equal(before, game.Field<long>("Point"));
                Assert.Same(game.Field<Bitmap[]>("qutabm")[8], game.Find<PictureBox>("pic01").Image);
                Assert.InRange(game.TimeOf(kana), 600, 60000);
            }
        }

        [Fact]
        public void StringsArePickedByTheirTimeAndOneTimedZeroNever()
        {
            using (Game game = new Game())
            {
                // With only すし at time 0 and ねこ at time 5, all 20 picks must be ねこ.
                typeof(MainForm).GetField("roma", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(game.Form, new[] { new roma_cap("すし", "sushi", 0), new roma_cap("ねこ", "neko", 5) });
                for (int i = 0; i < 20; i++)
                {
                    Thread.Sleep(2);
                    Assert.Equal("ねこ", game.Form.random_pick().getText());
                }
            }
        }
    }
}
