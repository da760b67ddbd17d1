using UnityEngine;
using System.Text.RegularExpressions;

public class Zenritro_Utils2018 : MonoBehaviour
{
    public static string[] localNotifList;

    void Start()
    {

    }

    public static void jarToast(string msgg, bool fortester = false, bool noEditorAlert = false)
    {
        if (!fortester)
        {
            jarclass("showUnityMsg", msgg);
        }
        else
        {
            if (GameConfigs2018.isTester)
            {
                jarclass("showUnityMsg", msgg);
            }
        }
        Debug.Log("jartoast=" + msgg);
    }

    public static void jarclass(string method, string msgg)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        jc.CallStatic(method, msgg);
        Debug.Log("JarClass Method=" + method + " LogMsg=" + msgg);
    }

    public static bool isGameInstalled(string gamePackageID)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        string isituninstalled = jc.CallStatic<string>("isInstalled", gamePackageID);

        if (isituninstalled == "true")
        {
            return true;
        }
        return false;
    }


    static void createLocalNotif(string message, string Titlee, long timeInMSecs)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        object[] temp = { message, Titlee, timeInMSecs };
        jc.CallStatic("createLocalNotification", temp);
    }

    public static string gameName = "Game 2018";
    public static string promoCode1 = "happy_2";
    public static string promoCode2 = "levels_4";
    public static string promoCode3 = "bribevia393_3";

    public static void StartLocalNotifications()
    {
        string purchasedDetails = "";
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        purchasedDetails = jc.CallStatic<string>("getLocalNotifValues");
        if (purchasedDetails != null)
        {
            if (purchasedDetails.Length > 1)
            {
                int coinsToaDD = 0;
                int.TryParse(Regex.Match(purchasedDetails, @"\d+").Value, out coinsToaDD);
                if (coinsToaDD > 0)
                {
                    Debug.Log("coins#######" + coinsToaDD);
                    GameConfigs2018.mee.SendMessage("AddCoinsCallBack", coinsToaDD);
                }
            }
        }

        jc.CallStatic("CancleAllLocalNotifs");
        createLocalNotif(localNotifList[Random.Range(0, 3)] + gameName, gameName, (long)(86400000)); // 1 day later
        createLocalNotif(localNotifList[Random.Range(0, 3)] + gameName, gameName, (long)(86400000 * 2)); // 2 day later
        createLocalNotif(localNotifList[Random.Range(0, 3)] + gameName, gameName, (long)(86400000 * 3)); // 3 day later
    }

    public string LocalIPAddress()
    {
        string localIPaddress = string.Empty;
        return localIPaddress;
    }

    public static  void ShowEditorAlert(string msg)
    {
    }

    public static void usePromoCode(string message)
    {
        Debug.Log("-->> promo is=" + promoCode1);
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        jc.CallStatic("showPromoCode", message, "xyzzyx");
    }

    public static void StartBelowWithTread()
    {
        System.Threading.Thread Thead = new System.Threading.Thread(ListenThread);
        Thead.IsBackground = false;
        Thead.Start();
    }

    public static void ListenThread()
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaObject pdOnGimbleRet = new AndroidJavaObject("java.lang.String", "some_string");
        int jniHash = pdOnGimbleRet.Call<int>("hashCode");
        Debug.Log(jniHash);
        AndroidJNI.DetachCurrentThread();
    }
}
