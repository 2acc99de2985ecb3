/*
 * Shows one of three bonus panels, index 0 for the glider, 1 for TNT and 2 for nitro, and closes
 * them: RemoveGameobject plays the close animation on each active animator, turns the controller
 * canvas back on, clears the jump image, and LateHide deactivates all three panels 3 seconds
 * later.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelBonusManagerScript : MonoBehaviour
{
    public GameObject[] panels;
    public Animator[] animator;

    private GameObject controller;
    private Image jumpImg;

    void Awake()
    {
        // GameObject.Find returns only active objects, so jump and Canvas_controller must be
        // active when this wakes.
        jumpImg = GameObject.Find("jump").GetComponent<Image>();
        controller = GameObject.Find("Canvas_controller");
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RemoveGameobject()
    {

        if (animator[0].isActiveAndEnabled)
        {
            animator[0].Play("ClosePopBonus");
        }
        if (animator[1].isActiveAndEnabled)
        {
            animator[1].Play("ClosePopBonus");
        }
        if (animator[2].isActiveAndEnabled)
        {
            animator[2].Play("ClosePopBonus");
        }
        controller.SetActive(true);
        // Fully transparent, hiding the jump image without disabling it.
        jumpImg.color = new Color(0f, 0f, 0f, 0f);

        // Invoke calls by method name, so LateHide must keep that name; the panels stay active for
        // 3 seconds while ClosePopBonus plays.
        Invoke("LateHide", 3f);
    }

    public void ShowNitroPanel()
    {
        panels[2].SetActive(true);
    }

    public void ShowTntPanel()
    {
        panels[1].SetActive(true);
    }

    public void ShowPlaneurPanel()
    {
        panels[0].SetActive(true);
    }

    private void LateHide()
    {
        panels[0].SetActive(false);
        panels[1].SetActive(false);
        panels[2].SetActive(false);
    }
}
