/*
 * Builds a fresh working folder for the game and runs MainForm inside it, so each test starts from
 * known data files. The constructor copies img/ and Sound/, writes TxtData/, then switches the
 * process's current directory and Console.Out. It arms the message-box closer and shows the form;
 * Dispose closes every open form and undoes those switches. Keys reach the form either by a direct
 * OnKeyPress call or as character messages through WndProc, and each input is followed by
 * Application.DoEvents so handlers and timers run before the next assertion. Because the working
 * directory, console writer and LastMessageBox are process-wide, the assembly turns off parallel
 * test runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TypingRoma.Tests
{
    /// <summary>
    /// Starts MainForm as Program does, in a working folder of its own holding the game's img/
    /// and Sound/ and the TxtData/ files below, and drives it as a player does.
    /// </summary>
    sealed class Game : IDisposable
    {
        /// <summary>
        /// Every TxtData file is written with this encoding and the rank file is read back with it,
        /// so the kana survive the round trip.
        /// </summary>
        public static readonly Encoding ShiftJis = Encoding.GetEncoding("shift_jis");
        /// <summary>
        /// Kana and Romaji are matched by index: Kana[1] すし pairs with Romaji[1] sushi, which
        /// RomajiOf relies on.
        /// </summary>
        public static readonly string[] Kana = { "いのしし", "すし", "ねこ" };
        public static readonly string[] Romaji = { "inoshishi", "sushi", "neko" };
        // One word per group, so each word tells its item; any three of them hold two first letters.
        public static readonly string[] Words = { "kaki", "kame", "sora", "suna", "niji" };
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Title of the last message box closed by the timer from PressEnterOnMessageBox, or null
        /// until one is seen after arming; static so that static method's timer can set it.
        /// </summary>
        public static string LastMessageBox;
        public readonly MainForm Form;
        /// <summary>
        /// Sound.Play and Sound.Stop each write one line to Console.Out, which the constructor
        /// points here, so this holds the music calls in order.
        /// </summary>
        public readonly StringWriter Music = new StringWriter();
        /// <summary>
        /// A new folder per Game, named with a 32-digit hex Guid, so no two games share data files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "TypingRoma.Tests." + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved so Dispose can restore the process-wide working directory and console writer.
        /// </summary>
        readonly string home = Environment.CurrentDirectory;
        readonly TextWriter console = Console.Out;

        /// <summary>
        /// With no rankLines no RankData.txt exists at start; with some, each becomes one line of
        /// it, e.g. new Game("Old,5,50,...") seeds one record.
        /// </summary>
        public Game(params string[] rankLines)
        {
            foreach (string dir in new[] { "img", "Sound" })
            {
                Directory.CreateDirectory(Path.Combine(folder, dir));
                // Sources come from the test output folder, so img/ and Sound/ must be deployed
                // beside the test assembly.
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir)))
                {
                    File.Copy(file, Path.Combine(folder, dir, Path.GetFileName(file)));
                }
            }
            Directory.CreateDirectory(Path.Combine(folder, "TxtData"));
            WriteData(Kana, Romaji, Words);
            if (rankLines.Length > 0)
            {
                File.WriteAllLines(RankData, rankLines, ShiftJis);
            }
            // Set before MainForm is built, since the game finds the TxtData files written here
            // through the working directory.
            Environment.CurrentDirectory = folder;
            // Redirected before the form starts so the opening Sound.Play line is captured.
            Console.SetOut(Music);
            // Armed before the form is built because start-up opens a message box; the Forms timer
            // ticks inside that box's modal loop, so Enter closes it and construction can finish.
            PressEnterOnMessageBox();
            Form = new MainForm();
            Form.Show();
            // Lets pending messages, such as the first timer ticks, run before a test looks at the
            // form.
            Application.DoEvents();
        }

        public string RankData => Path.Combine(folder, "TxtData", "RankData.txt");

        /// <summary>
        /// data.txt gets two lines, comma-joined kana then romaji in the same order; ItemOdai.txt
        /// numbers the words from 1, e.g. 1,kaki then 2,kame. Called again before R to swap in new
        /// data.
        /// </summary>
        public void WriteData(string[] kana, string[] romaji, string[] words)
        {
            File.WriteAllLines(Path.Combine(folder, "TxtData", "data.txt"), new[] { string.Join(",", kana), string.Join(",", romaji) }, ShiftJis);
            File.WriteAllLines(Path.Combine(folder, "TxtData", "ItemOdai.txt"), words.Select((word, i) => (i + 1) + "," + word), ShiftJis);
        }

        public T Find<T>(string name) where T : Control
        {
            // Searches nested controls too; Single fails if the name matches no control or more
            // than one.
            return (T)Form.Controls.Find(name, true).Single();
        }

        public T Field<T>(string name)
        {
            // Reads a private instance field by reflection; a wrong name makes GetField return
            // null and the call throw, and a wrong T throws on the cast.
            return (T)typeof(MainForm).GetField(name, Private).GetValue(Form);
        }

        /// <summary>The jump animation's timer; its Tag holds the item rate.</summary>
        public System.Windows.Forms.Timer Jump => Field<System.Windows.Forms.Timer>("Stop_Anime");

        /// <summary>The milliseconds the times list shows for a string.</summary>
        public int TimeOf(string kana)
        {
            // Works only once the string has a time: with text such as すし=No the group is empty
            // and int.Parse throws, with すし=123 it returns 123.
            return int.Parse(Regex.Match(Find<TextBox>("txtShow").Text, kana + "=(\\d+)").Groups[1].Value);
        }

        public static string RomajiOf(string kana)
        {
            // A kana that is not in Kana gives index -1, and the lookup throws.
            return Romaji[Array.IndexOf(Kana, kana)];
        }

        /// <summary>
        /// The trailing newline is dropped, the last line taken and its \r stripped: Sound.Play
        /// a\r\nSound.Stop b\r\n gives Sound.Stop b, and no output gives an empty string.
        /// </summary>
        public string LastMusic => Music.ToString().TrimEnd().Split('\n').Last().TrimEnd();

        public string[] ItemWords => new[] { "lblItem01", "lblItem02", "lblItem03" }.Select(name => Find<Label>(name).Text).ToArray();

        /// <summary>A key through the KeyPress event, a few milliseconds after the last one.</summary>
        public static void Press(Control control, char key)
        {
            // At least 3 ms between keys, so a string typed by consecutive presses still measures
            // a nonzero time, which TypingScoresAFinishedStringAndCountsAMiss expects.
            Thread.Sleep(3);
            // Calls OnKeyPress directly, so the KeyPress handlers run whatever holds focus and no
            // window message is sent.
            typeof(Control).GetMethod("OnKeyPress", Private).Invoke(control, new object[] { new KeyPressEventArgs(key) });
            Application.DoEvents();
        }

        public void Press(char key)
        {
            Press(Form, key);
        }

        public void Press(string keys)
        {
            foreach (char key in keys)
            {
                Press(key);
            }
        }

        /// <summary>Types the romaji letter shown, count times.</summary>
        public void TypeShown(int count)
        {
            for (int i = 0; i < count; i++)
            {
                // Reads the label afresh for each key, so the count runs on across strings as the
                // game moves to the next; each press is a correct key.
                Press(Find<Label>("lblTuduri").Text[0]);
            }
        }

        /// <summary>A typed character as the window system hands it to the focused control.</summary>
        public static void Type(Control control, string keys)
        {
            foreach (char key in keys)
            {
                // 0x0102 is the Win32 WM_CHAR message with the character in wParam; fed to
                // WndProc, a TextBox inserts it as typed text and raises KeyPress as for a real
                // key.
                object[] message = { Message.Create(control.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) };
                typeof(Control).GetMethod("WndProc", Private).Invoke(control, message);
                Application.DoEvents();
            }
        }

        public static void Raise(Control control, string method, EventArgs e)
        {
            // Invokes a protected On... method by name, firing its event as the control itself
            // would.
            typeof(Control).GetMethod(method, Private).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        public void EnterName(string name)
        {
            TextBox box = Find<TextBox>("txtName");
            // The mouse-down puts the box into name entry and the carriage return ends it, as
            // NameBoxTakesTheKeysUntilEnter shows.
            Raise(box, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            box.Clear();
            Type(box, name + "\r");
        }

        public void ReachItems()
        {
            // 200 correct keys reach the item phase: 199 and a miss do not, the 200th does; the
            // item labels appear only later, hence the wait.
            TypeShown(200);
            WaitFor(() => Find<Label>("lblItem01").Visible);
        }

        public void WaitFor(Func<bool> reached, int seconds = 60)
        {
            Stopwatch waited = Stopwatch.StartNew();
            // Checks before sleeping, so a state already reached returns at once; otherwise it
            // pumps messages every 5 ms until the limit fails the test.
            while (!reached())
            {
                Assert.True(waited.Elapsed.TotalSeconds < seconds, "the game did not reach the awaited state");
                Thread.Sleep(5);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Arms a timer that presses Enter on the next message box, as a player closes it.
        /// </summary>
        public static void PressEnterOnMessageBox()
        {
            // Cleared so a title from an earlier box cannot satisfy a later assertion.
            LastMessageBox = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    // The timer is disposed at the first box found, so each arming closes one box;
                    // tests re-arm before each further box.
                    timer.Dispose();
                    LastMessageBox = box.Text;
                    // Enter through ProcessDialogKey acts on the box's default button, closing it
                    // as a player would.
                    typeof(Form).GetMethod("ProcessDialogKey", Private).Invoke(box, new object[] { Keys.Enter });
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Copied with ToList because disposing a form removes it from OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            // Both are restored before the folder is deleted, so it is no longer the process's
            // current directory.
            Console.SetOut(console);
            Environment.CurrentDirectory = home;
            Directory.Delete(folder, true);
        }
    }
}
