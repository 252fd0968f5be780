/*
 * Drives the whole game through Game, one scenario per test: start-up, scoring keys and misses,
 * the item phase and its countdown, the jump and saved record, the ranking window, name entry,
 * copying the times, and skipping the item before a restart. Each test builds a fresh Game in a
 * using block, presses keys or raises mouse events, and waits on the game's timers with WaitFor.
 * It then reads labels, private fields, the rank file, the clipboard and the recorded music lines.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Xunit;

namespace TypingRoma.Tests
{
    /// <summary>One test for each job of the game, driven as a player drives it.</summary>
    public class JobTests
    {
        /// <summary>
        /// Counts label before any key; once keys are counted the tests match the compact form,
        /// e.g. 〇0 ×1 総1 率0% after one miss.
        /// </summary>
        const string ZeroCounts = "〇 0  × 0  総0 率0% 0 Sec/Type";

        [Fact]
        public void StartShowsAStringWithItsFirstLetterAndEveryCountAtZero()
        {
            using (Game game = new Game())
            {
                // Set by the closer the Game constructor armed, so the start-up box has already
                // been shown and closed.
                Assert.Equal("このゲームについて", Game.LastMessageBox);
                string kana = game.Find<Label>("lblSubject").Text;
                Assert.Contains(kana, Game.Kana);
                Assert.Equal(Game.RomajiOf(kana).Substring(0, 1), game.Find<Label>("lblTuduri").Text);
                Assert.Equal(ZeroCounts, game.Find<Label>("lblKeyDownCn").Text);
                // Every kana from data.txt is listed in file order with No until it has a time.
                Assert.Equal("各文字別の打ち込み時間（ミリ秒）:\r\nいのしし=Noすし=Noねこ=No", game.Find<TextBox>("txtShow").Text);
                Assert.Equal("YourName", game.Find<TextBox>("txtName").Text);
                Assert.StartsWith("Sound.Play", game.LastMusic);
                Assert.EndsWith("sway.mp3", game.LastMusic);
                PictureBox boar = game.Find<PictureBox>("pic02");
                int left = boar.Left;
                // pic02 must move within 5 seconds with no key pressed, so its motion comes from a
                // timer, not from typing.
                game.WaitFor(() => boar.Left != left, 5);
            }
        }

        [Fact]
        public void TypingScoresAFinishedStringAndCountsAMiss()
        {
            using (Game game = new Game())
            {
                Label subject = game.Find<Label>("lblSubject");
                Label letter = game.Find<Label>("lblTuduri");
                Label counts = game.Find<Label>("lblKeyDownCn");
                // # appears in no romaji, so it counts as a miss: 0 right, 1 miss, 1 total, 0%.
                game.Press('#');
                Assert.StartsWith("〇0 ×1 総1 率0%", counts.Text);
                Assert.EndsWith("miss.wav", game.Field<SoundPlayer>("missplay").SoundLocation);
                // The first string is timed from the start; the second from its own first key.
                int right = Game.RomajiOf(subject.Text).Length;
                // With すし shown first, right starts at 5 and TypeShown(5) completes that string.
                game.TypeShown(right);
                string kana = subject.Text;
                long before = game.Field<long>("Point");
                foreach (char key in Game.RomajiOf(kana))
                {
                    // The letter label always shows the next key still due in the current romaji.
                    Assert.Equal(key.ToString(), letter.Text);
                    game.Press(key);
                    right++;
                }
                Assert.EndsWith("keyDown.wav", game.Field<SoundPlayer>("keydplay").SoundLocation);
                int time = game.TimeOf(kana);
                // The 3 ms pause per key keeps the time at 1 ms or more.
                Assert.InRange(time, 1, 200);
                // A string scores 500 minus its milliseconds: 30 ms adds 470;
                // AStringOver500MillisecondsScoresNothing covers the other side.
                Assert.Equal(before + 500 - time, game.Field<long>("Point"));
                Assert.Contains(game.Find<PictureBox>("pic01").Image, game.Field<Bitmap[]>("qutabm"));
                // pic02 starts at width 75, which R restores in the last test, and grows after a
                // scored string.
                Assert.True(game.Find<PictureBox>("pic02").Width > 75);
                Assert.StartsWith("前回のタイム：", game.Find<Label>("lblTime").Text);
                Assert.Equal(Game.RomajiOf(subject.Text).Substring(0, 1), letter.Text);
                // With すし then ねこ: right 9, miss 1, total 10, rate Math.Round(90.0, 2) = 90, so
                // the label starts 〇9 ×1 総10 率90%.
                Assert.StartsWith("〇" + right + " ×1 総" + (right + 1) + " 率" + Math.Round(100.0 * right / (right + 1), 2) + "%", counts.Text);
            }
        }

        [Fact]
        public void ItemPhaseNarrowsTheWordsAndTakesTheRateOfTheOneTypedToItsEnd()
        {
            using (Game game = new Game())
            {
                // 199 correct keys then a miss: the miss does not start the item phase and the
                // first music keeps playing.
                game.TypeShown(199);
                game.Press('#');
                Assert.DoesNotContain("BackSpace", game.Form.Text);
                Assert.EndsWith("sway.mp3", game.LastMusic);
                // The 200th correct key starts it: BackSpace appears in the title, sway.mp3 is
                // stopped and Quick_Flow.mp3 starts.
                game.TypeShown(1);
                Assert.Contains("BackSpace", game.Form.Text);
                Assert.Contains("Sound.Stop " + Environment.CurrentDirectory + ".\\Sound\\sway.mp3", game.Music.ToString());
                Assert.EndsWith("Quick_Flow.mp3", game.LastMusic);
                game.WaitFor(() => game.Find<Label>("lblItem01").Visible);
                // The first frame of skiAnimationBmp is shown while the items are offered.
                Assert.Same(game.Field<Bitmap[]>("skiAnimationBmp")[0], game.Find<PictureBox>("yamaAnimePic").Image);
                string[] words = game.ItemWords;
                Assert.All(words, word => Assert.Contains(word, Game.Words));
                char first = words[0][0];
                // Typing the first letter of the first word narrows the list: kaki, kame, sora
                // after k become aki, ame, *sora.
                game.Press(first);
                Assert.Equal(words.Select(word => word[0] == first ? word.Substring(1) : "*" + word), game.ItemWords);
                // The chosen Words make sure at least one word is starred out by that first
                // letter.
                Assert.Contains(game.ItemWords, word => word.StartsWith("*"));
                // Finishing the rest of the first word ends the item phase and starts the jump
                // timer.
                game.Press(words[0].Substring(1));
                System.Windows.Forms.Timer jump = game.Jump;
                Assert.True(jump.Enabled);
                int item = Array.IndexOf(Game.Words, words[0]);
                // Each word's index in Words picks its rate band; sora, index 2, must give a Tag
                // between 1.25 and 1.39.
                Assert.InRange((double)jump.Tag, new[] { 1.05, 1.15, 1.25, 1.35, 1.55 }[item], new[] { 1.19, 1.29, 1.39, 1.54, 1.79 }[item]);
            }
        }

        [Fact]
        public void ItemCountdownRunningOutGivesNoItem()
        {
            using (Game game = new Game())
            {
                game.ReachItems();
                DateTime shown = DateTime.Now;
                System.Windows.Forms.Timer jump = game.Jump;
                // No key is pressed; the countdown alone ends the phase, no sooner than 6.5 s
                // after the items show.
                game.WaitFor(() => jump.Enabled, 20);
                Assert.InRange((DateTime.Now - shown).TotalSeconds, 6.5, 20);
                Assert.Equal("0", game.Find<Label>("lblTimeLimit").Text);
                // Running out gives no item, so the rate is exactly 1.0 and the item labels are
                // hidden.
                Assert.Equal(1.0, jump.Tag);
                Assert.False(game.Find<Label>("lblItem01").Visible);
            }
        }

        [Fact]
        public void JumpShowsTheDistanceSavesTheRecordAndOpensTheRanking()
        {
            // One seeded record of name, distance, rate and date, with a distance of 5, so it
            // ranks below this run.
            using (Game game = new Game("Old,5,50,2026/01/01 0:00:00"))
            {
                // The name is entered before the run, so the saved record carries it.
                game.EnterName("Taro");
                game.ReachItems();
                game.Press(game.ItemWords[0]);
                double rate = (double)game.Jump.Tag;
                long score = game.Field<long>("Point");
                game.WaitFor(() => game.Form.Text.Contains("Rで再開"));
                // Distance is the floor of score times rate over 42: score 4200 with rate 1.2
                // gives 120.
                int distance = (int)Math.Floor(score * rate / 42);
                Assert.Equal("あなたは" + distance + "メートル飛びました！", game.Find<Label>("lblMatle").Text);
                string[] record = File.ReadAllLines(game.RankData, Game.ShiftJis).Last().Split(',');
                // The record is appended as the file's last line: name, distance, 100 because
                // every key was right, then a date that parses.
                Assert.Equal(new[] { "Taro", distance.ToString(), "100" }, record.Take(3));
                Assert.True(DateTime.TryParse(record[3], out DateTime _));
                Assert.StartsWith("Sound.Play", game.LastMusic);
                Assert.EndsWith("halfway_through_ones_journey.mp3", game.LastMusic);
                // The ranking window opens by itself at the end of the run, with this run in the
                // first row and its distance cell selected.
                frmRank rank = Application.OpenForms.OfType<frmRank>().Single();
                Assert.True(rank.Visible);
                DataGridViewRow row = rank.Controls.OfType<DataGridView>().Single().Rows[0];
                Assert.Equal("Taro", row.Cells[0].Value);
                Assert.True(row.Cells[1].Selected);
            }
        }

        [Fact]
        public void RankingListsLongestFirstSelectsThisRunCopiesAndCloses()
        {
            // Cho's distance x is not a number, and Ben and Dan tie at 120.
            using (Game game = new Game("Aki,95,90,d1", "Ben,120,80,d2", "Cho,x,70,d3", "Dan,120,60,d4"))
            {
                // As GameEnd opens it for a run of 120 metres.
                frmRank rank = new frmRank();
                rank.Show();
                // The window leaves the file free for the next run's record.
                File.AppendAllText(game.RankData, "", Game.ShiftJis);
                rank.setForm(game.Form);
                // setForm hands over the main form, whose times text the copy uses; focusLine(120)
                // marks the rows with that distance.
                rank.focusLine(120);
                DataGridViewRow[] rows = rank.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).ToArray();
                // Rows sort longest first with distances padded to four digits; the non-number
                // shows as 0000 and sorts last.
                Assert.Equal(new object[] { "0120メートル", "0120メートル", "0095メートル", "0000メートル" }, rows.Select(row => row.Cells[1].Value));
                Assert.Equal("Cho", rows[3].Cells[0].Value);
                // Both 120 rows have all four cells selected, and the others have none.
                Assert.Equal(new[] { 4, 4, 0, 0 }, rows.Select(row => row.Cells.Cast<DataGridViewCell>().Count(cell => cell.Selected)));
                Game.PressEnterOnMessageBox();
                // c copies and reports it in a message box, closed by the closer armed just
                // before.
                Game.Press(rank, 'c');
                Assert.Equal("コピー完了", Game.LastMessageBox);
                // The copy is the times text, a blank line, then date, name, distance and rate
                // from Dan's record, the file's last line, and an HTML anchor line.
                Assert.Equal(game.Find<TextBox>("txtShow").Text + "\n\n  日付:d4\n  名前:Dan\n飛距離:0120メートル\n正答率:60\n\n<a href=\"https://distributor.example/\">イノタイプ配布元</a>", Clipboard.GetText());
                // q hides the ranking window.
                Game.Press(rank, 'q');
                Assert.False(rank.Visible);
            }
        }

        [Fact]
        public void NameBoxTakesTheKeysUntilEnter()
        {
            using (Game game = new Game())
            {
                TextBox name = game.Find<TextBox>("txtName");
                Label counts = game.Find<Label>("lblKeyDownCn");
                string letter = game.Find<Label>("lblTuduri").Text;
                // Mouse-down starts name entry: the box turns 223,223,255 and the title changes to
                // ask for the name.
                Game.Raise(name, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(Color.FromArgb(223, 223, 255), name.BackColor);
                Assert.Contains("名前を入力", game.Form.Text);
                name.Clear();
                // During name entry even the due letter goes into the box and is not counted.
                Game.Type(name, letter + "o");
                Assert.Equal(letter + "o", name.Text);
                Assert.Equal(ZeroCounts, counts.Text);
                // Enter ends name entry, keeps the text and turns the box white again.
                Game.Type(name, "\r");
                Assert.Equal(letter + "o", name.Text);
                Assert.Equal(Color.White, name.BackColor);
                // An empty name falls back to YourName.
                game.EnterName("");
                Assert.Equal("YourName", name.Text);
                // After name entry a key sent to the box counts for the game, here as one right
                // key, and leaves the text unchanged.
                Game.Type(name, letter);
                Assert.Equal("YourName", name.Text);
                Assert.StartsWith("〇1 ×0 総1", counts.Text);
            }
        }

        [Fact]
        public void ClickOnTheTimesCopiesThem()
        {
            using (Game game = new Game())
            {
                TextBox times = game.Find<TextBox>("txtShow");
                Game.PressEnterOnMessageBox();
                // A click on the times box copies its text followed by an anchor line and reports
                // it in a message box.
                Game.Raise(times, "OnClick", EventArgs.Empty);
                Assert.Equal("コピー完了", Game.LastMessageBox);
                Assert.Equal(times.Text + "<a href=\"https://typing-game.example/\">イノタイプ配布元</a>", Clipboard.GetText());
            }
        }

        [Fact]
        public void BackSpaceSkipsTheItemAndRStartsANewRunFromTheFiles()
        {
            using (Game game = new Game())
            {
                game.ReachItems();
                // BackSpace in the item phase takes no item: missplay is cleared and the rate set
                // to 1.0.
                game.Press('\b');
                Assert.Null(game.Field<SoundPlayer>("missplay"));
                Assert.Equal(1.0, game.Jump.Tag);
                long score = game.Field<long>("Point");
                game.WaitFor(() => game.Form.Text.Contains("Rで再開"));
                // With no item, the distance is plain integer division: score 4250 gives 101
                // metres, and the label adds a no-item line.
                Assert.Equal("あなたは" + score / 42 + "メートル飛びました！\n(アイテム無)", game.Find<Label>("lblMatle").Text);
                // The saved name gets ★ appended; it is the file's only line since none was
                // seeded.
                Assert.StartsWith("YourName★," + score / 42 + ",", File.ReadAllLines(game.RankData, Game.ShiftJis).Single());
                string[] words = { "aaaa", "bbbb", "cccc", "dddd", "eeee" };
                // New data replaces the files while the game waits, and R reads them again.
                game.WriteData(new[] { "きつね" }, new[] { "kitsune" }, words);
                // R resets the title, counts, times list, first letter, score, pic02 width,
                // distance label, item words and music, each checked below against the new files.
                game.Press('r');
                Assert.Equal("ローマ字　連続式タイプ　イノタイプ", game.Form.Text);
                Assert.Equal(ZeroCounts, game.Find<Label>("lblKeyDownCn").Text);
                Assert.Equal("各文字別の打ち込み時間（ミリ秒）:\r\nきつね=No", game.Find<TextBox>("txtShow").Text);
                Assert.Equal("k", game.Find<Label>("lblTuduri").Text);
                Assert.Equal(0, game.Field<long>("Point"));
                Assert.Equal(75, game.Find<PictureBox>("pic02").Width);
                Assert.False(game.Find<Label>("lblMatle").Visible);
                Assert.All(game.ItemWords, word => Assert.Contains(word, words));
                Assert.EndsWith("sway.mp3", game.LastMusic);
            }
        }
    }
}
