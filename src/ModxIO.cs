using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloaded models, kept by name.
/// </summary>
public class ModxIO : HxSingleton<ModxIO>
{
    public Dictionary<string, GameObject> models = new Dictionary<string, GameObject>();

    public void Save(string model, GameObject obj)
    {
        models[model] = obj;
    }
}
