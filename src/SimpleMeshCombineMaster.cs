/*
 * Component exposing a single inspector flag, generateLightmapUV, for other code to read.
 */
using UnityEngine;

public class SimpleMeshCombineMaster :MonoBehaviour
{
    public bool generateLightmapUV;
}
