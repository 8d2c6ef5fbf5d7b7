using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the Title scene's SDK manager with the message box, heartbeat and music.
    /// </summary>
    public static void BuildSdk(SDKPlatformType platformType = SDKPlatformType.ENGOOGLEPLAY)
    {
        BuildMessageBox();
        Add<GameHeart>("GameHeart");
        Add<GameMusicManager>("GameMusic").enterMusic = "Music/Title";
        SDKManager manager = Add<SDKManager>("SDKManager");
        manager.platformType = platformType;
        manager.channelID = "100027";
    }

    /// <summary>
    /// The message box that shows a server error; `MessageBox ClickClose` closes it.
    /// </summary>
    public static void BuildMessageBox()
    {
        GameUI_MessageBox box = Add<GameUI_MessageBox>("MessageBox");
        box.root = Obj("MessageBoxPanel", box.gameObject, false);
        box.label = Add<UILabel>("MessageBoxLabel", box.root);
    }
}
