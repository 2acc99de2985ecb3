/*
 * Scrolls the water material's main texture sideways by speed_water units per second of game time.
 */
using UnityEngine;

public class WaterScript : MonoBehaviour
{
    public float speed_water = 0.3f,
                 speed_wave = 1f,
                 scale_wave = 0.1f;

    Material materialWater;
    Vector3[] baseHeight;

    // Use this for initialization
    void Start () {
        // Renderer.material gives this renderer its own material instance, so the offset changes
        // only this object.
        materialWater = GetComponent<Renderer>().material;
	}

    void Update()
    {
    }

    void FixedUpdate()
    {
        materialWater.SetTextureOffset("_MainTex", new Vector2(Time.time * speed_water, 0));
    }
}
