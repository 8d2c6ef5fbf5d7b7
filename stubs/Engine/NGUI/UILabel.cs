// Stand-in for NGUI's UILabel (NGUI can't be had here): a new text is printed to the console.
using System;

public class UILabel : UIWidget
{
    string mText = "";

    public string text
    {
        get { return mText; }
        set
        {
            if (mText == value) return;
            mText = value;
            Console.WriteLine("[label " + name + "] " + value);
        }
    }
}
