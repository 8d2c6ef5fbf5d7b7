/*
 * Builds, once per run, the objects every scene shares: the config holder, the network object and
 * a confirm dialog whose root survives scene loads.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// What every scene keeps: InitData (config), the network object, the confirm dialog.
    /// </summary>
    public static void BuildCore()
    {
        // If InitData already exists, the core was built in an earlier scene, so a second call
        // does nothing.
        if (InitData.Instance != null)
        {
            return;
        }
        Add<InitData>("InitData");
        Add<NetworkGameObject>("Network");
        GameObject confirmRoot = Obj("ConfirmUI");
        Object.DontDestroyOnLoad(confirmRoot);
        GameUI_Confirm confirm = confirmRoot.AddComponent<GameUI_Confirm>();
        confirm.root = Obj("ConfirmPanel", confirmRoot, false);
        confirm.label = Add<UILabel>("ConfirmLabel", confirm.root);
        confirm.confirmBt = Obj("ConfirmOK", confirm.root);
        confirm.cancelBt = Obj("ConfirmCancel", confirm.root);
        Add<GameUI_Con_Other_Confirm>("Confirm", confirmRoot).confirm = confirm;
    }
}
