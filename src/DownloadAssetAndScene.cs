using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloads pet and battlefield bundles and reports when all those queued through StartLoad have
/// finished.
/// </summary>
public class DownloadAssetAndScene : MonoBehaviour
{
	public delegate void LoadOnePetOKCallBack(GameObject loadObj, string modelName);

	private bool timeOut;

	private List<BundleObj> bundleObjs = new List<BundleObj>();

	public static DownloadAssetAndScene ins;

	/// <summary>
	/// Used as a set of names now loading; values are always null.
	/// </summary>
	private Dictionary<string, string> dic = new Dictionary<string, string>();

	public event DownloadAssetAndScene.LoadOnePetOKCallBack loadOnePetOKCallBack;

	private void Awake()
	{
		DownloadAssetAndScene.ins = this;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Skips a name already loading, so a repeated request starts no second download.
	/// </summary>
	public void LoadOnePet(BundleData arg)
	{
		if (!this.dic.ContainsKey(arg.modName))
		{
			BundleObj bundleObj = new BundleObj();
			this.bundleObjs.Add(bundleObj);
			bundleObj.Load(arg.type, arg.modName);
			bundleObj.loadObjOKCallBack += new BundleObj.LoadObjOKCallBack(this.LoadOnePetCallBack);
			bundleObj.timeOutCallBack += new BundleObj.TimeOutCallBack(this.TimeOutCallBack);
			this.dic.Add(arg.modName, null);
		}
	}

	/// <summary>
	/// Removes the name, so a later request for the same model downloads again.
	/// </summary>
	private void LoadOnePetCallBack(BundleObj self, GameObject loadObj, string modelName)
	{
		self.loadObjOKCallBack -= new BundleObj.LoadObjOKCallBack(this.LoadOnePetCallBack);
		self.timeOutCallBack -= new BundleObj.TimeOutCallBack(this.TimeOutCallBack);
		this.bundleObjs.Remove(self);
		if (this.dic.ContainsKey(modelName))
		{
			this.dic.Remove(modelName);
		}
		// The pet is passed to listeners; unlike LoadPetOKCallBack, it is not saved through ModxIO
		// and AllLoad is not called.
		if (this.loadOnePetOKCallBack != null)
		{
			this.loadOnePetOKCallBack(loadObj, modelName);
		}
	}

	public void StartLoad(List<BundleData> args)
	{
		for (int i = 0; i < args.Count; i++)
		{
			if (!this.dic.ContainsKey(args[i].modName))
			{
				BundleData bundleData = args[i];
				BundleObj bundleObj = new BundleObj();
				this.bundleObjs.Add(bundleObj);
				this.dic.Add(args[i].modName, null);
				if (bundleData.type == BundleType.BattleField)
				{
					bundleObj.loadBattleFieldOKCallBack += new BundleObj.LoadBattleFieldOKCallBack(this.LoadMapOKCallBack);
					bundleObj.timeOutCallBack += new BundleObj.TimeOutCallBack(this.TimeOutCallBack);
					bundleObj.Load(BundleType.BattleField, bundleData.modName);
				}
				else if (bundleData.type == BundleType.Pet)
				{
					bundleObj.loadObjOKCallBack += new BundleObj.LoadObjOKCallBack(this.LoadPetOKCallBack);
					bundleObj.timeOutCallBack += new BundleObj.TimeOutCallBack(this.TimeOutCallBack);
					bundleObj.Load(BundleType.Pet, bundleData.modName);
				}
			}
		}
		// With an empty list, or only names already loading and nothing else pending, AllLoad runs
		// at once.
		if (this.bundleObjs.Count == 0)
		{
			this.AllLoad();
		}
	}

	/// <summary>
	/// Reports false while the timeout dialog is open, even with downloads still pending.
	/// </summary>
	public bool Beloading()
	{
		return this.bundleObjs.Count != 0 && !this.timeOut;
	}

	private void LoadPetOKCallBack(BundleObj self, GameObject loadObj, string modelName)
	{
		self.loadObjOKCallBack -= new BundleObj.LoadObjOKCallBack(this.LoadPetOKCallBack);
		self.timeOutCallBack -= new BundleObj.TimeOutCallBack(this.TimeOutCallBack);
		ModxIO.Ins.Save(self.model, loadObj);
		this.bundleObjs.Remove(self);
		if (this.dic.ContainsKey(modelName))
		{
			this.dic.Remove(modelName);
		}
		if (this.bundleObjs.Count == 0)
		{
			this.AllLoad();
		}
	}

	private void LoadMapOKCallBack(BundleObj self, GameObject loadObj, Texture2D lightMap)
	{
		self.loadBattleFieldOKCallBack -= new BundleObj.LoadBattleFieldOKCallBack(this.LoadMapOKCallBack);
		self.timeOutCallBack -= new BundleObj.TimeOutCallBack(this.TimeOutCallBack);
		ModxIO.Ins.Save(self.model, loadObj);
		// Replaces the whole lightmap array with one entry whose far slot holds the downloaded
		// map.
		LightmapData[] array = new LightmapData[1];
		LightmapData lightmapData = new LightmapData();
		lightmapData.lightmapFar = lightMap;
		array[0] = lightmapData;
		LightmapSettings.lightmaps = array;
		this.bundleObjs.Remove(self);
		if (this.dic.ContainsKey(self.model))
		{
			this.dic.Remove(self.model);
		}
		if (this.bundleObjs.Count == 0)
		{
			this.AllLoad();
		}
	}

	/// <summary>
	/// Shows the retry dialog; timeOut stays true until the player confirms.
	/// </summary>
	private void TimeOutCallBack()
	{
		GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_121));
		GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
		GameUI_Confirm.Ins.clickConfirmCallBack += new GameUI_Confirm.ClickConfirmCallBack(this.ClickLoadAgain);
		this.timeOut = true;
	}

	/// <summary>
	/// Retries every pending bundle, not just the one that timed out.
	/// </summary>
	private void ClickLoadAgain()
	{
		this.timeOut = false;
		foreach (BundleObj current in this.bundleObjs)
		{
			current.TimeOut();
		}
	}

	private void AllLoad()
	{
		GameUI_CallBack.Instance.LoadSceneAssetsOver();
	}
}
