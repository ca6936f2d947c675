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
        // temp is never read.
        float temp = 255f;
        Color temp2 = Color.black;
        temp2.a = 0f;
        // Alpha rises by half of deltaTime per frame, so after 2 seconds it reaches about 1 (fully
        // opaque black) before the scene changes.
        while(timer < 2f)
        {
            timer += Time.deltaTime;
            temp2.a += (Time.deltaTime * .5f);
            img.color = temp2;
            yield return null;
        }       
        SceneManager.LoadScene("Home");
    }
}
