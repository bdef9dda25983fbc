/*
 * Fits a 1024 by 768 loading screen to the device and grows a progress bar each frame from the
 * preloader's progress.
 */
using System;
using UnityEngine;


[Serializable]
public class PreloaderSpecimen : MonoBehaviour
{
	public GUITexture slider;
	public GUITexture front;
	public Preloader preloader;
	private Rect _sliderPosition;
	private float _sliderWidth = 290f;
	

	public PreloaderSpecimen(){}

	public virtual void Start()
	{		
		Rect rect = front.pixelInset;	
		var isCamera = false;
		int windowHeight = (!isCamera) ? Screen.height : Screen.width;
		int deviceWidth = (!isCamera) ? Screen.width : Screen.height;
		int resCanonWidth = (!isCamera) ? 768 : 1024;
		// Screens up to 768 pixels high keep the art unscaled and centred. For example, a 960 by
		// 640 screen gives x = -32 and y = -64, and the bar shifts by the same amounts.
		if (windowHeight <= resCanonWidth)
		{
			rect.x = (1024 - Screen.width) * -0.5f;
			rect.y = (768 - Screen.height) * -0.5f;
			this._sliderPosition = this.slider.pixelInset;
			this._sliderPosition.x += rect.x;
			this._sliderPosition.y += rect.y;
			this.slider.pixelInset = this._sliderPosition;
			this.front.pixelInset = rect;
			return;
		}
		float scaleWidth = Screen.width / 1024f;
		float scaleHeight = Screen.height / 768f;
		// The larger factor makes the art cover the whole screen, cropping one axis. For example,
		// 1920 by 1080 gives 1.875, which produces a 1920 by 1440 rect at y = -180.
		float newScale = Math.Max(scaleWidth, scaleHeight);
		rect.width = 1024f * newScale;
		rect.height = 768f * newScale;
		rect.x = (Screen.width - rect.width) * 0.5f;
		rect.y = (Screen.height - rect.height) * 0.5f;
		this.front.pixelInset = rect;
		this._sliderWidth *= newScale;
		this._sliderPosition = this.slider.pixelInset;
		this._sliderPosition.width = this._sliderPosition.width * newScale;
		this._sliderPosition.height = this._sliderPosition.height * newScale;
		this._sliderPosition.x = this._sliderPosition.x * newScale;
		this._sliderPosition.y = this._sliderPosition.y * newScale;
		this._sliderPosition.x += rect.x;
		this._sliderPosition.y += rect.y;
		this.slider.pixelInset = this._sliderPosition;
	}

	public virtual void Update()
	{
		float prct = preloader.GetPrct();
		// Capped at the scaled full width, so progress above 1 does not overrun the bar.
		this._sliderPosition.width = Math.Min(this._sliderWidth, prct * this._sliderWidth);
		this.slider.pixelInset = this._sliderPosition;
	}	

	public virtual void Main()
	{
	}
}
