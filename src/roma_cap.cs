/*
 * Keeps one caption's display text, its romaji and a time in milliseconds; pick_type hands out the
 * romaji one character at a time, and timerStart and timerStop measure how long the caption took.
 */
using System;
using System.Diagnostics;

////キャプションクラス
////受け取った文字列と時間を保持する
public class roma_cap		//ＴＥＸＴ
{
    private int timeCount = 1000;
    private string text = "";
    private string RomaText = "";
    private Stopwatch sw = new Stopwatch();
    public int newFlag = 1;

    public roma_cap(string strText, string strRomaText, int timeCn)
    {
        timeCount = timeCn;
        text = strText;
        RomaText = strRomaText;
    }
    public int timerStart()
    {
        sw.Start();
        return 0;
    }


    public void timerStop()
    {
        sw.Stop();
        // A preset time above 60000 is clamped to 60000 without reading the stopwatch; otherwise
        // the elapsed time replaces it, capped at 60000, e.g. 75000 ms becomes 60000.
        if (timeCount > 60000)
        {
            timeCount = 60000;
        }
        else
        {
            timeCount = (int)Math.Min(sw.ElapsedMilliseconds, 60000);//ミリ秒の単位を保持
        }
    }
    public int GetCount()
    {
        return timeCount;
    }

    //ローマ字を先頭から一文字ずつ取り出す
    public string pick_type()
    {
        if (RomaText == "")
        {
            return "";
        }
        else
        {
            string first = RomaText.Substring(0, 1);
            RomaText = RomaText.Substring(1, RomaText.Length - 1);
            return first;
        }
    }

    public string getText()
    {
        return text;
    }
}
