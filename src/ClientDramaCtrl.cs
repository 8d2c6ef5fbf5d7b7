/*
 * Plain holder for a story entry: talk id, repeat value and played flag.
 */
#region 客户端剧情管理
public class ClientDramaCtrl
{
    public int repeat;
    public string talkId;
    public bool isPlay;
}
#endregion
