/*
 * Shows a ranking window that fills a grid from a Shift_JIS comma-separated record file and sorts
 * it by distance, descending. Each file line holds a name, a distance, a rate and a date. The last
 * line read is kept in Cell for the C key, which copies it to the clipboard with text from the
 * MainForm passed to setForm. Q closes the window, and focusLine highlights rows whose distance
 * matches a given value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TypingRoma
{
    public class frmRank : Form
    {
        private MainForm mForm;
        private DataGridView gridRank;
        private IContainer components = null;

        /// <summary>
        /// The KeyPress handler reads mForm, so this has to be called before the user presses C.
        /// </summary>
        public void setForm(MainForm mainform)
        {
            mForm = mainform;
        }


        /// <summary>
        /// Holds the fields of the last file line read, in file order rather than sort order; these
        /// are what the C key copies.
        /// </summary>
        private string[] Cell = new string[5];  //最後に読み込んだ記録の格納用
        public frmRank()
        {
            InitializeComponent();

            gridRank.Columns.Add("Mame", "Name");
            gridRank.Columns.Add("Point", "飛距離（メートル）");
            gridRank.Columns.Add("Ritu", "正答率");
            gridRank.Columns.Add("Date", "日付");

            DataGridViewColumn DateColumn = gridRank.Columns[3];
            DateColumn.Width = 250;

            DataGridViewColumn PointColumn = gridRank.Columns[1];
            PointColumn.Width = 150;

            // Lets the form see key presses before the grid does, so Q and C work while the grid
            // has focus.
            this.KeyPreview = true;
        }

        private void gridRank_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        public void focusLine(int data)
        {
            // Stops before the last row, the grid's empty new-row placeholder, whose distance cell
            // has no value.
            for (int i = 0; i < gridRank.Rows.Count-1; i++)
            {
                // Strips the suffix and parses the padded digits, e.g. "0057メートル" gives 57.
                int distance = int.Parse(gridRank.Rows[i].Cells[1].Value.ToString().Replace("メートル", ""));
                if (distance == data)
                {
                    gridRank.Rows[i].Cells[0].Selected = true;
                    gridRank.Rows[i].Cells[1].Selected = true;
                    gridRank.Rows[i].Cells[2].Selected = true;
                    gridRank.Rows[i].Cells[3].Selected = true;

                }
                else
                {
                    gridRank.Rows[i].Cells[0].Selected = false;
                    gridRank.Rows[i].Cells[1].Selected = false;
                    gridRank.Rows[i].Cells[2].Selected = false;
                    gridRank.Rows[i].Cells[3].Selected = false;
                }
            }
        }

        private void frmRank_Load(object sender, EventArgs e)
        {
            int row = 0;
            using (StreamReader rankText = new StreamReader("./TxtData/RankData.txt", Encoding.GetEncoding("shift_jis")))
            while (rankText.Peek() > -1)
            {

                string line = rankText.ReadLine();    //一行ずつ読み込み
                string[] csvdata = line.Split(',');   //コンマ区切りで分割数を格納
                int distance;
                // A missing or non-numeric distance leaves 0, shown as "0000メートル".
                int.TryParse(csvdata[1], out distance);
                // The new row goes in ahead of the placeholder, so index row is the one just added.
                gridRank.Rows.Add();
                gridRank.Rows[row].Cells[0].Value = csvdata[0];
                // Zero-padding to four digits makes text order match numeric order, e.g. 57
                // becomes "0057メートル" and sorts below "0120メートル".
                gridRank.Rows[row].Cells[1].Value = string.Format("{0:D4}", distance) + "メートル";
                gridRank.Rows[row].Cells[2].Value = csvdata[2];
                gridRank.Rows[row].Cells[3].Value = csvdata[3];

                Cell[0] = csvdata[0];
                Cell[1] = string.Format("{0:D4}", distance) + "メートル";
                Cell[2] = csvdata[2];
                Cell[3] = csvdata[3];



                row++;
            }
            // Sorts on the text of the distance column, which matches numeric order while
            // distances fit in four digits.
            gridRank.Sort(gridRank.Columns[1], ListSortDirection.Descending);
        }

        private void frmRank_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 'c' || e.KeyChar == 'C')
            {
                Clipboard.SetText(mForm.txtShow.Text + "\n\n  日付:" + Cell[3]+"\n  名前:"+Cell[0]+"\n飛距離:"+Cell[1]+"\n正答率:"+ Cell[2] + "\n\n<a href=\"https://distributor.example/\">イノタイプ配布元</a>");
                MessageBox.Show("クリップボードに記録をコピーしました。\n（Enterでこのメッセージを閉じる）","コピー完了",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
            }
            if (e.KeyChar == 'q' || e.KeyChar == 'Q')
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridRank = new DataGridView();
            ((ISupportInitialize)this.gridRank).BeginInit();
            this.SuspendLayout();
            //
            // gridRank
            //
            this.gridRank.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRank.Dock = DockStyle.Fill;
            this.gridRank.Location = new System.Drawing.Point(0, 0);
            this.gridRank.Name = "gridRank";
            this.gridRank.RowTemplate.Height = 21;
            this.gridRank.Size = new Size(690, 499);
            this.gridRank.TabIndex = 0;
            this.gridRank.TabStop = false;
            this.gridRank.CellContentClick += new DataGridViewCellEventHandler(this.gridRank_CellContentClick);
            //
            // frmRank
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(690, 499);
            this.Controls.Add(this.gridRank);
            this.Name = "frmRank";
            this.Text = "Ranking\u3000「あなたの記録」 （Qキーで閉じる）(Cで成績コピー)";
            this.Load += new EventHandler(this.frmRank_Load);
            this.KeyPress += new KeyPressEventHandler(this.frmRank_KeyPress);
            ((ISupportInitialize)this.gridRank).EndInit();
            this.ResumeLayout(false);
        }
    }
}
