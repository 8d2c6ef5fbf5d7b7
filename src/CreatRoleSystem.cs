/*
 * Runs role creation as a five-step state machine. StartCreatRole shows the root and enters step
 * 0, then Update calls Act on the current step every frame and, once it reports isOver, leaves it
 * and enters the next. After the last step it loads the City scene. SaveRoleInfo must run before
 * SetNickName, because the request sends the stored name, sex and role; a successful reply copies
 * them into GamePlayer data and ends the current step.
 */
using UnityEngine;

/// <summary>
/// 创建角色流程：依次运行第 1 到 5 步；保存昵称、性别、角色，向服务器创建角色，完成后进入主城。
/// </summary>
public class CreatRoleSystem : MonoBehaviour
{
    public static CreatRoleSystem Instance;

    // 创建角色的界面，开始前隐藏
    public GameObject root;
    public CreatRoleStepBase[] steps;

    public string NickName = string.Empty;
    private int sex;
    private int role;
    /// <summary>
    /// -1 means no step is running, and Update does nothing.
    /// </summary>
    private int stepIndex = -1;

    void Awake()
    {
        Instance = this;
    }

    public void StartCreatRole()
    {
        root.SetActive(true);
        EnterStep(0);
    }

    void Update()
    {
        if (stepIndex < 0)
        {
            return;
        }
        CreatRoleStepBase step = steps[stepIndex];
        step.Act();
        if (step.isOver)
        {
            step.DoBeforeLeaving();
            if (stepIndex + 1 < steps.Length)
            {
                EnterStep(stepIndex + 1);
            }
            else
            {
                // Reset before loading, so Update stops driving the finished steps.
                stepIndex = -1;
                Application.LoadLevel("City");
            }
        }
    }

    void EnterStep(int index)
    {
        stepIndex = index;
        steps[index].DoBeforeEntering();
    }

    public void SaveRoleInfo(string name, int sex, int role)
    {
        NickName = name;
        this.sex = sex;
        this.role = role;
    }

    // 创建角色请求：名字、性别、角色；成功的回复结束当前一步（第 4 步）
    public void SetNickName()
    {
        PostParam param = new PostParam(ServerUrlType.Login);
        param.AddPair("createRole");
        param.AddPairNeedCapeURL(NickName);
        param.AddPair(sex);
        param.AddPair(role);
        ServerHelper.Instance.Send(301, param, SetNickNameResponse);
    }

    void SetNickNameResponse(Response res)
    {
        // 名字被占用等错误已由 ErrorProcess 提示，留在本步重新起名
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            return;
        }
        GamePlayerData data = GamePlayer.Instance.data;
        data.name = NickName;
        data.sex = sex;
        data.role = role;
        steps[stepIndex].isOver = true;
    }
}
