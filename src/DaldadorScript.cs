/*
 * Reads files from the app's persistent data folder in two ways: a coroutine loads one through a
 * WWW request and prints its text or logs an error, and LoadEncodedFile opens another as a read
 * stream.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaldadorScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    IEnumerator CheckFile()
    {
        string filePath = Application.persistentDataPath + "/wikokey";

        print("filePath " + filePath);

        WWW www = new WWW(filePath);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Can't read");
        }
        else
        {
            print("YITTI " + www.text);
        }
    }

    public void LoadEncodedFile()
    {
		// Opening with FileMode.Open throws if the file does not exist, so the else branch can
		// only run for an existing file that is not readable.
		if (new System.IO.FileStream(Application.persistentDataPath + "/wikokey.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read).CanRead)
        {
            print("YOUPI");
        }
        else
        {
            print("caca");
        }

    }
}
