/*
 * Fades an actor's color transform from a starting RGB and alpha toward an ending RGB and alpha,
 * one step per Control call. Init reads nine numbers from the behavior's parameter array. Each
 * Control call first applies the current color, then moves every component a fixed fraction (the
 * speed) of its remaining distance toward the target. A strength counter starts at 1 and drops by
 * the speed each call; once it reaches zero, the exact end color is applied and End is called.
 * Init must run before Control.
 */
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

/// <summary>
/// @name Objet moteur Fade color
/// @param 0..2  Starting color
/// @param 3  Starting alpha
/// @param 4..6  Ending color
/// @param 7  Ending alpha
/// @param 8  Speed
/// </summary>
[System.Serializable]
public class ObjetMoteurFadeColor : Behavior{

	/// <summary>
	/// Current color, in 0..255 units. It is overwritten in place on each step, so it holds the
	/// in-between color rather than the original start.
	/// </summary>
	private Vector3D m_RGBFrom;
	private float    m_alphaFrom;
	private Vector3D m_RGBTo;
	private float    m_alphaTo;
	private float    m_vitesse;
	private ColorTransform m_colorTransform;
	/// <summary>
	/// Tint strength written to color.a. Init sets it to 1. It falls by m_vitesse each step, so
	/// with speed 0.25 it reads 0.75, 0.5, 0.25, 0, and the fade ends on the fourth call.
	/// </summary>
	private float m_colorForce;
	
	public ObjetMoteurFadeColor():base(){
		m_RGBFrom             = new Vector3D(0, 0, 0);		
		m_RGBTo               = new Vector3D(0, 0, 0);		
		m_colorTransform      = new ColorTransform();     		
	}

	public override void  Init (MetaObject metaObject, Game context) {
		base.Init (metaObject, context);
		MetaBehavior meta = metaObject as MetaBehavior;
		Array tabParam = meta.param;
	
		// If the parameters are rejected, every field stays zero, including the strength and the
		// speed, so the first Control call sees 0 <= 0 and ends at once.
		if(! IsValid(tabParam)){
			Debug.Log("ERROR :: MoveTo_c :: Init :: Wrong Paramaters : "+tabParam);
		}else{
			m_RGBFrom.x  = RuntimeServices.UnboxSingle(tabParam[0]);
			m_RGBFrom.y  = RuntimeServices.UnboxSingle(tabParam[1]);
			m_RGBFrom.z  = RuntimeServices.UnboxSingle(tabParam[2]);
			m_alphaFrom  = RuntimeServices.UnboxSingle(tabParam[3]);
			m_RGBTo.x    = RuntimeServices.UnboxSingle(tabParam[4]);
			m_RGBTo.y    = RuntimeServices.UnboxSingle(tabParam[5]);
			m_RGBTo.z    = RuntimeServices.UnboxSingle(tabParam[6]);
			m_alphaTo    = RuntimeServices.UnboxSingle(tabParam[7]);
			m_vitesse    = RuntimeServices.UnboxSingle(tabParam[8]);
			m_colorForce = 1;
		}


	}

	/// <summary>
	/// The parameters are valid only if all of entries 0 to 8 are non-null and none of them unboxes
	/// to NaN.
	/// </summary>
	private bool IsValid(Array tabParam)
	{
		bool notvalid = false;
		for(int i = 0; i < 9; i++) 
		{
			notvalid = 
				notvalid ||
				tabParam[i] == null || 
				FlashUtils.myIsNan(RuntimeServices.UnboxSingle(tabParam[i]));			
		}
		return !notvalid;
	}
	private void SetColor(Vector3D v, float pAlpha, Actor obj)
	{
		m_colorTransform = obj.animationContainer.transform.colorTransform;
		// Divides by 255 to turn 0..255 channel values into the 0..1 range of the color. For
		// example, 128 becomes about 0.502.
		m_colorTransform.color.r = v.x/255;
		m_colorTransform.color.g = v.y/255;
		m_colorTransform.color.b = v.z/255;
		m_colorTransform.color.a = m_colorForce;
		m_colorTransform.alphaColor.a = pAlpha;
	}
	public override void  Control(Game context, IControllable obj){
		if(obj == null || ((obj as Actor) == null) ){
			new Error("The controllable must be a ObjetMoteur");			
		}else{
			SetColor(m_RGBFrom, m_alphaFrom, obj as Actor);
			
			// This is an exponential approach, not a linear one. With a start of 0, a target of
			// 255 and a speed of 0.25, red goes 63.75, then 111.56, and so on. Because it never
			// lands exactly on the target, the final SetColor supplies the exact end value.
			m_RGBFrom.x    += (m_RGBTo.x - m_RGBFrom.x)* m_vitesse;
			m_RGBFrom.y    += (m_RGBTo.y - m_RGBFrom.y)* m_vitesse;
			m_RGBFrom.z    += (m_RGBTo.z - m_RGBFrom.z)* m_vitesse;
			m_alphaFrom    += (m_alphaTo    - m_alphaFrom   ) * m_vitesse;		
			m_colorForce   -= m_vitesse;
			if(m_colorForce <= 0){
				SetColor(m_RGBTo, m_alphaTo, obj as Actor);
				End(context);	
			}
		}


	}
}
