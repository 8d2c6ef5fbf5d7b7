/// <summary>
/// A lazily created singleton that passes a GameErrorType to the global message box for display.
/// </summary>
public class ErrorProcess
{
    private static ErrorProcess instance;

    private ErrorProcess()
    {
    }

    public static ErrorProcess Instance
    {
        get
        {
            if (ErrorProcess.instance == null)
            {
                ErrorProcess.instance = new ErrorProcess();
            }
            return ErrorProcess.instance;
        }
    }

    /// <summary>
    /// The message box is opened through OpenAndInitCai with the given error; nothing else happens
    /// here.
    /// </summary>
    public void CheckError(GameErrorType error)
    {
        GameUI_MessageBox.g_messageBox.OpenAndInitCai(error);
    }
}
