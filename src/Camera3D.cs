/*
 * Holds the opening's 3D camera object and switches it on when Open is called.
 */
using UnityEngine;

//开场的3D相机，电影播完后打开

public class Camera3D : HxSingleMono<Camera3D>
{
    public GameObject cameraObj;

    public void Open()
    {
        cameraObj.SetActive(true);
    }
}
