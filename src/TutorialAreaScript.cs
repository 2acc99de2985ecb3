/*
 * Tutorial trigger tagged with a posTuto position that reacts only to the first collider to enter;
 * it then sets onlyOnce and branches on LanguageScript.chinese.
 */
using UnityEngine;

public class TutorialAreaScript : MonoBehaviour {
    /// <summary>
    /// If this is ticked in the inspector, the area starts out spent, because every entry returns
    /// at once.
    /// </summary>
    public bool onlyOnce;

    public posTuto currPos;


	void Start () 
    {
	}

    void OnTriggerEnter(Collider other)
    {
        if(onlyOnce)
        {
            return;
        }
        else
        {
            onlyOnce = true;

            if(LanguageScript.chinese)
            {
            }else
            {
            }
        }
    }

    public enum posTuto
    {
        barril,
        first_bridge,
        pillar,
        krab,
        double_jump,
        seagull,
        entrance_bridge,
        middle_bridge,
        end_bridge
    }
}
