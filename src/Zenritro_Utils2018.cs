/*
 * Static helpers that call static methods on an Android Java class through AndroidJavaClass:
 * toasts, install checks, local notifications and a promo-code prompt. StartLocalNotifications
 * reads a pending notification payload for a coin reward, then cancels and reschedules
 * notifications for one, two and three days ahead. localNotifList must be assigned beforehand with
 * at least three entries.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class Zenritro_Utils2018 : MonoBehaviour
{
    public static string[] localNotifList;

    void Start()
    {

    }

    /// <summary>
    /// When fortester is true, the toast appears only if GameConfigs2018.isTester is set; the log
    /// line is written either way.
    /// </summary>
    public static void jarToast(string message, bool fortester = false, bool noEditorAlert = false)
    {
        if (!fortester)
        {
            jarclass("showUnityMsg", message);
        }
        else
        {
            if (GameConfigs2018.isTester)
            {
                jarclass("showUnityMsg", message);
            }
        }
        Debug.Log("jartoast=" + message);
    }

    /// <summary>
    /// Each call builds a new AndroidJavaClass and invokes a static method that takes one string.
    /// </summary>
    public static void jarclass(string method, string message)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        jc.CallStatic(method, message);
        Debug.Log("JarClass Method=" + method + " LogMsg=" + message);
    }

    public static bool isGameInstalled(string gamePackageID)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        string installed = jc.CallStatic<string>("isInstalled", gamePackageID);

        // The Java side answers with a string, so only an exact "true" counts as installed.
        if (installed == "true")
        {
            return true;
        }
        return false;
    }


    /// <summary>
    /// timeInMSecs is in milliseconds: 86400000 is 24 × 60 × 60 × 1000, one day.
    /// </summary>
    static void createLocalNotif(string message, string title, long timeInMSecs)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        jc.CallStatic("createLocalNotification", message, title, timeInMSecs);
    }

    public static string gameName = "Game 2018";
    public static string promoCode1 = "happy_2";
    public static string promoCode2 = "levels_4";
    public static string promoCode3 = "bribevia393_3";

    public static void StartLocalNotifications()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        string notificationValues = jc.CallStatic<string>("getLocalNotifValues");
        if (notificationValues != null)
        {
            // Takes the first run of digits in the payload. For a value such as "bonus 250 coins",
            // coinsToAdd becomes 250 and is sent to AddCoinsCallBack. A payload without digits
            // parses to 0, and nothing is added.
            if (notificationValues.Length > 1)
            {
                int coinsToAdd = 0;
                int.TryParse(Regex.Match(notificationValues, @"\d+").Value, out coinsToAdd);
                if (coinsToAdd > 0)
                {
                    Debug.Log("coins#######" + coinsToAdd);
                    GameConfigs2018.mee.SendMessage("AddCoinsCallBack", coinsToAdd);
                }
            }
        }

        // Existing notifications are cancelled first so that repeated calls don't stack copies.
        jc.CallStatic("CancleAllLocalNotifs");
        // Random.Range(0, 3) with ints returns 0, 1 or 2, so only the first three messages are
        // ever picked.
        createLocalNotif(localNotifList[Random.Range(0, 3)] + gameName, gameName, 86400000); // 1 day later
        createLocalNotif(localNotifList[Random.Range(0, 3)] + gameName, gameName, 86400000 * 2); // 2 day later
        createLocalNotif(localNotifList[Random.Range(0, 3)] + gameName, gameName, 86400000 * 3); // 3 day later
    }

    public string LocalIPAddress()
    {
        string localIPaddress = string.Empty;
        return localIPaddress;
    }

    public static  void ShowEditorAlert(string msg)
    {
    }

    /// <summary>
    /// Logs promoCode1 whatever message holds, then asks the Java side to show the promo-code
    /// prompt.
    /// </summary>
    public static void usePromoCode(string message)
    {
        Debug.Log("-->> promo is=" + promoCode1);
        AndroidJavaClass jc = new AndroidJavaClass("com.example.passmsg.MainActivity");
        jc.CallStatic("showPromoCode", message, "xyzzyx");
    }

    /// <summary>
    /// Runs ListenThread on a foreground thread rather than on Unity's main thread.
    /// </summary>
    public static void StartBelowWithTread()
    {
        System.Threading.Thread thread = new System.Threading.Thread(ListenThread);
        thread.IsBackground = false;
        thread.Start();
    }

    /// <summary>
    /// A thread Unity didn't create must attach to the JVM before any Java call and detach
    /// afterwards.
    /// </summary>
    public static void ListenThread()
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", "some_string");
        int jniHash = javaString.Call<int>("hashCode");
        Debug.Log(jniHash);
        AndroidJNI.DetachCurrentThread();
    }
}
