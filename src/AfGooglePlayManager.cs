/*
 * Handles login and Google Play in-app billing on top of SDKPlatformBase. Init starts Google
 * billing and Facebook, then reports readiness to SDKManager. Login asks the server for the
 * device's bind status, shows the login-select UI and wires its button to EnLogin, which branches
 * by EnLoginType into guest, email, Facebook or register flows. The Parse-backed flows end in the
 * GetSession coroutine, which builds an SDKPackage from the current Parse session, hands it to
 * SDKServer.SDKLogin and saves the login type to PlayerPrefs. Each successful purchase is
 * consumed, and the consume event triggers a server request whose reply reaches SDKManager as a
 * PayNotify.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

using Parse;
using System.Threading.Tasks;
using Facebook;
using Facebook.MiniJSON;

public class AfGooglePlayManager : SDKPlatformBase
{
    /// <summary>
    /// Set in Start, not Awake, so it stays null until this component's first Start has run.
    /// </summary>
    public static AfGooglePlayManager Instance;

    bool isClickLoginBtn;

    string applicationID = "YOUR_PARSE_APPLICATION_ID";
    string dotnetKey = "YOUR_PARSE_DOTNET_KEY";
    /// <summary>
    /// License key handed to GoogleIAB.init by Init through InitEN.
    /// </summary>
    string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
    /// <summary>
    /// Holds the last order passed to Pay; it starts as an empty OrderInfo, so it is never null.
    /// </summary>
    OrderInfo orderInfo = new OrderInfo();

    /// <summary>
    /// ObjectId of the current Parse user. It is captured in FBAPICallback and again in GetSession
    /// before being sent as userId in the Facebook SDKPackage.
    /// </summary>
    string parseObjectid = string.Empty;

    void Awake()
    {
        // CHANNELID is copied from SDKManager.ins during Awake, so SDKManager.ins must already
        // exist when this component awakes.
        CHANNELID = SDKManager.ins.channelID;
    }

    void Start()
    {
        Instance = this;
    }

    public override void Init(string receiveObjName)
    {
        // The base Init runs with the receiver object name before billing and Facebook are
        // started.
        base.Init(receiveObjName);
        InitEN(key);
    }

    void InitEN(string key)
    {
        // Billing is started first, but the init callback to SDKManager waits only on FB.Init.
        // Billing support is reported separately through billingSupportedEvent or
        // billingNotSupportedEvent.
        GoogleIAB.init (key);

        FB.Init(InitENCallBack);
    }
    
    public void InitENCallBack()
    {
        Debug.Log("Init EN facebook CallBack ");
        SDKManager.ins.ReplyInitCallBack();
    }

    /// <summary>
    /// Subscribes each billing handler to the static GoogleIABManager events. OnDisable removes
    /// exactly the same set, so a disabled or destroyed component leaves no handler behind and
    /// enable/disable cycles never subscribe twice.
    /// </summary>
    void OnEnable()
    {
        // Listen to all events for illustration purposes

        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }


    void OnDisable()
    {
        // Remove all event handlers
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }
    
    /// <summary>
    /// Logs the order, lets the base class handle it, keeps it in orderInfo, then starts the Google
    /// purchase with the order id passed as PayAF's extra_data.
    /// </summary>
    public override void Pay(OrderInfo info)
    {
        NetworkGameObject.AddStr("Pay() info.productId:" + info.productId + " ---  info.orderId:" + info.orderId);
        base.Pay(info);
        orderInfo = info;
        NetworkGameObject.AddStr("Pay()  UNITY_ANDROID");
        PayAF(info.productId, info.orderId);
    }

    public override void Login()
    {
        base.Login();
        Debug.Log("AfGoogleManager Login()----enLoginType:" + GameUI_Title.Ins.loginSelect.enLoginType);
        
        // Login does not sign in directly. It asks the server for this device's bind status and
        // continues in EnSdkBindStatusHandler.
        ServerHelper.Instance.SDKRequestDeviceBindStatus(InitData.Instance.deviceId, new ResponseHandler(EnSdkBindStatusHandler));
    }
    
    void EnSdkBindStatusHandler(Response res)
    {
        // A reply value of "5" also sends a device registration request. Its result is only
        // logged, and the UI steps below run regardless.
        if (res.value == "5")
        {
            ServerHelper.Instance.RegistDevice(InitData.Instance.deviceId, new ResponseHandler(DeviceRegistCallBack));
        }

        Debug.Log("~~~~~~~~~~~~EnSdkBindStatusHandler~~~~~~~~~~~~" + res.value);
        // The raw status string is stored on GameUI_Title_LoginSelect for the select UI to read.
        GameUI_Title_LoginSelect.enSdkBindStatus = res.value;
        // Removing before adding keeps EnLogin registered once even if Login runs several times.
        // Without the removal, a single button click would start one login per earlier call.
        GameUI_Title.Ins.loginSelect.clickLoginBtCallBack -= EnLogin;
        GameUI_Title.Ins.loginSelect.clickLoginBtCallBack += EnLogin;
        // Switches the title screen from the login panel to the login-select panel.
        GameUI_Title.Ins.loginSelect.OpenUI(GameUIType.NONE);
        GameUI_Title.Ins.login.CloseUI(GameUIType.NONE);
    }
    
    void DeviceRegistCallBack(Response res)
    {
        Debug.Log("~~~~~~~~~~~~~~~~~~~~~DeviceRegistCallBack:" + res.value);
    }
    

    public void EnLogin()
    {
        isClickLoginBtn = true;
        Debug.Log("EnLogin()" + GameUI_Title.Ins.loginSelect.enLoginType);
        // The email and Facebook branches show the network-wait UI here, and their callbacks hide
        // it. Guest shows none. The register path shows it inside ParseRegistPlay, after its input
        // checks pass.
        switch (GameUI_Title.Ins.loginSelect.enLoginType)
        {
            case EnLoginType.GuestLogin:
                LoginEnGuest();
                break;

            case EnLoginType.EmailLogin:
                LoginEnEmail();
                GameUI_NetingEx.Ins.AppearNetingUI();
                break;

            // FackbookAutoLogin reuses an existing Facebook session, while FacebookLogin always
            // forces a fresh one.
            case EnLoginType.FackbookAutoLogin:
                LoginEnFB(true);
                GameUI_NetingEx.Ins.AppearNetingUI();
                break;

            case EnLoginType.FacebookLogin:
                LoginEnFB(false);
                GameUI_NetingEx.Ins.AppearNetingUI();
                break;

            case EnLoginType.Regist:
            case EnLoginType.RegistPlay:
                ParseRegistPlay();
                break;
        }
    }

    
    public void LoginEnEmail()
    {
        Debug.Log("login en version email");
        // Credentials come from the login-select labels. The continuation runs on the current
        // synchronization context, so its UI calls and StartCoroutine run on Unity's main thread.
        ParseUser.LogInAsync(GameUI_Title.Ins.loginSelect.nameLabel.text, GameUI_Title.Ins.loginSelect.passLabel.text).ContinueWith(t =>
        {
            if (t.IsFaulted || t.IsCanceled)
            {
                Debug.Log("Login was failed.");
                foreach (var e in t.Exception.InnerExceptions)
                {
                    ParseException error = (ParseException)e;
                    Debug.Log("ParseLogin: error message " + error.Message);
                    NetworkGameObject.AddStr("ParseLogin: error message " + error.Message);
                    Debug.Log("ParseLogin: error code: " + error.Code);
                    NetworkGameObject.AddStr("ParseLogin: error Code " + error.Code);
                }

                // On failure the wait UI is hidden and a centred confirm dialog reports it.
                GameUI_NetingEx.Ins.HideNetingUI();
                GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, "Login was failed.");
                GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            }
            else
            {
                Debug.Log("Login was successful.");
                // On success GetSession fetches the Parse session and sends it to the game server
                // as an email login.
                StartCoroutine("GetSession", EnLoginType.EmailLogin);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
    }

    /// <summary>
    /// Same flow as LoginEnEmail, but with credentials from the register panel. ParseRegistPlay
    /// calls it after a successful sign-up, and the session is reported as EmailLogin too.
    /// </summary>
    public void LoginEnRegistPlay()
    {
        string nameStr = GameUI_Title.Ins.regist.nameLabel.text;
        string passStr = GameUI_Title.Ins.regist.passLabel.text;
        ParseUser.LogInAsync(nameStr, passStr).ContinueWith(t =>
        {
            if (t.IsFaulted || t.IsCanceled)
            {
                Debug.Log("Login was failed.");
                foreach (var e in t.Exception.InnerExceptions)
                {
                    ParseException error = (ParseException)e;
                    Debug.Log("ParseLogin: error message " + error.Message);
                    NetworkGameObject.AddStr("ParseLogin: error message " + error.Message);
                    Debug.Log("ParseLogin: error code: " + error.Code);
                    NetworkGameObject.AddStr("ParseLogin: error Code " + error.Code);
                }

                GameUI_NetingEx.Ins.HideNetingUI();
                GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, "Login was failed.");
                GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            }
            else
            {
                Debug.Log("Login was successful.");
                StartCoroutine("GetSession", EnLoginType.EmailLogin);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
    }
    
    public void LoginEnGuest()
    {
        // The guest path sends the SDK login with the device id immediately, without waiting for
        // the Parse sign-up below. It also saves the device id as both the stored name and the
        // stored password.
        SDKPackage data = new SDKPackage();
        data.enLoginType = EnLoginType.GuestLogin;
        
        data.uuId = InitData.Instance.deviceId;
        data.platformType = ((int)SDKPlatformType.ENGOOGLEPLAY).ToString();
        SDKServer.Ins.SDKLogin(data);
        
        SDKManager.ins.userInfo.uuId = InitData.Instance.deviceId;
        // Guest saves login type 0; GetSession saves 2 for Facebook and 3 for email.
        PlayerPrefs.SetInt(EnLoginPrefer.EnLoginType.ToString(), 0);
        PlayerPrefs.SetString(EnLoginPrefer.EnLoginName.ToString(), data.uuId);
        PlayerPrefs.SetString(EnLoginPrefer.EnLoginPass.ToString(), data.uuId);

        Debug.Log("login en version guest");
        // A random 32-hex-character password (Guid format "N") is made once and kept in
        // PlayerPrefs. Later guest logins on this device reuse the same Parse password.
        string guestPass = PlayerPrefs.GetString("EnLoginGuestPass");
        if (string.IsNullOrEmpty(guestPass))
        {
            guestPass = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString("EnLoginGuestPass", guestPass);
        }
        var user = new ParseUser()
        {
            Username = InitData.Instance.deviceId, 
            Password = guestPass
        };

        // These continuations have no synchronization context and only write logs. A continuation
        // runs once its task has finished, and IsCompleted is true for faulted and cancelled tasks
        // too, so the login below is attempted even when sign-up fails.
        user.SignUpAsync().ContinueWith(t =>
        {
            if (t.IsCompleted)
            {
                Debug.Log("LoginEnGuest SignUpAsync was successful.");

                ParseUser.LogInAsync(InitData.Instance.deviceId, guestPass).ContinueWith(t2 =>
                {
                    if (t2.IsFaulted || t2.IsCanceled)
                    {
                        foreach (var e in t2.Exception.InnerExceptions)
                        {
                            ParseException error = (ParseException)e;
                            Debug.Log("LoginEnGuest Login failed: error message " + error.Message + ", code: " + error.Code);
                        }
                    }
                    else
                    {
                        Debug.Log("LoginEnGuest Login was successful.");
                    }
                });
            }
            else
            {
                foreach (var e in t.Exception.InnerExceptions)
                {
                    ParseException error = (ParseException)e;
                    Debug.Log("ParseLogin: error message " + error.Message);
                    Debug.Log("ParseLogin: error code: " + error.Code);
                }
            }
        });
    }

    public void LoginEnFB(bool isAutoLogin)
    {
        Debug.Log("Login En FB");

        // An auto login with a live Facebook session goes straight to ParseLogin. Otherwise
        // Facebook login is requested with the email permission. A manual login first logs out any
        // existing session, so a fresh Facebook login is always made.
        if (isAutoLogin)
        {
            if (FB.IsLoggedIn)
            {
                StartCoroutine("ParseLogin");
            }
            else
            {
                FB.Login("email", LoginENFacebookCallBack);
            }
        }
        else
        {
            if (FB.IsLoggedIn)
            {
                FB.Logout();
            }
            FB.Login("email", LoginENFacebookCallBack);
        }
    }

    /// <summary>
    /// Only opens the register screen. The sign-up itself happens in ParseRegistPlay, which is
    /// reached through EnLogin.
    /// </summary>
    public void LoginEnRegister()
    {
        Debug.Log("Login En Register");
        GameUI_Title.Ins.ClickRegisterBt();
    }

    public void LoginENFacebookCallBack(FBResult result)
    {
        Debug.Log("facebook login call back");
        // Success is judged by FB.IsLoggedIn, not by the result. The parsed user_id and
        // access_token are only logged; ParseLogin reads FB.UserId and FB.AccessToken itself.
        if (FB.IsLoggedIn)
        {
            Dictionary<string, object> dict = Json.Deserialize(result.Text) as Dictionary<string, object>;

            Dictionary<string, string> dictResult = new Dictionary<string, string>();

            dictResult["user_id"] = getDataValueForKey(dict, "user_id");
            dictResult["access_token"] = getDataValueForKey(dict, "access_token");
            Debug.Log("----FBLoginCallback------user_id:" + dictResult["user_id"]);
            
            StartCoroutine("ParseLogin");
        }
        else
        {
            // A cancelled or failed Facebook login just hides the wait UI that EnLogin showed.
            GameUI_NetingEx.Ins.HideNetingUI();
            Debug.Log("Facebook cancelled login");
        }
    }

    /// <summary>
    /// 使用facebook账号获取用户信息并以此登陆Parse
    /// </summary>
    IEnumerator ParseLogin()
    {
        // Polls the Parse Facebook login task once per frame, because the coroutine cannot await
        // it. The Facebook user id and access token are passed, with DateTime.Now as the date
        // argument.
        if (FB.IsLoggedIn)
        {
            Debug.Log("-----------ParseFacebookUtils---FB.UserId:" + FB.UserId + "---------DateTime.Now:"+ DateTime.Now);
            Task<ParseUser> loginTask = ParseFacebookUtils.LogInAsync(FB.UserId, FB.AccessToken, DateTime.Now);
            while (!loginTask.IsCompleted)
            {
                yield return null;
            }

            if (!loginTask.IsFaulted && !loginTask.IsCanceled)
            {
                Debug.Log("-----------loginTask.Result.ObjectId---" + loginTask.Result.ObjectId + "-...------CurrentUser id----" + ParseUser.CurrentUser.ObjectId);
            }

            // On failure only the wait UI is hidden. Unlike the email path, no dialog is shown.
            if (loginTask.IsFaulted || loginTask.IsCanceled)
            {
                foreach (var e in loginTask.Exception.InnerExceptions)
                {
                    ParseException error = (ParseException)e;
                    Debug.Log("ParseLogin: error message " + error.Message);
                    NetworkGameObject.AddStr("ParseLogin: error message " + error.Message);
                    Debug.Log("ParseLogin: error code: " + error.Code);
                    NetworkGameObject.AddStr("ParseLogin: error Code " + error.Code);
                }
              
                GameUI_NetingEx.Ins.HideNetingUI();

                foreach (var e in loginTask.Exception.InnerExceptions)
                {
                    ParseException error = (ParseException)e;
                    Debug.Log("ParseLogin: error message " + error.Message);
                    Debug.Log("ParseLogin: error code: " + error.Code);
                }
            }
            else
            {
                Debug.Log("parse fb login success");
                // On success the flow continues by requesting the Facebook profile; FBAPICallback
                // then starts GetSession.
                FB.API("/me", HttpMethod.GET, FBAPICallback);
            }
        }
    }
    void QueryAF()
    {
    }

    /// <summary>
    /// get FaceBookkey
    /// </summary>
    /// <param name="dict"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    string getDataValueForKey(Dictionary<string, object> dict, string key)
    {
        // Returns the value for key as a string, or an empty string when the key is absent. For
        // example, a dictionary without "name" gives "". The value must already be a string,
        // because the direct cast does not convert other types.
        object objVal;
        if (dict.TryGetValue(key, out objVal))
            return (string)objVal;
        else
            return string.Empty;
    }
    /// <summary>
    /// 获取会话
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    IEnumerator GetSession(EnLoginType type)
    {
        // Started by name through StartCoroutine, so the single EnLoginType argument arrives as
        // type. The current-session task is polled once per frame.
        Task<ParseSession> parseSessionTask = ParseSession.GetCurrentSessionAsync();
        Debug.Log("IEnumerator GetSession(EnLoginType type) " + type);
        
        while (!parseSessionTask.IsCompleted)
        {
            yield return 1;
        }

        // The wait UI is hidden as soon as the task ends, whether or not it succeeded.
        GameUI_NetingEx.Ins.HideNetingUI();

        if (parseSessionTask.IsCompleted)
        {
            Debug.Log("parseSessionTask.IsCompleted ");

            try
            {

                // Reading Result on a faulted task throws AggregateException, which the catch
                // below turns into a failure dialog.
                ParseSession session = parseSessionTask.Result;    
                
                if (session != null )
                {
                    // Only FacebookLogin and EmailLogin build an SDKPackage; any other type ends
                    // here without a server login.
                    if (type == EnLoginType.FacebookLogin)
                    {
                        SDKPackage data = new SDKPackage();
                        data.enLoginType = EnLoginType.FacebookLogin;
                        
                        data.uuId = InitData.Instance.deviceId;
                        // Facebook logins are identified to the server by the Parse user's
                        // ObjectId and the session token.
                        parseObjectid = ParseUser.CurrentUser.ObjectId;
                        data.userId = parseObjectid;
                        data.platformType = ((int)SDKPlatformType.ENGOOGLEPLAY).ToString();
                        data.sessionOrToken = session.SessionToken;
                        
                        SDKManager.ins.userInfo.userId = parseObjectid;

                        SDKServer.Ins.SDKLogin(data);
                        PlayerPrefs.SetInt(EnLoginPrefer.EnLoginType.ToString(), 2);
                        Debug.Log("----Parse session------objectId:" + parseObjectid);
                    }
                    else if (type == EnLoginType.EmailLogin)
                    {
                        SDKPackage data = new SDKPackage();
                        data.enLoginType = EnLoginType.EmailLogin;
                        
                        data.uuId = InitData.Instance.deviceId;
                        // The login-select name is sent as both email and userName. Adding it to
                        // an empty string turns a null userNameStr into "".
                        string userEmail = string.Empty + GameUI_Title.Ins.loginSelect.userNameStr;
                        data.email = userEmail;
                        data.userName = userEmail;
                        data.sessionOrToken = session.SessionToken;
                        data.platformType = ((int)SDKPlatformType.ENGOOGLEPLAY).ToString();

                        SDKServer.Ins.SDKLogin(data);
                        SDKManager.ins.userInfo.uuId = InitData.Instance.deviceId;

                        Debug.Log("----userEmail:" + data.email + "------username:" + data.userName);
                        PlayerPrefs.SetInt(EnLoginPrefer.EnLoginType.ToString(), 3);
                        PlayerPrefs.SetString(EnLoginPrefer.EnLoginPass.ToString(), GameUI_Title.Ins.loginSelect.userPasswordStr);
                        PlayerPrefs.SetString(EnLoginPrefer.EnLoginName.ToString(), userEmail);
                    }
                }
                else
                {
                    Debug.Log("session is null");
                }
            }
            catch (AggregateException e)
            {
                Debug.Log(e.Message);
                GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, "Login was failed.");
                GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            }
        }
    }

    /// <summary>
    /// Ends both the Facebook and the Parse sessions; FBAPICallback calls it when the profile
    /// request fails.
    /// </summary>
    void ParseFBLogout()
    {
        Debug.Log("ParseFBLogout()");
        FB.Logout();
        ParseUser.LogOut();
    }

    private void FBAPICallback(FBResult result)
    {
        // A profile error logs out of both services and stops the flow before GetSession can run.
        if (!string.IsNullOrEmpty(result.Error))
        {
            Debug.Log("FBAPICallback: Error getting user info: + " + result.Error);
            ParseFBLogout();
            return;
        }
        else
        {
            Debug.Log("FBAPICallback: success");
            Dictionary<string, object> dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
            
            Dictionary<string, string> dictResult = new Dictionary<string, string>();//account
            dictResult["facebookId"] = getDataValueForKey(dict, "id");
            dictResult["name"] = getDataValueForKey(dict, "name");
            // The Facebook display name replaces the saved login name and the text of the name
            // label.
            PlayerPrefs.SetString(EnLoginPrefer.EnLoginName.ToString(), dictResult["name"]);//显示FaceBook账号的用户昵称
            GameUI_Title.Ins.loginSelect.nameLabel.text = dictResult["name"];
            
            Debug.Log("StartCoroutine  GetSession");
            parseObjectid = ParseUser.CurrentUser.ObjectId;

            StartCoroutine("GetSession", EnLoginType.FacebookLogin);
        }
    }

    /// <summary>
    /// 根据玩家注册的账户密码 进入游戏 
    /// </summary>
    public void ParseRegistPlay()
    {
        // An empty name, or password fields that differ, shows a dialog and returns before any
        // saving or network work.
        string nameStr = GameUI_Title.Ins.regist.nameLabel.text;
        string passStr = GameUI_Title.Ins.regist.passLabel.text;
        if (string.IsNullOrEmpty(nameStr))
        {
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, "Please input email.");
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            return;
        }

        if (passStr != GameUI_Title.Ins.regist.passAgainLabel.text)
        {
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, "Passwords do not match.");
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            return;
        }

        GameUI_NetingEx.Ins.AppearNetingUI();
        // The credentials are copied to the login-select panel and PlayerPrefs before sign-up, so
        // they are kept even if sign-up fails.
        GameUI_Title.Ins.loginSelect.userNameStr = nameStr;
        GameUI_Title.Ins.loginSelect.userPasswordStr = passStr;
        GameUI_Title.Ins.loginSelect.nameLabel.text = nameStr;
        GameUI_Title.Ins.loginSelect.passLabel.text = passStr;

        //记录注册的用户名和密码
        PlayerPrefs.SetString(EnLoginPrefer.EnLoginName.ToString(), nameStr);
        PlayerPrefs.SetString(EnLoginPrefer.EnLoginPass.ToString(), passStr);
        PlayerPrefs.SetString("EnLoginEmailName", nameStr);
        PlayerPrefs.SetString("EnLoginEmailPass", passStr);
        if (GameUI_Title.Ins.regist.passLabel.text == GameUI_Title.Ins.regist.passAgainLabel.text)
        {
            // The entered name is used as both the Parse username and the email.
            var user = new ParseUser()
            {
                Username = GameUI_Title.Ins.regist.nameLabel.text, Password = GameUI_Title.Ins.regist.passLabel.text, Email = GameUI_Title.Ins.regist.nameLabel.text
            };

            // On success the register panel closes, the select panel opens and LoginEnRegistPlay
            // logs in with the same credentials. On failure only the wait UI is hidden.
            user.SignUpAsync().ContinueWith(t =>
            {
                if (!t.IsFaulted && !t.IsCanceled)
                {
                    Debug.Log("ParseRegistPlayBtn() SignUp complete");
                    GameUI_Title.Ins.regist.CloseUI(GameUIType.NONE);
                    GameUI_Title.Ins.loginSelect.OpenUI(GameUIType.NONE);

                    LoginEnRegistPlay();
                }
                else
                {
                    Debug.Log("ParseRegistPlayBtn() SignUp failed");
                    GameUI_NetingEx.Ins.HideNetingUI();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }

    void PayAF(string productId, string extra_data)
    {
        NetworkGameObject.AddStr("PayAF()  productId:" + productId);
        // A null or empty product id starts no purchase, and nothing reports that back to the
        // caller.
        if (productId != null && productId != string.Empty)
        {
            GoogleIAB.purchaseProduct(productId, extra_data);
        }
    }

    // Listen to all events for illustration purposes
    private void billingSupportedEvent()
    {
        NetworkGameObject.AddStr("-------------billingSupportedEvent-------------------");
        Debug.Log("billingSupportedEvent");
        
        NetworkGameObject.AddStr("--------billingSupportedEvent----------");

    }

    /// <summary>
    /// Queries Google inventory for the given SKUs; a null list is ignored.
    /// queryInventorySucceededEvent then consumes any owned purchases.
    /// </summary>
    public void AfGooglePlayManagerQueryInventory(List<string> googleStoreList)
    {
        if (googleStoreList != null)
        {
            string [] googlestr = googleStoreList.ToArray();
            GoogleIAB.queryInventory(googlestr);
        }
    }

    private void billingNotSupportedEvent(string error)
    {
        NetworkGameObject.AddStr("-------------billing NOT SupportedEvent-------------------");
        Debug.Log("billingNotSupportedEvent: " + error);
        NetworkGameObject.AddStr("-----------billing NOT SupportedEvent---------");

    }
    
    private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        NetworkGameObject.AddStr(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        NetworkGameObject.AddStr("queryInventorySucceededEvent. total purchases: " + purchases.Count + "   , total skus:" + skus.Count);
        
        // Every owned purchase returned is consumed. For example, two owned SKUs give a
        // two-element ids array for consumeProducts, and each consume success arrives through
        // consumePurchaseSucceededEvent.
        if (purchases.Count > 0)
        {
            string[] ids = new string[purchases.Count];

            for (var i = 0; i < purchases.Count; i++)
            {
                ids[i] = purchases[i].productId;
            }

            GoogleIAB.consumeProducts(ids);
        }
    }
    
    private void queryInventoryFailedEvent(string error)
    {
        NetworkGameObject.AddStr("queryInventoryFailedEvent: " + error);
        Debug.Log("queryInventoryFailedEvent: " + error);
    }
    
    private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        NetworkGameObject.AddStr("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData);
        Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
    }
    
    private void purchaseSucceededEvent(GooglePurchase purchase)
    {
        NetworkGameObject.AddStr("purchaseSucceededEvent: " + purchase);
        Debug.Log("purchaseSucceededEvent: " + purchase);
        // A purchase is consumed right away. The server is contacted only after the consume
        // succeeds, in consumePurchaseSucceededEvent.
        GoogleIAB.consumeProduct(purchase.productId);    
    }
    
    /// <summary>
    /// Purchase failures are only logged; nothing is reported to SDKManager.
    /// </summary>
    private void purchaseFailedEvent(string error, int response)
    {
        NetworkGameObject.AddStr("purchaseFailedEvent: " + error);
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
    }
    
    private void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        NetworkGameObject.AddStr("consumePurchaseSucceededEvent: " + purchase);
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);

        // The consumed purchase is sent to the game server, and RequestGooglePayCallBack handles
        // the reply.
        ServerHelper.Instance.RequestGooglePay(purchase, new ResponseHandler(RequestGooglePayCallBack));
    }


    public void RequestGooglePayCallBack(Response res)
    {
        NetworkGameObject.AddStr("RequestGooglePayCallBack: " + res);
        Debug.Log("RequestGooglePayCallBack: " + res);

        // The reply JSON is read as MyCtrl and copied into a single PayNotify. Score comes from
        // the current charge gift, and orderId comes from ServerHelper's stored Google order id
        // rather than from orderInfo.
        MyCtrl payResult = JsonUtil.DeserializeObject<MyCtrl>(res.value);
        //第三方充值钻石余额记录
        PayNotify payNotify = new PayNotify();
        payNotify.gem = payResult.gems;
        payNotify.vipCharge = payResult.vipCharge;
        payNotify.vipLevel = payResult.vipLevl;
        payNotify.score = ServerActivities.Instance.chargeGift.score;//第三方充值额度获得的积分 
        payNotify.orderId = ServerHelper.Instance.googleOrderId;
        List<PayNotify> payNotifyList = new List<PayNotify>();
        payNotifyList.Add(payNotify);
        SDKManager.ins.PayNotifyCallBack(payNotifyList);
    }

    /// <summary>
    /// Consume failures are only logged, so no server request is made for that purchase.
    /// </summary>
    private void consumePurchaseFailedEvent(string error)
    {
        NetworkGameObject.AddStr("consumePurchaseFailedEvent: " + error);
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }

}

public class PurchaseCheck
{
    public string orginalJson;
    public string productId;
    public string sign;

    public int status;
}

/// <summary>
/// Shape of the server reply read in RequestGooglePayCallBack; gems, vipCharge and vipLevl feed the
/// PayNotify.
/// </summary>
public class MyCtrl
{
    public int status;
    public int gems;
    public int vipLevl;
    public int vipCharge;
}
