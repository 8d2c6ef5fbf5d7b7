using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the City scene's asset download: the downloader, its loading cover
    /// with a spinner, and the level-up reward button that goes once the level-15 reward is claimed.
    /// </summary>
    public static void BuildCityAssets()
    {
        Add<DownloadAssetAndScene>("DownloadAssetAndScene");
        GameUI_CallBack callBack = Add<GameUI_CallBack>("AssetLoadingUI");
        callBack.loading = Obj("AssetLoading", callBack.gameObject, false);
        LoadingAnimation spinner = callBack.loading.AddComponent<LoadingAnimation>();
        spinner.sprite = Add<UISprite>("AssetLoadingSprite", callBack.loading);
        spinner.maxIndex = 8;
        spinner.playTime = 0.1f;
        Add<DisAppearWithLevel>("LevelUpRewardBt");
    }
}
