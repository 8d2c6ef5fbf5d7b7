/*
 * Loads pet and battlefield bundles through BundleObj instances. Each pending load is tracked in
 * bundleObjs, and its name in loadingNames, so a name already in flight is not requested again.
 * StartLoad queues a batch and calls AllLoad once every tracked load has finished, or at once if
 * nothing is pending. LoadOnePet loads a single pet and raises loadOnePetOKCallBack. A timeout
 * shows a confirm dialog whose button retries every pending BundleObj, and the static ins is set
 * in Awake, so it is only usable after this component has awoken.
 */
using System.Collections.Generic;
using UnityEngine;

public class DownloadAssetAndScene : MonoBehaviour
{
	public delegate void LoadOnePetOKCallBack(GameObject loadObj, string modelName);

	/// <summary>
	/// Set by TimeOutCallBack and cleared by ClickLoadAgain; while it is true, Beloading returns
	/// false even with loads pending.
	/// </summary>
	private bool timeOut;

	private List<BundleObj> bundleObjs = new List<BundleObj>();

	public static DownloadAssetAndScene ins;

	/// <summary>
	/// Used only as a set of names currently loading; the stored values are always null.
	/// </summary>
	private Dictionary<string, string> loadingNames = new Dictionary<string, string>();

	public event LoadOnePetOKCallBack loadOnePetOKCallBack;

	private void Awake()
	{
		ins = this;
	}

	private void Update()
	{
	}

	/// <summary>
	/// A name that is already loading is ignored, so no second BundleObj is made for it.
	/// </summary>
	public void LoadOnePet(BundleData arg)
	{
		if (!this.loadingNames.ContainsKey(arg.modName))
		{
			BundleObj bundleObj = new BundleObj();
			this.bundleObjs.Add(bundleObj);
			bundleObj.Load(arg.type, arg.modName);
			bundleObj.loadObjOKCallBack += this.LoadOnePetCallBack;
			bundleObj.timeOutCallBack += this.TimeOutCallBack;
			this.loadingNames.Add(arg.modName, null);
		}
	}

	/// <summary>
	/// Detaches both handlers and drops the tracking entries; unlike the batch callbacks, it raises
	/// the public event and never calls AllLoad.
	/// </summary>
	private void LoadOnePetCallBack(BundleObj self, GameObject loadObj, string modelName)
	{
		self.loadObjOKCallBack -= this.LoadOnePetCallBack;
		self.timeOutCallBack -= this.TimeOutCallBack;
		this.bundleObjs.Remove(self);
		if (this.loadingNames.ContainsKey(modelName))
		{
			this.loadingNames.Remove(modelName);
		}
		if (this.loadOnePetOKCallBack != null)
		{
			this.loadOnePetOKCallBack(loadObj, modelName);
		}
	}

	/// <summary>
	/// Example: args of pet A, map B and pet A again create two BundleObjs, since the second A is
	/// already in loadingNames.
	/// </summary>
	public void StartLoad(List<BundleData> args)
	{
		for (int i = 0; i < args.Count; i++)
		{
			if (!this.loadingNames.ContainsKey(args[i].modName))
			{
				BundleData bundleData = args[i];
				BundleObj bundleObj = new BundleObj();
				this.bundleObjs.Add(bundleObj);
				this.loadingNames.Add(args[i].modName, null);
				if (bundleData.type == BundleType.BattleField)
				{
					bundleObj.loadBattleFieldOKCallBack += this.LoadMapOKCallBack;
					bundleObj.timeOutCallBack += this.TimeOutCallBack;
					bundleObj.Load(BundleType.BattleField, bundleData.modName);
				}
				else if (bundleData.type == BundleType.Pet)
				{
					bundleObj.loadObjOKCallBack += this.LoadPetOKCallBack;
					bundleObj.timeOutCallBack += this.TimeOutCallBack;
					bundleObj.Load(BundleType.Pet, bundleData.modName);
				}
			}
		}
		// With nothing pending, for example an empty list, completion is signalled immediately.
		if (this.bundleObjs.Count == 0)
		{
			this.AllLoad();
		}
	}

	public bool Beloading()
	{
		return this.bundleObjs.Count != 0 && !this.timeOut;
	}

	private void LoadPetOKCallBack(BundleObj self, GameObject loadObj, string modelName)
	{
		self.loadObjOKCallBack -= this.LoadPetOKCallBack;
		self.timeOutCallBack -= this.TimeOutCallBack;
		// Stores the loaded object in ModxIO under self.model before the tracking entry is
		// removed.
		ModxIO.Ins.Save(self.model, loadObj);
		this.bundleObjs.Remove(self);
		if (this.loadingNames.ContainsKey(modelName))
		{
			this.loadingNames.Remove(modelName);
		}
		if (this.bundleObjs.Count == 0)
		{
			this.AllLoad();
		}
	}

	private void LoadMapOKCallBack(BundleObj self, GameObject loadObj, Texture2D lightMap)
	{
		self.loadBattleFieldOKCallBack -= this.LoadMapOKCallBack;
		self.timeOutCallBack -= this.TimeOutCallBack;
		ModxIO.Ins.Save(self.model, loadObj);
		// Replaces all scene lightmaps with a single entry whose far map is the loaded texture.
		LightmapData[] lightmaps = new LightmapData[1];
		LightmapData lightmapData = new LightmapData();
		lightmapData.lightmapFar = lightMap;
		lightmaps[0] = lightmapData;
		LightmapSettings.lightmaps = lightmaps;
		this.bundleObjs.Remove(self);
		// The entry is found by self.model here, whereas the pet callbacks use their modelName
		// argument.
		if (this.loadingNames.ContainsKey(self.model))
		{
			this.loadingNames.Remove(self.model);
		}
		if (this.bundleObjs.Count == 0)
		{
			this.AllLoad();
		}
	}

	private void TimeOutCallBack()
	{
		GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_121));
		GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
		// The confirm button then runs ClickLoadAgain.
		GameUI_Confirm.Ins.clickConfirmCallBack += this.ClickLoadAgain;
		this.timeOut = true;
	}

	/// <summary>
	/// Clears the timeout flag and calls TimeOut on every BundleObj still pending.
	/// </summary>
	private void ClickLoadAgain()
	{
		this.timeOut = false;
		foreach (BundleObj current in this.bundleObjs)
		{
			current.TimeOut();
		}
	}

	/// <summary>
	/// Tells GameUI_CallBack that the scene asset loading has finished.
	/// </summary>
	private void AllLoad()
	{
		GameUI_CallBack.Instance.LoadSceneAssetsOver();
	}
}
