/*
 * Shows the logo for two seconds, fades a black overlay in over two more seconds, then loads the
 * Home scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LogoScreen : MonoBehaviour {

    public Image img;

	// Use this for initialization
	void Start () {
        StartCoroutine(logoScreen());
	}

    IEnumerator logoScreen()
    {
        yield return new WaitForSeconds(2f);
        float timer = 0f;
        Color fadeColor = Color.black;
        fadeColor.a = 0f;
        while(timer < 2f)
        {
            timer += Time.deltaTime;
            // Alpha rises by 0.5 per second, so it reaches about 1 when the 2-second loop ends.
            fadeColor.a += (Time.deltaTime * .5f);
            img.color = fadeColor;
            yield return null;
        }       
        SceneManager.LoadScene("Home");
    }
}
