/*
 * Bridges the game to its Android host activity for billing, ads, daily bonus, notifications,
 * toasts, sharing and analytics events, and turns purchase and ad callbacks into in-game rewards.
 * Awake keeps one Platform alive across scenes, creates the ZALDATO.GalriTraUtils helper, then
 * looks up the Unity player's current activity and asks it to set up billing. Almost every static
 * method goes through the shared currentActivity and, when it is null (always so in debug builds),
 * does nothing or returns a fallback. Update polls the activity until the fake loading screen may
 * close, then shows an interstitial on every launch except the first.
 */
using UnityEngine;
using System.Collections;
using System;
using IO = System.IO;

public class Platform : MonoBehaviour
{
    /// <summary>
    /// Single kept instance, set by Awake or by the Instance getter and cleared in
    /// OnApplicationQuit.
    /// </summary>
    private static Platform _instance;
    /// <summary>
    /// Frames counted by Update while the fake loading screen is still up.
    /// </summary>
    private int timecount;
    /// <summary>
    /// Set once by Init and shared by all static bridge calls; null in debug builds or before Init
    /// runs.
    /// </summary>
    public static AndroidJavaClass jc;
    public static AndroidJavaObject currentActivity;

    public static string[] notification = new string[]{
        "Enemy is coming! Ready for fight!",
        "Your power is full, don't waste it!",
        "Hey! Take these daily reward!",
        "Hey soldier! New mission! Don't be lazy!"
    };

    /// <summary>
    /// Product ids matched by position: indices 0–5 grant coins, 6–11 grant diamonds, and 12–13 go
    /// to the sale store.
    /// </summary>
    public static string[] coinSkus = new string[]{    "coin_199",
                "coin_499",
                "coin_999",
                "coin_1999",
                "coin_4999",
                "coin_9999",
                "gold_199",
                "gold_499",
                "gold_999",
                "gold_1999",
                "gold_4999",
                "gold_9999",
                "sale_499",
                "sale_999"};

	/// <summary>
	/// Reward amounts for the first twelve entries of coinSkus, by the same index; the sale ids
	/// have no entry here and are never looked up in this array.
	/// </summary>
	public static int[]  coinCount = new int[] {    
                5000,
                13000,                
                30000,
                65000,
                170000,
                350000,
                50,
                130,
                300,
                650,
                1700,
                3500,};

	public static bool[] adsFree = new bool[]{
        false,
        true,
        true,
        true,
        true,
        true,
        false,
        true,
        true,
        true,
        true,
        true,
        true,
        true};

	/// <summary>
	/// Finds the purchased id in coinSkus and pays out by its index, e.g. "coin_999" is index 2 and
	/// adds 30000 money, "gold_499" is index 7 and adds 130 diamonds, "sale_999" is index 13 and
	/// calls ForSaleGive(13). An unknown or null id changes nothing.
	/// </summary>
	public void OnPurchaseSuccess(string skuId)
    {
        if(skuId == null) return;

        for(int i = 0;i < coinSkus.Length; ++i)
        {
            if(skuId.Equals(coinSkus[i]))
            {	            
                if ( i < 6 )
                {
                    //金币
                    MenuPlayerprefs.instance.AddMoney( coinCount[i], false );
                }
                else if ( i < 12 )
                {
                    //钻石
                    MenuPlayerprefs.instance.AddDiamod( coinCount[i], false );
                }
                else
                {
                    //特惠商店赠送
                    MenuPlayerprefs.instance.ForSaleGive( i );
                }
                // Runs for every matched purchase whatever its type, then reports the matched
                // index (not the id string) to the activity.
                MenuUIController.instance.chargeui.setAdfree();
                flurryEvent_onCharge(i);
               return;
            }
        }
    }
    /// <summary>
    /// Acts only while the back controller exists and its current state is the exit UI; otherwise
    /// the call is ignored.
    /// </summary>
    public void HideFullScreenSmallFromAndroid()
    {
        if(MenuBackController.instance != null)
        {
            if(MenuBackController.instance.curstate == MenuUIState.exitui)
            {
                MenuUIController.instance.exitui.setclosepos();
            }
        }
    }
   
    /// <summary>
    /// Returns the kept instance, else an existing Platform in the scene, else a new persistent
    /// GameObject with one added, so callers never get null.
    /// </summary>
    public static Platform Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (Platform) FindObjectOfType(typeof(Platform));
                if (_instance == null)
                {
                    _instance = new GameObject("Platform").AddComponent<Platform>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            
            return _instance;
        }
    }



	public static bool IsHaveshowFakeLoadingover = false;
	
	/// <summary>
	/// A second Platform returns before Init, so the helper object, the activity lookup and billing
	/// setup happen only for the kept instance.
	/// </summary>
	void Awake() {
		Debug.LogError("ZALDATO--Platform--Awake");
		if (_instance == null) {
			_instance = this;			
			DontDestroyOnLoad(this.gameObject);			
		} else if (_instance != this) {
			Destroy(this.gameObject);
			return;
		}
		GameObject singleton_managers = new GameObject("Singletons");
		singleton_managers.AddComponent<ZALDATO.GalriTraUtils>();
		Init ();
        CreateBilling();
	}

	/// <summary>
	/// Needs both more than 30 frames and a non-positive time left from the activity; in debug
	/// builds GetTimeLeft returns -1, so the screen closes on frame 31.
	/// </summary>
	void Update(){
		if(!IsHaveshowFakeLoadingover){
			timecount++;
			if(Platform.GetTimeLeft ()<=0 && timecount>30) {
				IsHaveshowFakeLoadingover=true;
				Platform.HideFakeLoading();
				// The key defaults to 1, so the first launch only stores 0 and skips the
				// interstitial, and every later launch shows it.
				if(PlayerPrefs.GetInt( "FirstEnterGame" , 1  ) != 1)
				{
					Platform.ShowFullScreenSmall ();
				}
				else
				{
					PlayerPrefs.SetInt( "FirstEnterGame" ,0);
				}
	
			}
		}


	}

    /// <summary>
    /// Leaves currentActivity null in debug builds, which turns every bridge call in this class
    /// into a no-op or fallback value.
    /// </summary>
    private void Init() {
        if (Debug.isDebugBuild) {
            currentActivity = null;
            return;
        }

        if (currentActivity == null) {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    //billing
    public void CreateBilling() {
        // Called from Awake right after Init, because it needs currentActivity to be set already.
        if (currentActivity != null) {
            currentActivity.Call("internalCreateBilling");
        }
    }

    public static void Billing(int id) {
        if (currentActivity != null) {
            currentActivity.Call("internalBilling", id);
        }
    }
    public static bool IsUnityAdsCanShow()
    {
        if (currentActivity != null)
        {            
            return currentActivity.Call < bool >("IsUnityAdsCanShow");   
        }
        return false;
    }

    /// <summary>
    /// Always reports ready, without asking the activity or the ad helper.
    /// </summary>
    public static bool IsUnityAdsReady()
    {
	    return true;
    }

    /// <summary>
    /// Always returns true, whatever the ad helper does with the request.
    /// </summary>
    public static bool ShowRewardVideoUnityAds()
    {
	    ZALDATO.GalriTraUtils.THIS.CallShowVideoReward(19);
      return true;
    }
    public void  UnityAdsReadyBack()
    {
         if( MenuUIController.instance != null && MenuUIController.instance.uplineui != null)
            {		
	               MenuUIController.instance.uplineui.ShowAdsBtn();		
	            }
    }
   
    /// <summary>
    /// Subscribed in OnEnable to the helper's rewarded-video event: enables the reward, records the
    /// ad view, then refreshes the ads button.
    /// </summary>
    public void  UnityAdsCallBack()
    {  
            MenuUIController.instance.enable_adreward();
            MenuPlayerprefs.SaveAdTimes();
            MenuUIController.instance.uplineui.ShowAdsBtn();
    }
    public static void ShowFeatureView() {
    }

    public static void HideFeatureView() {
    }

    public static bool IsFullScreenSmallReady() {
        if (currentActivity != null) {
            return currentActivity.Call<bool>("internalIsFulScreenSmallReady");
        }
        return false;
    }

    public static bool IsFullScreenSmallShowing() {
        if (currentActivity != null) {
            return currentActivity.Call<bool>("internalIsFullScreenSmallShowing");
        }
        return false;
    }
    public static void ShowFullScreenExitSmall()
    {
    }
    public static void ShowFullScreenSmall() {
	ZALDATO.GalriTraUtils.THIS.ShowAdsInterstitial();
    }

    public static void  HideFullScreenSmall() {
    }

    public static bool IsAdsFree() {
        if (currentActivity != null) {
            return currentActivity.Call<bool>("internalIsAdsFree");
        }
        return false;
    }

    public static void SetAdsFree() {
        Debug.LogError("ZALDATO--Platform-SetAdsFree");
        if (currentActivity != null) {
            currentActivity.Call("setAdsFree", true);
        }
    }
	
	/// <summary>
	/// Returns -1 without an activity, which lets Update treat the wait as already over.
	/// </summary>
	public static long GetTimeLeft() {
        if (currentActivity != null) {
            return currentActivity.Call<long>("internalGetTimeLeft");
        }
        return -1;
    }
	
	public static void HideFakeLoading() {
        if (currentActivity != null) {
            currentActivity.Call("internalHideFakeLoading");
        }
    }

    /// <summary>
    /// -1 means no activity was available, not an actual time.
    /// </summary>
    public static long GetServerTime() {
        if (currentActivity != null) {
            return currentActivity.Call<long>("internalGetServerTime");
        }
        return -1;
    }

    public static void ShowMoreGames() {
		Debug.LogError("ZALDATO--Platform--ShowMoreGames");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public static void Rating() {
        if (currentActivity != null) {
            currentActivity.Call("internalRating");
        }
    }

    //daily reward
    public static int GetBonusCount() {
        if (currentActivity != null) {
            return currentActivity.Call<int>("internalGetBonusCount");
        }
        return -1;
    }

    public static int GetBonusAlreadyGot() {
        if (currentActivity != null) {
            return currentActivity.Call<int>("internalGetBonusAlreadyGet");
        }
        return -1;
    }

    public static void SetBonusCount() {
        if (currentActivity != null) {
            currentActivity.Call("internalSetBonusCount");
        }
    }

    //system
    public static string GetPhoneModel() {
        if (currentActivity != null) {
            return currentActivity.Call<string>("getModel");
        }
        return string.Empty;
    }
	
	public static void ShareImage(string imagePath , string text , int extraData) {
        if (currentActivity != null) {
            currentActivity.Call("shareImage" , imagePath ,text , extraData);
        }
    }
	public static void ToastLong(string toastString) {
        if (currentActivity != null) {
            currentActivity.Call("showToastLong" , toastString );
        }
    }
	
	public static void ToastShort(string toastString) {
        if (currentActivity != null) {
            currentActivity.Call("showToastShort" , toastString );
        }
    }
	
	/// <summary>
	/// Forwards id, reward flag, delay and message, adding a fixed title string between delay and
	/// message.
	/// </summary>
	public static void setNotification( int nt, int hasGetReward, long delay, string message ){
		if (currentActivity != null) {
            currentActivity.Call("internalSetNotification" , nt,hasGetReward,delay,"Sky Fighters",message);
        }
	}
	
	public static void cancleNotification(int id){
		if (currentActivity != null) {
            currentActivity.Call("internalCancelNotification" , id );
        }
	}
	
	/// <summary>
	/// Cancels ids 0 through 6 one by one; ids outside that range are left alone.
	/// </summary>
	public static void cancleAllNotification(){
		if (currentActivity != null) {
			for(int i = 0 ; i < 7;i ++){
				cancleNotification(i);
			}
        }
	}
    public static void flurryEvent_guide_first( int id)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_guide_first", id);
        }
    }
    public static void flurryEvent_guide_first_game(int id)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_guide_first_game", id);
        }
    }
    public static void flurryEvent_guide_rate()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_guide_rate");
        }
    }
    public static void flurryEvent_level(int level, int id)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_level", level, id);
        }
    }
    public static void flurryEvent_buylevel(int lv)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_buylevel",lv);
        }
    }
    public static void flurryEvent_challenge( int modeid ,int type ,int even)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_challenge", modeid,type,even );
        }
    }
    public static void flurryEvent_ffa(int rank)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_ffa", rank);
        }
    }
    public static void flurryEvent_sur(int ww )
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_sur", ww);
        }
    }
    public static void flurryEvent_plane(int ww)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_plane", ww);
        }
    }
    
    public static void flurryEvent_store(int type ,int weaponid,int even)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_store", type, weaponid, even);
        }
    }
    public static void flurryEvent_onCharge(int id)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onCharge",   id);
        }
    }
    public static void flurryEvent_achievement(int id,int star)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_achievement",id,star);
        }
    }
    public static void flurryEvent_main(int type,int id)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_main",type,id);
        }
    }
    public static void flurryEvent_box(int id )
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_box", id);
        }
    }
    public static void flurryEvent_dailytask(int id)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_dailytask", id);
        }
    }

    //take shot
    public IEnumerator TakeScreenshot(Action onStart, Action<string> onFinish) {
        if (onStart != null) onStart();

        // ReadPixels must run after rendering ends, or it reads a frame that is not finished.
        yield return new WaitForEndOfFrame();
        
        Platform.ToastLong("Wait a moment, we are taking a photo..");
        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0f, 0f, width, height), 0, 0);
        tex.Apply();
        byte[] bytes = tex.EncodeToPNG();
        // The texture is only needed for encoding, so it is destroyed once the PNG bytes exist.
        Destroy(tex);
        // The file name comes from the current file time, so each capture gets a new file in
        // persistent storage; onFinish receives that full path.
        string path = Application.persistentDataPath + "/" + DateTime.Now.ToFileTime().ToString() + ".png";
        IO.File.WriteAllBytes(path, bytes);

        if (onFinish != null) {
            onFinish(path);
        }
    }

    /// <summary>
    /// Clears the static instance so Instance will not hand back the destroyed object.
    /// </summary>
    public void OnApplicationQuit()
    {
        Destroy(gameObject);
        _instance = null;
    }

    /// <summary>
    /// Subscribes on enable and unsubscribes on disable, so each enable adds one handler and a
    /// disabled Platform gets no reward callbacks.
    /// </summary>
    void OnEnable()
    {
        ZALDATO.GalriTraUtils.THIS.acVideoRewarded += UnityAdsCallBack;	
    }

    void OnDisable()
    {
        ZALDATO.GalriTraUtils.THIS.acVideoRewarded -= UnityAdsCallBack;
    }
}
