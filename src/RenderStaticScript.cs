/*
 * Publishes four shader references assigned in the Inspector as static fields in Awake, so other
 * scripts can reach them without a scene reference. The statics stay null until some instance's
 * Awake has run, and a later instance overwrites them with its own references.
 */
using UnityEngine;

public class RenderStaticScript : MonoBehaviour
{
	private void Awake()
	{
		RenderStaticScript.SHADER_GREY = this.ref_shaderGrey;
		RenderStaticScript.SHADER_NORMAL = this.ref_normalShader;
		RenderStaticScript.SHADER_NORMAL_OUTLINE = this.ref_normalShaderOutline;
		RenderStaticScript.SHADER_RIM_SPECULAR = this.ref_normalShaderSpecularRim;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public Shader ref_shaderGrey;

	public Shader ref_normalShader;

	public Shader ref_normalShaderOutline;

	public Shader ref_normalShaderSpecularRim;

	public static Shader SHADER_GREY;

	public static Shader SHADER_NORMAL;

	public static Shader SHADER_NORMAL_OUTLINE;

	public static Shader SHADER_RIM_SPECULAR;
}
