/*
 * Keeps inactive GameObjects in lists keyed by tag. Awake sets the static instance and starts
 * InitObjs, which waits half a second and then creates five copies of each prefab and hands each
 * copy to AddObj. AddObj hides and resets an object and files it under its tag. GetObj takes the
 * first pooled object for a tag or, when none is left, instantiates a prefab with that tag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {

    public static ObjectPool instance;

    public GameObject[] prefabs;

    private Dictionary<string, List<GameObject>> dics;

    private Vector3 initPosition;

    public Transform initTransform;

    /// <summary>
    /// Scratch list shared by AddObj and GetObj as the TryGetValue output.
    /// </summary>
    private List<GameObject> tempList;

	private void Awake()
	{
		instance=this;

		dics=new Dictionary<string, List<GameObject>>();

		StartCoroutine(InitObjs());

		// Pooled objects are parked at (1000,1000,1000); StartCoroutine runs InitObjs only up to
		// its first yield, so this is set before AddObj first runs.
		initPosition=Vector3.one*1000;
	}
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	    
	}

    IEnumerator InitObjs()
    {         
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < prefabs.Length; i += 1)
        {
            for (int j = 0; j < 5; j += 1)
            {
                GameObject obj = Instantiate(prefabs[i], initTransform.position, initTransform.rotation) as GameObject;

                AddObj(obj); 
            }

            // Yields once per prefab, spreading the five instantiations per prefab over frames.
            yield return 1;
        }

        yield return 1;
    }

    //向对象池添加对象
    public void AddObj(GameObject obj)
    {
        if (obj != null)
        {
            obj.SetActive(false);

            obj.transform.position = initPosition;

            obj.transform.rotation = Quaternion.identity;

            obj.transform.localScale = new Vector3(1, 1, 1);

            obj.transform.parent = initTransform;

            string tag = obj.tag;

            if (dics.TryGetValue(tag, out tempList))
            {
                tempList.Add(obj);
            }
            else
            {
                tempList = new List<GameObject>();
                tempList.Add(obj);
                dics.Add(tag, tempList);
            }
        }
    }

    //从对象池获得对象
    public GameObject GetObj(string tag)
    {
        GameObject gameObj;

        if (dics.TryGetValue(tag, out tempList) && tempList.Count>0)
        {         
            gameObj = tempList[0];

            // Removing it from the list hands it to the caller; it is still inactive, and it
            // returns to the pool through AddObj.
            tempList.Remove(gameObj);

            gameObj.transform.parent = null;

            return gameObj;
        }
        else
        {
            for (int i = 0; i < prefabs.Length; i += 1)
            {
                if (prefabs[i].CompareTag(tag))
                {
                    // Objects created here are not added to the pool until passed to AddObj; if no
                    // prefab has the tag, the method returns null.
                    gameObj = Instantiate(prefabs[i], initPosition, Quaternion.identity) as GameObject;
                    return gameObj;
                }
            }
        }

        return null;
    }

}
