/*
 * Draws a camera's render texture as a masked minimap and places it on the HUD. After the camera
 * renders, OnPostRender paints a quad that combines mapRT with the alpha mask through a material
 * built in Awake. Once GameManager.can_start is set, OnGUI draws mapRT and the overlay frame at a
 * spot chosen by GameManager.opt_mirror, scaled by dX on narrow screens.
 */
using UnityEngine;


[ExecuteInEditMode]
[System.Serializable]
public class mapCamera : MonoBehaviour
{
	Material mat;
	public RenderTexture mapRT;
	float dX=1.0f;
	public Texture2D alpha;
	public Texture2D overlay;
	public Texture2D back;


	void Awake()
	{
		// The inline shader's first stage multiplies the mask by the vertex colour, and its second
		// takes mapRT's colour while keeping the mask's alpha, so the mask cuts out the map's
		// shape.
		if (!mat)
               mat = new Material ("Shader \"\" {" +
   		   "   Properties {" +
   		   "		_MainTex (\"Base (RGB)\", 2D) = \"white\" {}" +
   		   "		_RadarMask (\"Alpha Mask (RGB) Trans (A)\", 2D) = \"white\" {}" +
   		   "   }" +
   		   "   SubShader {"+
		   "		Lighting On " +
		   "		Cull Off " +
		   "		ZWrite On " +
   		   "       Pass {" +
   		   "			SetTexture [_RadarMask] { Combine Texture * Primary, Texture * Primary }" +
   		   "			SetTexture [_MainTex] { combine Texture, previous }" +
   		   "       }" +
   		   "   }" +
   		   "}") ;

		// Kept out of the hierarchy and out of saved scenes, because ExecuteInEditMode also
		// creates it in the editor.
		mat.shader.hideFlags = HideFlags.HideAndDontSave;
		mat.hideFlags = HideFlags.HideAndDontSave;

		// dX is set only once here, so a later resize keeps the old scale. For example, a 960 px
		// screen gives 0.8, so the 200x100 map becomes 160x80 at offset 4; at 1100 px and wider dX
		// stays 1.
		if (Screen.width < 1100) dX=(float)Screen.width/1200.0f;
			
	}

	void OnGUI()
	{
		if (GameManager.can_start) {
			if (GameManager.opt_mirror==1) {
				if (dX<1.0f) {
					var color = GUI.color;
					color.a = 1.0f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(5*dX, 5*dX, 200*dX, 100*dX), mapRT);
					GUI.DrawTexture(new Rect(5*dX, 5*dX, 200*dX, 100*dX), overlay);
				} else {
					var color = GUI.color;
					color.a = 1.0f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(5, 5, 200, 100), mapRT);
					GUI.DrawTexture(new Rect(5, 5, 200, 100), overlay);
				}
			} else if (GameManager.opt_mirror==2) {
				// In the centred layout a translucent back texture sits under the map. The scaled
				// branch sits 100*dX from the top, while the unscaled branch uses 90.
				if (dX<1.0f) {
					var color = GUI.color;
					color.a = 0.5f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(Screen.width/2-100*dX, 100*dX, 200*dX, 100*dX), back);
					color = GUI.color;
					color.a = 0.6f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(Screen.width/2-100*dX, 100*dX, 200*dX, 100*dX), mapRT);
					color = GUI.color;
					color.a = 0.8f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(Screen.width/2-100*dX, 100*dX, 200*dX, 100*dX), overlay);
				} else {
					var color = GUI.color;
					color.a = 0.5f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(Screen.width/2-100, 90, 200, 100), back);
					color = GUI.color;
					color.a = 0.6f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(Screen.width/2-100, 90, 200, 100), mapRT);
					color = GUI.color;
					color.a = 0.8f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(Screen.width/2-100, 90, 200, 100), overlay);
				}
			} else if (GameManager.opt_mirror==3) {        
				if (dX<1.0f) {
					var color = GUI.color;
					color.a = 1.0f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(Screen.width-205*dX, 5*dX, 200*dX, 100*dX), mapRT);
					GUI.DrawTexture(new Rect(Screen.width-205*dX, 5*dX, 200*dX, 100*dX), overlay);
				} else {
					var color = GUI.color;
					color.a = 1.0f;
					GUI.color = color;
					GUI.DrawTexture(new Rect(Screen.width-205, 5, 200, 100), mapRT);
					GUI.DrawTexture(new Rect(Screen.width-205, 5, 200, 100), overlay);
				}
			}
		}
	}
	
	void OnPostRender()
	{
		GL.PushMatrix ();
		// LoadOrtho maps 0..1 onto the whole viewport, so the quad covers the camera's full
		// output.
		GL.LoadOrtho ();
	    
		mat.SetTexture("_MainTex", mapRT);
		mat.SetTexture("_RadarMask", alpha);

		mat.SetPass (0);
	    
		GL.Begin(GL.QUADS);
		GL.TexCoord2(0, 0); GL.Vertex3(0, 0, 0.1f);
		GL.TexCoord2(1, 0); GL.Vertex3(1, 0, 0.1f);
		GL.TexCoord2(1, 1); GL.Vertex3(1, 1, 0.1f);
		GL.TexCoord2(0, 1); GL.Vertex3(0, 1, 0.1f);
		GL.End ();

		GL.PopMatrix ();
	}
}
