// Stand-in for NGUI's UISprite (NGUI can't be had here).
public class UISprite : UIWidget
{
    public string spriteName;
}
