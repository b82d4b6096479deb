/*
 * Button handlers that play the menu click sound and then ask the hosting web page, through
 * browser JavaScript, to open an external link in a new tab.
 */
using UnityEngine;

public class BrandingPanel : MonoBehaviour {

    public void OpenBrandingLink() {
        Scripts.audioManager.PlaySFX("Menu/Click", 1f, 0);
        Application.ExternalEval("window.open('http://www.publisher.example/','_blank')");
    }

    public void OpenGooglePlay()
    {
        Scripts.audioManager.PlaySFX("Menu/Click", 1f, 0);
       Application.ExternalEval("window.open('https://play.google.com/store/apps/details?id=com.example.darts','_blank')");
    }
}
