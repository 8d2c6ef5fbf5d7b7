/*
 * Turns a target a quarter turn about Y when this object's trigger touches a collider tagged
 * "City". Once that turn finishes, it puts point one unit along the target's new facing and turns
 * point's parent a quarter turn. RotateCamera starts an iTween rotation. Its completion message
 * calls RotateOnComplete on this object. ResetPointPos uses the same angle-to-direction mapping
 * but leaves the parent alone. Start stores the component in the static instance.
 */
using UnityEngine;

public class CityCameraRotate : MonoBehaviour
{
    public static CityCameraRotate instance;
    public Transform rotateTarget;
    public GameObject point;

    //镜头到达边界时触发
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "City")
        {
            // RotateCamera is private and this is its only call, so every contact steps the target
            // by -90 degrees.
            RotateCamera(-1);
        }
    }
    void Start()
    {
        instance = this;
    }
    /// <summary>
    /// 执行准备工作后以转镜头
    /// </summary>
    /// <param name="dir">方向: -1左 || 1右</param>
    void RotateCamera(int dir)
    {
        // The current angle is rounded to a whole degree before adding the step: 269.9 gives 270 - 90 = 180.
        int y = Mathf.RoundToInt(this.rotateTarget.transform.localRotation.eulerAngles.y) + dir * 90;
        // The target y can drop below zero (0 - 90 = -90). The tween still goes there, and
        // eulerAngles reads the result back as 270. RotateOnComplete is found by name on
        // oncompletetarget, so renaming the method breaks the callback.
        iTween.RotateTo(this.rotateTarget.gameObject,
            iTween.Hash("y", y,
                    "time", 0.5,
                    "easetype", iTween.EaseType.easeInOutSine,

                    "oncomplete", "RotateOnComplete",
                    "oncompletetarget", gameObject,
                    "oncompleteparams", y));
    }
    void RotateOnComplete(int angle)
    {
        // v stays zero if the angle is more than 5 degrees from every quarter turn, which puts
        // point at its parent's origin.
        Vector3 v = Vector3.zero;
        float currentAngle = rotateTarget.transform.localRotation.eulerAngles.y;
        // Euler angles run 0 to 360, so forward is near 0 or near 360 (like 358).
        if (Mathf.Abs(currentAngle) <= 5f || Mathf.Abs(currentAngle - 360) <= 5f)
        {
            v = new Vector3(0, 0, 1);
        }
        else if (Mathf.Abs(currentAngle - 270) <= 5f)
        {
            v = new Vector3(-1, 0, 0);
        }
        else if (Mathf.Abs(currentAngle - 90) <= 5f)
        {
            // Each vector is forward (0,0,1) turned by that angle about Y: at 90 degrees forward
            // becomes (1,0,0), and at 270 it becomes (-1,0,0).
            v = new Vector3(1, 0, 0);
        }
        else if (Mathf.Abs(currentAngle - 180) <= 5f)
        {
            v = new Vector3(0, 0, -1);
        }
        else
        {
            Debug.LogError("error : RotateCamera!");
        }

        point.transform.localPosition = v;
        // The parent gains +90 on every completed turn, while each trigger step turns the target
        // by -90.
        point.transform.parent.localRotation = Quaternion.Euler(new Vector3(0f, point.transform.parent.localRotation.eulerAngles.y + 90f, 0f));
    }

    /// <summary>
    /// Uses the same mapping as RotateOnComplete but does not turn point's parent, so it can
    /// realign point without adding another 90 degrees.
    /// </summary>
    public void ResetPointPos()
    {
        Vector3 v = Vector3.zero;
        float currentAngle = rotateTarget.transform.localRotation.eulerAngles.y;
        if (Mathf.Abs(currentAngle) <= 5f || Mathf.Abs(currentAngle - 360) <= 5f)
        {
            v = new Vector3(0, 0, 1);
        }
        else if (Mathf.Abs(currentAngle - 270) <= 5f)
        {
            v = new Vector3(-1, 0, 0);
        }
        else if (Mathf.Abs(currentAngle - 90) <= 5f)
        {
            v = new Vector3(1, 0, 0);
        }
        else if (Mathf.Abs(currentAngle - 180) <= 5f)
        {
            v = new Vector3(0, 0, -1);
        }
        else
        {
            Debug.LogError("error : RotateCamera!");
        }

        point.transform.localPosition = v;
    }
}
