/*
 * UI hooks: Retry hides this object, and LaunchLevel hides both retry buttons before loading the
 * scene named by its argument.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TmpScriptLaunch : MonoBehaviour
{
    public GameObject buttonRetry;
    public GameObject buttonRetry2;

    // Use this for initialization
    void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {

    }

    public void Retry()
    {
        gameObject.SetActive(false);
    }

    public void LaunchLevel(string str)
    {
        buttonRetry.SetActive(false);
        buttonRetry2.SetActive(false);

        SceneManager.LoadScene(str ?? "");
    }
}
