/*
 * Runs a romaji typing game in one Windows Forms window. The constructor loads sounds and bitmaps,
 * then calls initializeFormApp, which is also the restart path: it reads the kana and romaji lists
 * and the item prompts, rolls item multipliers and resets every counter. MainForm_KeyPress handles
 * each key by mode: ignored while Stop_Anime runs, restart on R once EndFlag is 1, prompt matching
 * while ItemSelectFlag is 1, and otherwise normal typing, which scores each finished string and
 * reweights random_pick. At 200 correct keys, yamaAnime plays a slope sequence, then itemLimit
 * gives seven seconds to type an item prompt. Selecting, skipping or timing out starts Stop_Anime,
 * whose paint frames end in GameEnd, which appends a ranking line and opens frmRank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Media;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

namespace TypingRoma
{
    public class MainForm : Form
    {
        /// <summary>
        /// Item key shown in each of the three slots; it selects that slot's entry in PointUpRate.
        /// </summary>
        private int[] PointUpKey;
        /// <summary>
        /// Score multiplier per item key. Slots 0 to 4 are filled in initializeFormApp.
        /// </summary>
        private double[] PointUpRate;
        /// <summary>
        /// Remaining prompt text per slot. Typed characters are cut from the front, and the slot
        /// whose prompt becomes empty wins.
        /// </summary>
        private string[] TargOdai;
        /// <summary>
        /// Index drawn from the weighted pool in random_pick.
        /// </summary>
        private long nowStringNmb;

        /// <summary>
        /// One entry per kana string, index-aligned with KanaTexts and RomajiTexts.
        /// </summary>
        private roma_cap[] roma;
        /// <summary>
        /// Entry being typed now, with nowTarget holding the part still to be typed.
        /// </summary>
        private roma_cap nowstr;
        private string nowTarget;

        /// <summary>
        /// Raw first and second lines of data.txt before splitting on commas.
        /// </summary>
        private string KanaLine;

        private string RomajiLine;

        private string[] KanaTexts;

        private string[] RomajiTexts;

        /// <summary>
        /// Runs from each reset and gives the time used for the Sec/Type figure.
        /// </summary>
        private Stopwatch totalsw;

        /// <summary>
        /// Area that the background and the falling sprite are painted into during the closing
        /// animation.
        /// </summary>
        private Rectangle BackgroundRect;
        private Rectangle StopInoRect;
        
        private Label lblSubject;
        private Label lblTuduri;
        private Label lblTime;
        private Label lblKeyDownCn;
        public TextBox txtShow;
        private TextBox txtName;
        private PictureBox pic01;
        private System.Windows.Forms.Timer timer1;
        private PictureBox pic02;
        private PictureBox yamaAnimePic;
        private System.Windows.Forms.Timer yamaAnime;
        private PictureBox item1;
        private PictureBox item2;
        private PictureBox item3;
        private Label lblItem01;
        private Label lblItem03;
        private Label lblItem02;
        private System.Windows.Forms.Timer itemLimit;
        private Label lblTimeLimit;
        private System.Windows.Forms.Timer musicLoop;
        private System.Windows.Forms.Timer musicLoop2;
        private Label lblMatle;
        private System.Windows.Forms.Timer Stop_Anime;
        private Point CharaPosision = default(Point);
        /// <summary>
        /// keyDownCount counts every key in typing mode and goType counts misses; correct keys are
        /// the difference.
        /// </summary>
        private long keyDownCount = 0L;
        private long goType = 0L;
        /// <summary>
        /// Raw score. Display values divide it by 21 and then by 2, so every 42 points is one unit.
        /// </summary>
        private long Point = 0L;
        /// <summary>
        /// EndFlag 1 sends keys to the restart branch. ItemSelectFlag 1 sends them to prompt
        /// matching.
        /// </summary>
        private int EndFlag = 0;
        private int ItemSelectFlag = 0;
        /// <summary>
        /// Walking direction of pic02: 1 moves right, -1 moves left.
        /// </summary>
        private int InoDirection = 1;
        private int InoDefaultSize = 75;
        /// <summary>
        /// The or_ players hold the loaded sounds. missplay and keydplay are set from them just
        /// before playing.
        /// </summary>
        private SoundPlayer or_missplay = null;
        private SoundPlayer or_keydplay = null;
        private SoundPlayer missplay = null;
        private SoundPlayer keydplay = null;
        /// <summary>
        /// Bitmaps loaded once in the constructor. bm[3] to bm[6] are flipped in place as the
        /// sprite turns.
        /// </summary>
        private Bitmap[] bm = new Bitmap[15];
        private Bitmap[] qutabm = new Bitmap[10];
        private Bitmap[] skiAnimationBmp = new Bitmap[101];
        private Bitmap[] itembm = new Bitmap[10];
        /// <summary>
        /// Prompts per item key, read from ItemOdai.txt as one comma-joined string per key.
        /// </summary>
        private Hashtable odai_ht = new Hashtable();
        /// <summary>
        /// Seconds spent in item selection, advanced by itemLimit_Tick; selection ends at 7.
        /// </summary>
        private int itemTimeCounter = 0;
        private Size StopInoSize = default(Size);
        private Point StopInoPosition = new Point(450, 400);
        /// <summary>
        /// Frame number of the closing animation, raised once per paint, with stage changes at 15,
        /// 60, 170, 227 and 260.
        /// </summary>
        private int StopInoFlameCount = 0;
        private ImageAttributes ImgAttr = new ImageAttributes();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shows the rules notice before the form is built. InitializeComponent has to run before
        /// initializeFormApp, because that method sets properties on controls InitializeComponent
        /// creates. Every file path here is relative to the working directory, so the game must
        /// start from the folder that holds img, Sound and TxtData.
        /// </summary>
        public MainForm()
        {
            var result = MessageBox.Show("このタイピング練習ソフトは音が出ます。\nボリュームを確認してからOKを押しください（もしくはEnter）\n\nゲームシステム\n文字を入力していくとイノシシがご飯を食べ成長します。入力の速さによって食べられる食材が変わります（速いほどゴージャス）。イノシシを成長させよりよい成績を目指してください。200タイプすると画面が変わりアイテムゲット画面になります。より記録の伸びるアイテムを文字入力にて選択してください。ただし時間切れになるとアイテムは取れずに終わります。\n\nすべて終わるとランキング画面に変わり今回の成績と履歴が見れます。なお画面下部の表示は文字の入力にかかった時間です（ミリ秒単位）\r\n\r\n画面クリックで文字の入力にかかった時間をコピーできるので、自分の成績をブログなどで公開しませんか？", "このゲームについて",
            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2);
            InitializeComponent();

            or_missplay = new SoundPlayer("./Sound/miss.wav");
            or_keydplay = new SoundPlayer("./Sound/keyDown.wav");

            bm[0] = new Bitmap("./img/1mesen.jpg");
            bm[1] = new Bitmap("./img/yama.png");
            bm[2] = new Bitmap("./img/ino_skii.png");
            bm[3] = new Bitmap("./img/ino1.png");
            bm[4] = new Bitmap("./img/ino2.png");
            bm[5] = new Bitmap("./img/ino3.png");
            bm[6] = new Bitmap("./img/ino4.png");

            bm[7] = new Bitmap("./img/EndPoint01.jpg");
            bm[8] = new Bitmap("./img/haikei01.png");
            bm[9] = new Bitmap("./img/Ski-01.png");
            bm[10] = new Bitmap("./img/Ski-02.png");

            qutabm[0] = new Bitmap("./img/ino5_S00.png");
            qutabm[1] = new Bitmap("./img/ino5_S01.png");
            qutabm[2] = new Bitmap("./img/ino5_S02.png");
            qutabm[3] = new Bitmap("./img/ino5_S03.png");
            qutabm[4] = new Bitmap("./img/ino5_S04.png");
            qutabm[5] = new Bitmap("./img/ino5_S05.png");
            qutabm[6] = new Bitmap("./img/ino5_S06.png");
            qutabm[7] = new Bitmap("./img/ino5_S07.png");
            qutabm[8] = new Bitmap("./img/ino5_S08.png");

            itembm[0] = new Bitmap("./img/item1.png");
            itembm[1] = new Bitmap("./img/item2.png");
            itembm[2] = new Bitmap("./img/item3.png");
            itembm[3] = new Bitmap("./img/item4.png");
            itembm[4] = new Bitmap("./img/item5.png");
            // The walking sprites start mirrored. timer1_Tick_1 flips these same bitmaps again
            // when the walk reverses, so their orientation is shared state.
            bm[3].RotateFlip(RotateFlipType.RotateNoneFlipX);
            bm[4].RotateFlip(RotateFlipType.RotateNoneFlipX);
            bm[5].RotateFlip(RotateFlipType.RotateNoneFlipX);
            bm[6].RotateFlip(RotateFlipType.RotateNoneFlipX);

            initializeFormApp();
            // Slot 0 is the same bitmap as bm[0] and is the still frame shown once the slope
            // sequence ends. Slots 1 to 100 are yama001 to yama100, one per yamaAnime tick.
            skiAnimationBmp[0] = bm[0];
            for (int i = 1; i < 101; i++)
            {
                skiAnimationBmp[i] = new Bitmap("./img/yama" + string.Format("{0:D3}", i) + ".png");
            }

            yamaAnimePic.Image = skiAnimationBmp[1];
        }

        /// <summary>
        /// Resets one run. The constructor calls it once, and MainForm_KeyPress calls it again on R
        /// after the game ends. It restarts the run stopwatch and the background music, reloads the
        /// string lists, zeroes counters and flags, resets the walking sprite and the
        /// closing-animation box, rolls new multipliers, and picks three items with their prompts.
        /// </summary>
        public void initializeFormApp()
        {
            base.DoubleBuffered = true;
            totalsw = new Stopwatch();
            totalsw.Start();
            Sound.Stop(Environment.CurrentDirectory + ".\\Sound\\halfway_through_ones_journey.mp3");
            Sound.Stop(Environment.CurrentDirectory + ".\\Sound\\Quick_Flow.mp3");
            Sound.Play(Environment.CurrentDirectory + ".\\Sound\\sway.mp3");
            // sway.mp3 is replayed every 109000 ms by musicLoop. musicLoop2, which loops the end
            // track, is turned off for the new run.
            musicLoop.Interval = 109000;
            musicLoop.Enabled = true;
            musicLoop2.Enabled = false;
            char separator = ',';
            int index = 0;
            Hashtable itemHashTable = new Hashtable();
            // data.txt is read as Shift_JIS. Only its first two lines are used: comma-separated
            // kana strings, then the romaji for each one at the same position.
            StreamReader streamReader = new StreamReader("./TxtData/data.txt", Encoding.GetEncoding("shift_jis"));
            KanaLine = streamReader.ReadLine();
            RomajiLine = streamReader.ReadLine();
            streamReader.Close();
            KanaTexts = KanaLine.Split(separator);
            RomajiTexts = RomajiLine.Split(separator);
            keyDownCount = 0L;
            goType = 0L;
            Point = 0L;
            EndFlag = 0;
            ItemSelectFlag = 0;
            itemTimeCounter = 0;
            // Six slots each, but item keys run only from 0 to 4, so slot 5 stays unused by the
            // code below.
            PointUpKey = new int[6];
            PointUpRate = new double[6];

            // Frame counter of the slope sequence. yamaAnime_Tick raises it before drawing, so the
            // first frame shown is skiAnimationBmp[2].
            yamaAnime.Tag = 1;

            // The sprite returns to 75 by 75 at Top 236, so its bottom sits at 311. Growth later
            // moves Top up by each size increase so that bottom stays fixed.
            InoDefaultSize = 75;
            pic02.Width = InoDefaultSize;
            pic02.Height = InoDefaultSize;
            pic02.Top = 236;


            lblMatle.Visible = false;

            // The falling sprite starts each run as a 50 by 50 box at (400, 50), and its frame
            // count starts at 0.
            StopInoSize.Height = 50;
            StopInoSize.Width = 50;
            StopInoPosition = new Point(400, 50);
            StopInoFlameCount = 0;
            BackgroundRect = new Rectangle(new Point(0, 0), yamaAnimePic.Size);
            // The falling sprite's box starts each run at StopInoPosition with StopInoSize.
            StopInoRect = new Rectangle(StopInoPosition, StopInoSize);
            Random rn = new Random();
            for (index = 0; index < 5; index++)
            {
                // Each item key gets a multiplier in its own band. Random.Next excludes its upper
                // bound, so key 0 gets 1.05 to 1.19, key 1 gets 1.15 to 1.29, key 2 gets 1.25 to
                // 1.39, key 3 gets 1.35 to 1.54 and key 4 gets 1.55 to 1.79.
                if (index + 1 == 1) { PointUpRate[index] = rn.Next(105, 120) / 100d; }
                else if (index + 1 == 2) { PointUpRate[index] = rn.Next(115, 130) / 100d; }
                else if (index + 1 == 3) { PointUpRate[index] = rn.Next(125, 140) / 100d; }
                else if (index + 1 == 4) { PointUpRate[index] = rn.Next(135, 155) / 100d; }
                else if (index + 1 == 5) { PointUpRate[index] = rn.Next(155, 180) / 100d; }
            }



            itemLimit.Enabled = false;
            lblItem01.Visible = false;
            lblItem02.Visible = false;
            lblItem03.Visible = false;
            lblTimeLimit.Visible = false;
            item1.Visible = false;
            item2.Visible = false;
            item3.Visible = false;
            // Item pictures and labels are reparented to yamaAnimePic, so their transparent
            // backgrounds show the slope image behind them instead of the form.
            item1.Parent = yamaAnimePic;
            item2.Parent = yamaAnimePic;
            item3.Parent = yamaAnimePic;
            lblTimeLimit.Parent = yamaAnimePic;
            lblItem01.BackColor = Color.Transparent;
            lblItem02.BackColor = Color.Transparent;
            lblItem03.BackColor = Color.Transparent;
            lblTimeLimit.BackColor = Color.Transparent;
            lblItem01.Parent = yamaAnimePic;
            lblItem02.Parent = yamaAnimePic;
            lblItem03.Parent = yamaAnimePic;

            lblKeyDownCn.Text = "〇 0  × 0  総" + keyDownCount.ToString() + " 率0%" + " 0 Sec/Type";
            lblTimeLimit.Text = (7 - itemTimeCounter).ToString();
            lblTime.Text = "前回のタイム";
            lblMatle.Parent = yamaAnimePic;
            yamaAnimePic.Visible = false;
            // RomajiTexts must have at least as many fields as KanaTexts, or the indexed read in
            // the loop below fails.
            roma = new roma_cap[KanaTexts.GetLength(0)];
            index = 0;
            string[] fields;
            foreach (string kana in KanaTexts)
            {
                // Every entry starts at 1000, which the display treats as not yet measured ("No").
                // RomajiTexts needs at least as many fields as KanaTexts.
                roma[index] = new roma_cap(kana, RomajiTexts[index], 1000);
                index++;
            }
            txtShow.Text = "各文字別の打ち込み時間（ミリ秒）:" + "\r\n";
            string string_time = "";
            foreach (roma_cap r in roma)
            {
                string_time = ((r.GetCount() != 1000) ? r.GetCount().ToString() : "No");
                txtShow.Text += r.getText() + "=" + string_time;
            }
            // The first string is drawn by weight and its timer starts at once. pick_type supplies
            // the first part shown to type.
            nowstr = random_pick();
            nowstr.timerStart();
            lblSubject.Text = nowstr.getText();
            nowTarget = nowstr.pick_type();
            lblTuduri.Text = nowTarget;


            odai_ht = new Hashtable();
            streamReader = new StreamReader("./TxtData/ItemOdai.txt", Encoding.GetEncoding("shift_jis"));
            while (!streamReader.EndOfStream)
            {
                string line = streamReader.ReadLine();
                fields = line.Split(separator);
                odai_ht[fields[0]] = odai_ht[fields[0]]?.ToString() + "," + fields[1];
            }
            streamReader.Close();
            // Lists are indexed 1 to 5. The keys in ItemOdai.txt must be the strings 1 up to
            // odai_ht.Count, with a count of at most five. A chosen item key k reads list k+1.
            string[][] odaiLists = new string[6][];
            for (int j = 1; j <= odai_ht.Count; j++)
            {
                odaiLists[j] = ((string)odai_ht[j.ToString()]).Split(separator);
                List<string> lstInitial = new List<string>();
                lstInitial.AddRange(odaiLists[j]);
                // Remove drops only the first empty string, which is the leading one from the
                // join: ",abc,def" splits into "", abc and def, and the list becomes abc, def.
                lstInitial.Remove("");
                odaiLists[j] = lstInitial.ToArray();
                Random random = new Random();
                // Fisher–Yates shuffle: working from the end, each slot is swapped with a random
                // slot at or before it. Only element 0 is read later, so this picks one random
                // prompt per key.
                for (int remaining = odaiLists[j].Length; remaining > 1; remaining--)
                {
                    int swapIndex = random.Next(remaining);
                    string temp = odaiLists[j][swapIndex];
                    odaiLists[j][swapIndex] = odaiLists[j][remaining - 1];
                    odaiLists[j][remaining - 1] = temp;
                }
            }
            Bitmap[] imgItem = new Bitmap[3];
            TargOdai = new string[3];
            // Draws until three distinct item keys are stored; a repeated key only overwrites its
            // entry. Per draw out of 100, keys 0, 1 and 2 get 20 each, key 3 gets 25, key 4 gets
            // 11, and 96 to 99 add nothing.
            while (true)
            {
                int rnItemNmb = rn.Next(0, 100);
                if (rnItemNmb < 20) { itemHashTable[2] = itembm[2]; }
                else if (rnItemNmb < 40) { itemHashTable[1] = itembm[1]; }
                else if (rnItemNmb < 60) { itemHashTable[0] = itembm[0]; }
                else if (rnItemNmb < 85) { itemHashTable[3] = itembm[3]; }
                else if (rnItemNmb < 96) { itemHashTable[4] = itembm[4]; }
                if (itemHashTable.Count >= 3)
                {
                    break;
                }
            }
            index = 0;
            // Hashtable enumeration does not follow insertion order, so the table decides which
            // item goes to slot 0, 1 or 2. Each slot keeps its bitmap, its key's first shuffled
            // prompt and its key.
            foreach (int itemKey in itemHashTable.Keys)
            {
                imgItem[index] = (Bitmap)itemHashTable[itemKey];
                TargOdai[index] = odaiLists[itemKey + 1][0];
                PointUpKey[index] = itemKey;
                index++;
            }
            item1.Image = imgItem[0];
            item2.Image = imgItem[1];
            item3.Image = imgItem[2];
            lblItem01.Text = TargOdai[0];
            lblItem02.Text = TargOdai[1];
            lblItem03.Text = TargOdai[2];
        }

        /// <summary>
        /// Picks the next string with weight equal to its stored count. Every entry appears
        /// GetCount times in pool, and one slot is drawn uniformly. With counts 1000 and 100, the
        /// first is chosen 1000 times in 1100, so unmeasured (1000) and slower strings come up
        /// more. The inner loops fill the whole pool in one pass of the outer loop. The counts must
        /// sum to more than zero for the draw to land on a slot.
        /// </summary>
        public roma_cap random_pick()
        {
            long count_num = 0L;
            foreach (roma_cap entry in roma)
            {
                count_num += entry.GetCount();
            }
            roma_cap[] pool = new roma_cap[count_num];
            for (int i = 0; i < count_num; i++)
            {
                foreach (roma_cap entry in roma)
                {
                    for (long j = 0L; j < entry.GetCount(); j++)
                    {
                        pool[i] = entry;
                        i++;
                    }
                }
            }
            Random random = new Random();
            nowStringNmb = random.Next(pool.Length);
            return pool[nowStringNmb];
        }

        private void MainForm_click(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles each key the form receives. The mode is checked in order: the closing animation,
        /// the end screen, item selection, then normal typing.
        /// </summary>
        private void MainForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keys are dropped while the closing animation plays, so nothing changes the score or
            // flags during it.
            if (Stop_Anime.Enabled) { return; }
            if (EndFlag == 1)
            {
                // After the game ends, only r or R does anything: it resets the run.
                if (e.KeyChar == 'r' || e.KeyChar == 'R')
                {
                    initializeFormApp();
                    Text = "ローマ字　連続式タイプ　イノタイプ";
                }
            }
            else if (ItemSelectFlag == 1)
            {
                // Backspace skips item selection. It performs the same teardown as a finished
                // prompt, but with Tag 1.0, the no-item rate that GameEnd marks with a star.
                if (e.KeyChar.ToString() == "\b")
                {
                    item1.Visible = false;
                    item2.Visible = false;
                    item3.Visible = false;
                    lblItem01.Visible = false;
                    lblItem02.Visible = false;
                    lblItem03.Visible = false;
                    itemLimit.Enabled = false;
                    yamaAnime.Enabled = false;
                    ItemSelectFlag = 0;
                    Stop_Anime.Enabled = true;
                    Stop_Anime.Tag = 1.0;
                    return;
                }
                // SelectFlag is a bitmask. Bit i is set when the key equals the next character of
                // prompt i, and that character is then removed from the prompt and its label.
                int SelectFlag = 0;
                for(int i = 0; i < 3; i++)
                {
                    if (TargOdai[i].Substring(0, 1) == e.KeyChar.ToString())
                    {
                        SelectFlag += (int)Math.Pow(2, i);
                        TargOdai[i] = TargOdai[i].Substring(1, TargOdai[i].Length - 1);
                        if (i == 0) { lblItem01.Text = TargOdai[i]; }
                        else if (i == 1) { lblItem02.Text = TargOdai[i]; }
                        else if (i == 2) { lblItem03.Text = TargOdai[i]; }

                    }
                    // A prompt that becomes empty wins, and Stop_Anime.Tag takes that slot's rate
                    // through PointUpKey. This check is inside the same loop, so a lower slot that
                    // empties returns before higher slots are tested with this key.
                    if (TargOdai[i] == "")
                    {
                        item1.Visible = false;
                        item2.Visible = false;
                        item3.Visible = false;
                        lblItem01.Visible = false;
                        lblItem02.Visible = false;
                        lblItem03.Visible = false;
                        itemLimit.Enabled = false;
                        yamaAnime.Enabled = false;
                        ItemSelectFlag = 0;
                        Stop_Anime.Enabled = true;
                        Stop_Anime.Tag = PointUpRate[PointUpKey[i]];
                        return;
                    }
                }
                // If the key advanced some prompt, each prompt it did not advance gets a '*' in
                // front. That prompt's next needed character becomes '*'. The '*' check keeps it
                // to one prefix, even though the outer loop repeats the pass up to three times.
                for (int i = 0; i < 3; i++)
                {

                    if (SelectFlag != 0&& TargOdai[i]!="")
                    {
                        for(int ii = 0; ii < 3; ii++)
                        {

                            if (TargOdai[ii].Substring(0, 1) != "*")
                            {
                                int select_result = SelectFlag &(int)Math.Pow(2, ii);
                                if (select_result == 0)
                                {
                                    TargOdai[ii] = "*" + TargOdai[ii];
                                }
                            }
                            if (ii == 0) { lblItem01.Text = TargOdai[ii]; }
                            else if (ii == 1) { lblItem02.Text = TargOdai[ii]; }
                            else if (ii == 2) { lblItem03.Text = TargOdai[ii]; }
                        }
                    }
                }
                // Item selection plays the hit sound if any prompt advanced and the miss sound
                // otherwise. The typing counters are not touched in this mode.
                if (SelectFlag != 0)
                {
                    keydplay = or_keydplay;
                    keydplay.Play();
                }
                else
                {
                    missplay = or_missplay;
                    missplay.Play();
                }


            }
            else
            {
                // correct is computed before this key is judged and recomputed in the miss branch.
                // Example: 210 keys with 10 misses gives 200 correct and 200/210 = 95.24 percent.
                keyDownCount++;
                long correct = keyDownCount - goType;
                double Correct_percent = (double)correct / keyDownCount;
                Correct_percent = Math.Round(Correct_percent * 100, 2, MidpointRounding.AwayFromZero);
                // Only the first character of the target is compared. An empty target is replaced
                // within the same keystroke further down.
                bool rightKey = e.KeyChar == nowTarget.ToCharArray()[0];
                // The item phase starts on the right key that brings the correct count to exactly
                // 200; ItemSelectFlag then sends later keys to the item branch, so this fires once
                // per run.
                if (correct == 200 && rightKey)
                {
                    yamaAnime.Enabled = true;
                    lblTimeLimit.Visible = true;
                    // Integer division by 21 then 2; Math.Floor changes nothing. A higher score
                    // gives a shorter frame interval: point_mT 200 gives 70 - 10 = 60 ms, point_mT
                    // 900 gives 25 ms, and from point_mT 920 the check falls below 5 and the
                    // interval is 5 ms.
                    int point_mT = (int)Math.Floor((double)(Point / 21L / 2L));
                    if (50 - (point_mT / 2) / 10 < 5) { yamaAnime.Interval = 5; }
                    else { yamaAnime.Interval = 70 - (point_mT / 2) / 10; }
                    ItemSelectFlag = 1;
                    musicLoop.Enabled = false;
                    Sound.Stop(Environment.CurrentDirectory + ".\\Sound\\sway.mp3");
                    Sound.Play(Environment.CurrentDirectory + ".\\Sound\\Quick_Flow.mp3");
                    Text = "ローマ字　連続式タイプ　イノタイプ　(BackSpaceでアイテム選択をスキップできます)";
                }
                // When the entry's newFlag is 1, it is cleared and the entry's timer restarts, so
                // timing for a string begins at its first keystroke.
                if (nowstr.newFlag == 1)
                {
                    nowstr.newFlag = 0;
                    nowstr.timerStart();
                }
                if (rightKey)
                {
                    // pick_type moves to the next part, and an empty result marks the string as
                    // finished.
                    nowTarget = nowstr.pick_type();
                    lblTuduri.Text = nowTarget;
                    if (nowTarget == "")
                    {
                        nowstr.timerStop();
                        // Scoring adds 500 minus the finishing count, so a count of 120 adds 380.
                        // A count above 500 adds nothing.
                        if (500 - nowstr.GetCount() < 0)
                        {
                            Point = Point;
                        }
                        else
                        {
                            Point += 500 - nowstr.GetCount();
                        }
                        int count = 0;
                        // Every entry is rebuilt with its stored time carried over, and the one
                        // whose text matches the current string takes the new time. KanaTexts,
                        // RomajiTexts and roma must stay index-aligned for this.
                        foreach (string text in KanaTexts)
                        {
                            if (roma[count].getText() == nowstr.getText())
                            {
                                roma[count] = new roma_cap(text, RomajiTexts[count], nowstr.GetCount());
                            }
                            else roma[count] = new roma_cap(text, RomajiTexts[count], roma[count].GetCount());
                            count++;
                        }
                        // The reaction picture follows the same count: below 50 gives qutabm[0],
                        // 120 gives qutabm[3], and anything from 420 upward gives qutabm[8].
                        if (nowstr.GetCount() < 50)
                        {
                            pic01.Image = qutabm[0];
                        }
                        else if (nowstr.GetCount() < 70)
                        {
                            pic01.Image = qutabm[1];
                        }
                        else if (nowstr.GetCount() < 100)
                        {
                            pic01.Image = qutabm[2];
                        }
                        else if (nowstr.GetCount() < 130)
                        {
                            pic01.Image = qutabm[3];
                        }
                        else if (nowstr.GetCount() < 200)
                        {
                            pic01.Image = qutabm[4];
                        }
                        else if (nowstr.GetCount() < 270)
                        {
                            pic01.Image = qutabm[5];
                        }
                        else if (nowstr.GetCount() < 350)
                        {
                            pic01.Image = qutabm[6];
                        }
                        else if (nowstr.GetCount() < 420)
                        {
                            pic01.Image = qutabm[7];
                        }
                        else if (nowstr.GetCount() < 500)
                        {
                            pic01.Image = qutabm[8];
                        }
                        else
                        {
                            pic01.Image = qutabm[8];
                        }
                        nowstr = random_pick();
                        lblSubject.Text = nowstr.getText();
                        nowTarget = nowstr.pick_type();
                        lblTuduri.Text = nowTarget;
                        // Shows the stored count of the newly drawn string, which is the previous
                        // time for the string now on screen. The value 1000 shows a not-measured
                        // text instead.
                        string string_time = ((nowstr.GetCount() != 1000) ? (nowstr.GetCount().ToString() + "ミリSec") : "未計測");
                        lblTime.Text = "前回のタイム：" + string_time;
                        txtShow.Text = "各文字別の打ち込み時間（ミリ秒）:" + "\r\n";

                        // point_mT is Point over 42 in integer steps, and the side grows by
                        // floor(point_mT / 10 * 1.5). Point 8400 gives point_mT 200 and a growth
                        // of 30, so the side becomes 105. Top moves up by the change since the
                        // last resize.
                        int point_mT = (int)Math.Floor((double)(Point / 21L / 2L));
                        int inoUpsize = (int)Math.Floor((double)point_mT / 10 * 1.5);
                        int reducedSize = InoDefaultSize + inoUpsize - pic02.Width;
                        pic02.Width = InoDefaultSize + inoUpsize;
                        pic02.Height = InoDefaultSize + inoUpsize;
                        pic02.Top = pic02.Top - reducedSize;
                        foreach (roma_cap r in roma)
                        {
                            string string_time2 = r.GetCount() == 1000 ? ("No") : r.GetCount().ToString();
                            txtShow.Text += r.getText() + "=" + string_time2;
                        }

                    }
                    if (EndFlag == 1)
                    {
                        Text = "ローマ字　連続式タイプ　イノタイプ　（Rで再開します)";
                        lblTuduri.Text = "";
                    }

                    keydplay = or_keydplay;
                    keydplay.Play();
                }
                else
                {
                    // Any player still set is stopped and released before the miss sound starts.
                    if (missplay != null)
                    {
                        StopSound();
                    }
                    missplay = or_missplay;
                    missplay.Play();

                    goType++;
                    correct = keyDownCount - goType;
                    Correct_percent = (double)correct / keyDownCount;
                    Correct_percent = Math.Round(Correct_percent * 100, 2, MidpointRounding.AwayFromZero);
                }
                // Elapsed milliseconds are rebuilt from hours, minutes, seconds and milliseconds;
                // days are not counted. KTime is seconds per correct key, rounded to two places:
                // 60000 ms over 200 correct gives 0.3. With no correct key it stays 0.
                int TotalTime = totalsw.Elapsed.Hours * 1000 * 60 * 60 + totalsw.Elapsed.Minutes * 1000 * 60 + totalsw.Elapsed.Seconds * 1000 + totalsw.Elapsed.Milliseconds;
                double KTime;
                if (correct > 0) { KTime = Math.Round(((double)TotalTime / correct) / 1000, 2, MidpointRounding.AwayFromZero); }
                else { KTime = 0; }
                lblKeyDownCn.Text = "〇" + correct.ToString() + " ×" + goType.ToString() + " 総" + keyDownCount.ToString() + " 率" + Correct_percent.ToString() + "%" + " " + KTime.ToString() + "Sec/Type";
            }
        }
        /// <summary>
        /// Stops and disposes whichever of the two players is set, and clears both references.
        /// </summary>
        private void StopSound()
        {
            if (missplay != null)
            {
                missplay.Stop();
                missplay.Dispose();
                missplay = null;
            }
            if (keydplay != null)
            {
                keydplay.Stop();
                keydplay.Dispose();
                keydplay = null;
            }
        }
        /// <summary>
        /// Called from the final paint frame with the chosen multiplier. It stops the item timers,
        /// switches the music to the end track with a 156000 ms loop, shows the distance, appends
        /// one ranking line and opens frmRank.
        /// </summary>
        private void GameEnd(double PointUpRateArg)
        {
            musicLoop2.Interval = 156000;
            Sound.Stop(Environment.CurrentDirectory + ".\\Sound\\Quick_Flow.mp3");
            Sound.Play(Environment.CurrentDirectory + ".\\Sound\\halfway_through_ones_journey.mp3");
            musicLoop2.Enabled = true;
            StreamWriter rankText = new StreamWriter("./TxtData/RankData.txt", append: true, Encoding.GetEncoding("shift_jis"));
            itemLimit.Enabled = false;
            yamaAnime.Enabled = false;
            // Distance is Point times the multiplier, divided by 21 and then by 2, floored. Point
            // 42000 at rate 1.25 gives 52500 / 42 = 1250.
            int point_mT = (int)Math.Floor((double)(Point * PointUpRateArg / 21 / 2));
            lblItem01.Visible = false;
            lblItem02.Visible = false;
            lblItem03.Visible = false;
            item1.Visible = false;
            item2.Visible = false;
            item3.Visible = false;
            // A rate of exactly 1 means no item: skip and timeout pass 1.0, and rolled rates start
            // at 1.05.
            if (PointUpRateArg == 1)
            {
                lblMatle.Text = "あなたは" + point_mT.ToString() + "メートル飛びました！\n(アイテム無)";
            }
            else
            {
                lblMatle.Text = "あなたは" + point_mT.ToString() + "メートル飛びました！";
            }

            lblMatle.Visible = true;
            lblMatle.BringToFront();
            long correct = keyDownCount - goType;
            double Correct_percent = (double)correct / keyDownCount;
            Correct_percent = Math.Round(Correct_percent * 100, 2, MidpointRounding.AwayFromZero);
            // The ranking line holds the name, distance, accuracy percent and local time,
            // comma-separated and appended as Shift_JIS. A no-item run gets a star after the name.
            if (PointUpRateArg == 1)
            {
                rankText.Write(txtName.Text + "★," + point_mT.ToString() + "," + Correct_percent.ToString() + "," + DateTime.Now.ToString() + "\r\n");
            }
            else
            {
                rankText.Write(txtName.Text + "," + point_mT.ToString() + "," + Correct_percent.ToString() + "," + DateTime.Now.ToString() + "\r\n");
            }
            rankText.Close();
            frmRank rank = new frmRank();
            // Sleeps 2400 ms on the UI thread before opening the ranking, so the window does not
            // respond during that time while the final frame stays on screen.
            Thread.Sleep(2400);
            rank.Show();
            rank.setForm(this);
            rank.focusLine(point_mT);

            Text = "ローマ字　連続式タイプ　イノタイプ　（Rで再開します)";
            EndFlag = 1;
        }

        private void lblKeyDownCn_Click(object sender, EventArgs e)
        {
        }

        private void txtShow_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtName_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// KeyPreview also serves as the switch between game input and name entry. With it off,
        /// Enter confirms the name, and an empty name becomes YourName. With it on, keys reaching
        /// this box are marked handled, so game typing never edits the name.
        /// </summary>
        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!KeyPreview)
            {
                if (e.KeyChar == '\r')
                {
                    if (txtName.Text == "")
                    {
                        txtName.Text = "YourName";
                    }
                    Text = "ローマ字　連続式タイプ　イノタイプ　";
                    txtName.BackColor = Color.White;
                    KeyPreview = true;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clicking the name box enters name entry. With KeyPreview off, the form no longer sees
        /// keys sent to the box, so typing the name is not counted as game input.
        /// </summary>
        private void txtName_MouseDown(object sender, MouseEventArgs e)
        {
            KeyPreview = false;
            txtName.BackColor = Color.FromArgb(223, 223, 255);
            Text = "ローマ字　連続式タイプ　イノタイプ　（名前を入力してエンターを押してください）";
        }

        private void pic01_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs every 30 ms from startup. It picks the sprite by point_mT (below 350 ino1, below
        /// 750 ino2, below 900 ino3, otherwise ino4) and moves pic02 3 px per tick.
        /// </summary>
        private void timer1_Tick_1(object sender, EventArgs e)
        {
            int point_mT = (int)Math.Floor((double)(Point / 21L / 2L));
            if (point_mT < 350)
            {
                pic02.Image = bm[3];
            }
            else if (point_mT < 750)
            {
                pic02.Image = bm[4];
            }
            else if (point_mT < 900)
            {
                pic02.Image = bm[5];
            }
            else if (point_mT < 950)
            {
                pic02.Image = bm[6];
            }
            else
            {
                pic02.Image = bm[6];
            }

            int step = 3;
            // At the left limit, 10 px past pic01's width, the direction turns right. At the
            // form's right edge the sprite steps back 2 px and turns left. Both cases flip the
            // four sprite bitmaps in place on every tick their condition holds.
            if (!(pic02.Left > pic01.Width + 10))
            {
                InoDirection = 1;

                bm[3].RotateFlip(RotateFlipType.RotateNoneFlipX);
                bm[4].RotateFlip(RotateFlipType.RotateNoneFlipX);
                bm[5].RotateFlip(RotateFlipType.RotateNoneFlipX);
                bm[6].RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
            else if (pic02.Left + pic02.Width > Width)
            {
                pic02.Left -= 2;
                InoDirection = -1;
                bm[3].RotateFlip(RotateFlipType.RotateNoneFlipX);
                bm[4].RotateFlip(RotateFlipType.RotateNoneFlipX);
                bm[5].RotateFlip(RotateFlipType.RotateNoneFlipX);
                bm[6].RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
            pic02.Left += step * InoDirection;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Advances the slope sequence one frame per tick. Tag is an object, so it is parsed back
        /// from its text each time; the designer sets the string "1" and initializeFormApp sets the
        /// int 1, and both parse. After frame 100, the still frame and the three items are shown
        /// and the seven-second itemLimit countdown starts.
        /// </summary>
        private void yamaAnime_Tick(object sender, EventArgs e)
        {
            yamaAnime.Tag = int.Parse(yamaAnime.Tag.ToString()) + 1;
            if (int.Parse(yamaAnime.Tag.ToString()) > 100)
            {
                yamaAnime.Enabled = false;
                lblItem01.Visible = true;
                lblItem02.Visible = true;
                lblItem03.Visible = true;
                item1.Visible = true;
                item2.Visible = true;
                item3.Visible = true;
                yamaAnimePic.Image = skiAnimationBmp[0];
                itemLimit.Enabled = true;

            }
            else
            {
                // The picture becomes visible on the first frame, so it never shows an image left
                // from an earlier run.
                if (int.Parse(yamaAnime.Tag.ToString()) <= 2) { yamaAnimePic.Visible = true; }
                yamaAnimePic.Image = skiAnimationBmp[int.Parse(yamaAnime.Tag.ToString())];
            }
        }

        private void pictureBox1_Click_1(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Ticks every 1000 ms, and the label counts 6, 5 and so on down to 0. At the seventh tick,
        /// selection ends with no item (Tag 1.0) and the closing animation starts.
        /// </summary>
        private void itemLimit_Tick(object sender, EventArgs e)
        {
            itemTimeCounter++;
            lblTimeLimit.Text = (7 - itemTimeCounter).ToString();
            if (itemTimeCounter >= 7)
            {
                item1.Visible = false;
                item2.Visible = false;
                item3.Visible = false;
                lblItem01.Visible = false;
                lblItem02.Visible = false;
                lblItem03.Visible = false;
                itemLimit.Enabled = false;
                yamaAnime.Enabled = false;
                Stop_Anime.Tag = 1.0;
                ItemSelectFlag = 0;

                Stop_Anime.Enabled = true;


            }

        }

        /// <summary>
        /// Stopping and then playing sway.mp3 every 109 s makes the track loop. musicLoop2_Tick
        /// does the same for the end track every 156 s.
        /// </summary>
        private void musicLoop_Tick(object sender, EventArgs e)
        {
            Sound.Stop(Environment.CurrentDirectory + ".\\Sound\\sway.mp3");
            Sound.Play(Environment.CurrentDirectory + ".\\Sound\\sway.mp3");
        }

        private void musicLoop2_Tick(object sender, EventArgs e)
        {
            Sound.Stop(Environment.CurrentDirectory + ".\\Sound\\halfway_through_ones_journey.mp3");
            Sound.Play(Environment.CurrentDirectory + ".\\Sound\\halfway_through_ones_journey.mp3");
        }

        private void Pic02_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the per-string times with a fixed HTML anchor appended and confirms with a
        /// message box. It then leaves name entry the same way Enter does.
        /// </summary>
        private void TxtShow_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(txtShow.Text + "<a href=\"https://typing-game.example/\">イノタイプ配布元</a>");
            MessageBox.Show("クリップボードに記録をコピーしました。", "コピー完了", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            Text = "ローマ字　連続式タイプ　イノタイプ　";
            txtName.BackColor = Color.White;
            KeyPreview = true;
        }

        private void TxtShow_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// During game input, keys sent to the times box are marked handled, so typing does not
        /// edit the shown times.
        /// </summary>
        private void TxtShow_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (KeyPreview)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each 30 ms tick only invalidates the picture. All stepping and drawing happen in
        /// YamaAnimePic_Paint, so the animation advances once per paint.
        /// </summary>
        private void Stop_Anime_Tick(object sender, EventArgs e)
        {
            yamaAnimePic.Invalidate();
        }


        /// <summary>
        /// Draws one frame of the closing animation. Each frame the box grows and its Y is
        /// multiplied by position_inc. Math.Round turns every size_inc here into 1, so the side
        /// grows one pixel per frame in each stage; the stages differ in how fast Y grows, for
        /// example Y 50 times 1.011 rounds to 51. At 30 ms per frame, the 260 frames take at least
        /// 7.8 s.
        /// </summary>
        private void YamaAnimePic_Paint(object sender, PaintEventArgs e)
        {
            if (Stop_Anime.Enabled)
            {
                Graphics g = e.Graphics;
                double point_c;
                double size_inc = 1;
                double position_inc = 1;

                position_inc = 1.007;
                StopInoFlameCount++;
                if (StopInoFlameCount < 15)
                {
                    position_inc = 1.011;
                    size_inc = 1.05;
                }
                else if (StopInoFlameCount < 60)
                {
                    position_inc = 1.010;
                    size_inc = 1.06;
                }
                else if (StopInoFlameCount < 170)
                {
                    position_inc = 1.0045;
                    size_inc = 1.08;
                }
                else if (StopInoFlameCount < 260)
                {
                    position_inc = 1.0038;
                    size_inc = 1.1;
                }
                else if (StopInoFlameCount < 300)
                {
                    // Frame 260 ends the animation. Stop_Anime is turned off, the last frame is
                    // drawn into a bitmap kept as the picture's Image, and GameEnd receives the
                    // multiplier parsed from Tag. The code after this block still steps and draws
                    // once on this paint, and later paints skip.
                    position_inc = 1.0017;
                    Stop_Anime.Enabled = false;
                    point_c = StopInoRect.Width / 2;
                    StopInoRect.Height += (int)Math.Round(1 * size_inc);
                    StopInoRect.Width += (int)Math.Round(1 * size_inc);
                    StopInoRect.X -= (int)Math.Round((StopInoRect.Width / 2) - point_c);
                    StopInoRect.Y = (int)Math.Round(StopInoRect.Y * position_inc);
                    Bitmap Stop_Image = new Bitmap(yamaAnimePic.Width, yamaAnimePic.Height);
                    Graphics StopG = Graphics.FromImage(Stop_Image);
                    StopG.DrawImage(bm[8], new Rectangle(new Point(0, 0), yamaAnimePic.Size));
                    StopG.DrawImage(bm[10], StopInoRect);
                    StopG.Dispose();
                    yamaAnimePic.Image = Stop_Image;
                    EndFlag = 1;
                    GameEnd(double.Parse(Stop_Anime.Tag.ToString()));
                }

                // X moves left by the change in half the width, so the box stays centred. Width 51
                // to 52 raises the integer half from 25 to 26 and X drops by 1; going to an odd
                // width leaves the half unchanged, so X shifts every other frame.
                point_c = StopInoRect.Width / 2;
                StopInoRect.Height += (int)Math.Round(1 * size_inc);
                StopInoRect.Width += (int)Math.Round(1 * size_inc);
                StopInoRect.X -= (int)Math.Round((StopInoRect.Width / 2) - point_c);
                StopInoRect.Y = (int)Math.Round(StopInoRect.Y * position_inc);

                g.DrawImage(bm[8], BackgroundRect);
                // The sprite uses bm[9] until frame 227 and bm[10] from then on.
                if (StopInoFlameCount < 227)
                {
                    g.DrawImage(bm[9], StopInoRect);
                }
                else
                {
                    g.DrawImage(bm[10], StopInoRect);
                }
            }
        }

        /// <summary>
        /// The timers were created with the components container, so disposing it also releases
        /// them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Other code relies on these settings: timer1 is enabled at 30 ms
        /// from the start, yamaAnimePic fills the form and is added first, so it covers the other
        /// controls whenever it is visible, and KeyPreview is on, so MainForm_KeyPress sees keys
        /// before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblTuduri = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblKeyDownCn = new System.Windows.Forms.Label();
            this.txtShow = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.pic01 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pic02 = new System.Windows.Forms.PictureBox();
            this.yamaAnimePic = new System.Windows.Forms.PictureBox();
            this.yamaAnime = new System.Windows.Forms.Timer(this.components);
            this.item1 = new System.Windows.Forms.PictureBox();
            this.item2 = new System.Windows.Forms.PictureBox();
            this.item3 = new System.Windows.Forms.PictureBox();
            this.lblItem01 = new System.Windows.Forms.Label();
            this.lblItem03 = new System.Windows.Forms.Label();
            this.lblItem02 = new System.Windows.Forms.Label();
            this.itemLimit = new System.Windows.Forms.Timer(this.components);
            this.lblTimeLimit = new System.Windows.Forms.Label();
            this.musicLoop = new System.Windows.Forms.Timer(this.components);
            this.musicLoop2 = new System.Windows.Forms.Timer(this.components);
            this.lblMatle = new System.Windows.Forms.Label();
            this.Stop_Anime = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pic01)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yamaAnimePic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item3)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Font = new System.Drawing.Font("MS UI Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSubject.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSubject.Location = new System.Drawing.Point(58, 108);
            this.lblSubject.Margin = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(61, 48);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.Text = "す";
            // 
            // lblTuduri
            // 
            this.lblTuduri.AutoSize = true;
            this.lblTuduri.Font = new System.Drawing.Font("MS UI Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTuduri.Location = new System.Drawing.Point(13, 108);
            this.lblTuduri.Margin = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this.lblTuduri.Name = "lblTuduri";
            this.lblTuduri.Size = new System.Drawing.Size(49, 48);
            this.lblTuduri.TabIndex = 1;
            this.lblTuduri.Text = "S";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("MS UI Gothic", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTime.Location = new System.Drawing.Point(-3, -1);
            this.lblTime.Margin = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(77, 35);
            this.lblTime.TabIndex = 2;
            this.lblTime.Text = "N/A";
            // 
            // lblKeyDownCn
            // 
            this.lblKeyDownCn.AutoSize = true;
            this.lblKeyDownCn.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblKeyDownCn.Location = new System.Drawing.Point(-1, 35);
            this.lblKeyDownCn.Margin = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this.lblKeyDownCn.Name = "lblKeyDownCn";
            this.lblKeyDownCn.Size = new System.Drawing.Size(77, 21);
            this.lblKeyDownCn.TabIndex = 3;
            this.lblKeyDownCn.Text = "タイプ数";
            this.lblKeyDownCn.Click += new System.EventHandler(this.lblKeyDownCn_Click);
            // 
            // txtShow
            // 
            this.txtShow.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtShow.Location = new System.Drawing.Point(2, 317);
            this.txtShow.Multiline = true;
            this.txtShow.Name = "txtShow";
            this.txtShow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtShow.Size = new System.Drawing.Size(827, 106);
            this.txtShow.TabIndex = 5;
            this.txtShow.TabStop = false;
            this.txtShow.Click += new System.EventHandler(this.TxtShow_Click);
            this.txtShow.TextChanged += new System.EventHandler(this.txtShow_TextChanged);
            this.txtShow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TxtShow_KeyPress);
            this.txtShow.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxtShow_MouseDown);
            // 
            // txtName
            // 
            this.txtName.BackColor = System.Drawing.Color.White;
            this.txtName.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtName.Location = new System.Drawing.Point(731, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(86, 26);
            this.txtName.TabIndex = 6;
            this.txtName.TabStop = false;
            this.txtName.Text = "YourName";
            this.txtName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtName_MouseClick);
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
            this.txtName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtName_MouseDown);
            // 
            // pic01
            // 
            this.pic01.Location = new System.Drawing.Point(12, 169);
            this.pic01.Name = "pic01";
            this.pic01.Size = new System.Drawing.Size(166, 142);
            this.pic01.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic01.TabIndex = 7;
            this.pic01.TabStop = false;
            this.pic01.Click += new System.EventHandler(this.pic01_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 30;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // pic02
            // 
            this.pic02.Location = new System.Drawing.Point(453, 236);
            this.pic02.Name = "pic02";
            this.pic02.Size = new System.Drawing.Size(75, 75);
            this.pic02.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic02.TabIndex = 8;
            this.pic02.TabStop = false;
            this.pic02.Click += new System.EventHandler(this.Pic02_Click);
            // 
            // yamaAnimePic
            // 
            this.yamaAnimePic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.yamaAnimePic.Location = new System.Drawing.Point(0, 0);
            this.yamaAnimePic.Name = "yamaAnimePic";
            this.yamaAnimePic.Size = new System.Drawing.Size(829, 419);
            this.yamaAnimePic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.yamaAnimePic.TabIndex = 9;
            this.yamaAnimePic.TabStop = false;
            this.yamaAnimePic.Visible = false;
            this.yamaAnimePic.Click += new System.EventHandler(this.pictureBox1_Click);
            this.yamaAnimePic.Paint += new System.Windows.Forms.PaintEventHandler(this.YamaAnimePic_Paint);
            // 
            // yamaAnime
            // 
            this.yamaAnime.Tag = "1";
            this.yamaAnime.Tick += new System.EventHandler(this.yamaAnime_Tick);
            // 
            // item1
            // 
            this.item1.BackColor = System.Drawing.Color.Transparent;
            this.item1.Location = new System.Drawing.Point(149, 12);
            this.item1.Name = "item1";
            this.item1.Size = new System.Drawing.Size(85, 74);
            this.item1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.item1.TabIndex = 10;
            this.item1.TabStop = false;
            this.item1.Visible = false;
            this.item1.Click += new System.EventHandler(this.pictureBox1_Click_1);
            // 
            // item2
            // 
            this.item2.BackColor = System.Drawing.Color.Transparent;
            this.item2.Location = new System.Drawing.Point(149, 92);
            this.item2.Name = "item2";
            this.item2.Size = new System.Drawing.Size(85, 74);
            this.item2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.item2.TabIndex = 11;
            this.item2.TabStop = false;
            this.item2.Visible = false;
            // 
            // item3
            // 
            this.item3.BackColor = System.Drawing.Color.Transparent;
            this.item3.Location = new System.Drawing.Point(149, 172);
            this.item3.Name = "item3";
            this.item3.Size = new System.Drawing.Size(85, 74);
            this.item3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.item3.TabIndex = 12;
            this.item3.TabStop = false;
            this.item3.Visible = false;
            // 
            // lblItem01
            // 
            this.lblItem01.BackColor = System.Drawing.Color.Transparent;
            this.lblItem01.Location = new System.Drawing.Point(240, 12);
            this.lblItem01.Name = "lblItem01";
            this.lblItem01.Size = new System.Drawing.Size(577, 56);
            this.lblItem01.TabIndex = 13;
            this.lblItem01.Text = "a";
            this.lblItem01.Visible = false;
            this.lblItem01.Click += new System.EventHandler(this.label1_Click);
            // 
            // lblItem03
            // 
            this.lblItem03.BackColor = System.Drawing.Color.Transparent;
            this.lblItem03.Location = new System.Drawing.Point(240, 172);
            this.lblItem03.Name = "lblItem03";
            this.lblItem03.Size = new System.Drawing.Size(577, 56);
            this.lblItem03.TabIndex = 15;
            this.lblItem03.Text = "a";
            this.lblItem03.Visible = false;
            // 
            // lblItem02
            // 
            this.lblItem02.BackColor = System.Drawing.Color.Transparent;
            this.lblItem02.Location = new System.Drawing.Point(240, 92);
            this.lblItem02.Name = "lblItem02";
            this.lblItem02.Size = new System.Drawing.Size(577, 56);
            this.lblItem02.TabIndex = 14;
            this.lblItem02.Text = "a";
            this.lblItem02.Visible = false;
            // 
            // itemLimit
            // 
            this.itemLimit.Interval = 1000;
            this.itemLimit.Tick += new System.EventHandler(this.itemLimit_Tick);
            // 
            // lblTimeLimit
            // 
            this.lblTimeLimit.Font = new System.Drawing.Font("MS UI Gothic", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTimeLimit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.lblTimeLimit.Location = new System.Drawing.Point(739, 18);
            this.lblTimeLimit.Name = "lblTimeLimit";
            this.lblTimeLimit.Size = new System.Drawing.Size(66, 74);
            this.lblTimeLimit.TabIndex = 16;
            this.lblTimeLimit.Text = "5";
            // 
            // musicLoop
            // 
            this.musicLoop.Tick += new System.EventHandler(this.musicLoop_Tick);
            // 
            // musicLoop2
            // 
            this.musicLoop2.Tick += new System.EventHandler(this.musicLoop2_Tick);
            // 
            // lblMatle
            // 
            this.lblMatle.AutoSize = true;
            this.lblMatle.BackColor = System.Drawing.Color.Transparent;
            this.lblMatle.ForeColor = System.Drawing.Color.Blue;
            this.lblMatle.Location = new System.Drawing.Point(116, 8);
            this.lblMatle.Name = "lblMatle";
            this.lblMatle.Size = new System.Drawing.Size(324, 48);
            this.lblMatle.TabIndex = 17;
            this.lblMatle.Text = "あなたはメートル";
            this.lblMatle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMatle.Visible = false;
            // 
            // Stop_Anime
            // 
            this.Stop_Anime.Interval = 30;
            this.Stop_Anime.Tick += new System.EventHandler(this.Stop_Anime_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(26F, 48F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 419);
            this.Controls.Add(this.yamaAnimePic);
            this.Controls.Add(this.lblMatle);
            this.Controls.Add(this.lblTimeLimit);
            this.Controls.Add(this.lblItem03);
            this.Controls.Add(this.lblItem02);
            this.Controls.Add(this.lblItem01);
            this.Controls.Add(this.item3);
            this.Controls.Add(this.item2);
            this.Controls.Add(this.item1);
            this.Controls.Add(this.pic02);
            this.Controls.Add(this.pic01);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtShow);
            this.Controls.Add(this.lblKeyDownCn);
            this.Controls.Add(this.lblTime);
            this.Controls.Add(this.lblTuduri);
            this.Controls.Add(this.lblSubject);
            this.Font = new System.Drawing.Font("MS UI Gothic", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(13, 12, 13, 12);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "ローマ字　連続式タイプ　イノタイプ";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Click += new System.EventHandler(this.MainForm_click);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.pic01)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yamaAnimePic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
