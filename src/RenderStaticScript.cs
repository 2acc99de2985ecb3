using UnityEngine;

/// <summary>
/// Copies inspector shader references into statics in Awake so other scripts can read them without
/// a reference to this object.
/// </summary>
public class RenderStaticScript : MonoBehaviour
{
	// Token: 0x060001C5 RID: 453 RVA: 0x000076CA File Offset: 0x000058CA
	private void Awake()
	{
		// The statics stay null until some instance has woken; readers running earlier in the same
		// frame see null, and a later instance overwrites them.
		RenderStaticScript.SHADER_GREY = this.ref_shaderGrey;
		RenderStaticScript.SHADER_NORMAL = this.ref_normalShader;
		RenderStaticScript.SHADER_NORMAL_OUTLINE = this.ref_normalShaderOutline;
		RenderStaticScript.SHADER_RIM_SPECULAR = this.ref_normalShaderSpecularRim;
	}

	// Token: 0x060001C6 RID: 454 RVA: 0x000076F4 File Offset: 0x000058F4
	private void Start()
	{
	}

	// Token: 0x060001C7 RID: 455 RVA: 0x000076F6 File Offset: 0x000058F6
	private void Update()
	{
	}

	// Token: 0x04000245 RID: 581
	public Shader ref_shaderGrey;

	// Token: 0x04000246 RID: 582
	public Shader ref_normalShader;

	// Token: 0x04000247 RID: 583
	public Shader ref_normalShaderOutline;

	// Token: 0x04000248 RID: 584
	public Shader ref_normalShaderSpecularRim;

	// Token: 0x04000249 RID: 585
	public static Shader SHADER_GREY;

	// Token: 0x0400024A RID: 586
	public static Shader SHADER_NORMAL;

	// Token: 0x0400024B RID: 587
	public static Shader SHADER_NORMAL_OUTLINE;

	// Token: 0x0400024C RID: 588
	public static Shader SHADER_RIM_SPECULAR;
}
