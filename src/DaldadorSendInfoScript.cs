/*
 * Holds a static URL and two coroutines that each wait for a WWW request to complete and then
 * print the response text; NewResult builds its request from that static URL.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DaldadorSendInfoScript : MonoBehaviour
{

    static string url;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public static void Send(decimal price, string currency)
    {
    }

    IEnumerator Result(WWW w)
    {
        yield return w;

        print("result " + w.text);
    }

    static IEnumerator NewResult()
    {
        WWW www = new WWW(url);

        yield return www;

        print("result " + www.text);
    }
}
