using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;


[RequireComponent(typeof(Button))]
public class UnityAdsButton : MonoBehaviour
{
    private Button _button;
    [SerializeField] string iosGameId;
    [SerializeField] string androidGameId;
    // The address pinged to tell whether the internet can be reached.
    [SerializeField] string pingAddress = "8.8.8.8";

    public string zoneId;
    private bool internetAvailable;  
    void Awake()
    {
        string gameId = null;
        #if UNITY_IOS
        gameId = iosGameId;
        #elif UNITY_ANDROID
        gameId = androidGameId;
        #endif
        Advertisement.Initialize(gameId, false);

    }


    void Start()
    {
        _button = GetComponent<Button>();

        if (_button) _button.onClick.AddListener(() => ShowAdPlacement());

        StartCoroutine(CheckConnectionToMasterServer());

    }


    void Update()
    {
        if (_button) 
        {
            if (string.IsNullOrEmpty(zoneId)) zoneId = null;
            _button.interactable = Advertisement.IsReady(zoneId);
        } else {
            StartCoroutine(CheckConnectionToMasterServer());
        }

        if(!internetAvailable){
            StartCoroutine(CheckConnectionToMasterServer());
        }
    }


    //press the button .... show ads
    void ShowAdPlacement()
    {
        if (string.IsNullOrEmpty(zoneId)) zoneId = null;


        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        Advertisement.Show(zoneId, options);
    }


    //depending on outcome do the following
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
		// Give lives
        if (result == ShowResult.Finished)
        {
            GameManager.instance.justRewarded = true;
            GameManager.instance.failed = false;

            GameManager.instance.playerLives = 5;
            GameManager.instance.savedLives = 5;


            GUIManager.Instance.SetLivesCount(5);
            GUIManager.Instance.ShowAdScreen(false);
        }
    }
    IEnumerator CheckConnectionToMasterServer()
    {

        Ping pingMasterServer = new Ping(pingAddress);

        float startTime = Time.time;

        while (!pingMasterServer.isDone && Time.time < (startTime + 5.0f))
        {

            yield return new WaitForSeconds(0.1f);

        }

        if (pingMasterServer.isDone)
        {
            internetAvailable = true;
        }else{
            internetAvailable = false;
            GUIManager.Instance.ShowAdScreen(false);
        }

    }


}
