/*
 * Runs a timed splash: after 2.5 s the overlay fades in over 0.5 s, loading shows for 3 s, then
 * the start button appears; clicking it tries a splash interstitial and loads scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SimpleHideSplash : MonoBehaviour {
    public Image overlay;
    public GameObject loading;
    public GameObject startButton;

    // Use this for initialization
    void Start () {
		// Starts fully transparent so CrossFadeAlpha has something to fade from.
		overlay.canvasRenderer.SetAlpha(0.0f);
        StartCoroutine(HideMe());
    }

    public IEnumerator HideMe()
    {
        yield return new WaitForSeconds(2.5f);
        overlay.CrossFadeAlpha(1.0f, 0.5f, false);
      
        yield return new WaitForSeconds(.5f);
    
        loading.SetActive(true);

        yield return new WaitForSeconds(3.0f);
        loading.SetActive(false);
        startButton.SetActive(true);
    }

    public void OnStartButtonClicked()
    {
        AdvertisementsManager.instance.ShowSplashInterstitial();
        SceneManager.LoadScene(1);
    }
}
