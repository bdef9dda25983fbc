/*
 * Draws a loading bar. Start sizes and centres the front image, the bar and its background, and
 * Update widens the bar in proportion to the preloader's progress.
 */
using System;
using UnityEngine;

[Serializable]
public class PreloaderEldemexView : MonoBehaviour
{
	public GUITexture slider;
	public GUITexture sliderBack;
	public GUITexture front;
	public Preloader preloader;
	public int endX;
	private float _widthSlider;
	private int _prctInt;
	private Rect _sliderPosition;
	

	public PreloaderEldemexView(){}

	public virtual void Start()
	{
		Rect rect = front.pixelInset;
		this._sliderPosition = slider.pixelInset;
		Rect sliderBackPos = sliderBack.pixelInset;
		float oldScale = 1f;
		var isCamera = false;
		int windowHeight = (!isCamera) ? Screen.height : Screen.width;
		int deviceWidth = (!isCamera) ? Screen.width : Screen.height;
		int resCanonWidth = (!isCamera) ? 768 : 1024;		
		// isCamera is false, so windowHeight is Screen.height. Above 1400 pixels everything is
		// doubled, otherwise halved; for example 1536 gives 2 and 768 gives 0.5.
		if (windowHeight > 1400)
		{
			oldScale = 2f;
		}
		else if (!isCamera)
		{
			oldScale = 0.5f;
		}
		rect.height *= oldScale;
		this._sliderPosition.height *= oldScale;
		sliderBackPos.height *= oldScale;
		rect.width *= oldScale;
		this._sliderPosition.width *= oldScale;
		sliderBackPos.width *= oldScale;
		// The full scaled width is kept here before the bar is collapsed to zero width below.
		this._widthSlider = this._sliderPosition.width;
		rect.x = (Screen.width - rect.width) * 0.5f;
		rect.y = (Screen.height - rect.height) * 0.5f;
		front.pixelInset = rect;
		this._sliderPosition.x = (Screen.width - this._sliderPosition.width) * 0.5f;
		this._sliderPosition.y = (Screen.height - this._sliderPosition.height) * 0.5f + 35 * oldScale;
		this._sliderPosition.width = 0;
		slider.pixelInset = this._sliderPosition;
		sliderBackPos.x = (Screen.width - sliderBackPos.width) * 0.5f;
		sliderBackPos.y = (Screen.height - sliderBackPos.height) * 0.5f + 35 * oldScale;
		sliderBack.pixelInset = sliderBackPos;
	}	

	public virtual void Update()
	{
		float prct = preloader.GetPrct();
		this._prctInt = ((int)(prct * 100));		
		// Example: a 200-pixel bar at progress 0.42 is drawn 84 pixels wide and _prctInt becomes
		// 42. Progress is not clamped here.
		this._sliderPosition.width = prct * this._widthSlider;
		slider.pixelInset = this._sliderPosition;
	}

	public virtual void Main()
	{
	}
}
