/*
 * Waits two seconds, then loads the scene at build index 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class UnityScene : MonoBehaviour {

	void Start () {
        StartCoroutine(loadNext());
	}

    IEnumerator loadNext()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(1);
    }
}
