/*
 * Lazy singleton whose GetPlayer loads the prefab Player/Role_ followed by the index, so 2 loads
 * Player/Role_2. It returns a new scene instance on every call.
 */
using UnityEngine;

//读取玩家角色模型

public class LoadPlayerModeCtrl
{
    private static LoadPlayerModeCtrl instance;

    public static LoadPlayerModeCtrl Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LoadPlayerModeCtrl();
            }
            return instance;
        }
    }

    //角色序号 → 模型名
    public GameObject GetPlayer(int index)
    {
        GameObject mode = (GameObject)Resources.Load("Player/Role_" + index, typeof(GameObject));
        return (GameObject)Object.Instantiate(mode);
    }
}
