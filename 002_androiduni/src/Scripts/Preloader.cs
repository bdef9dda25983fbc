/*
 * Shows a loading phase before the game manager runs. Start fits the camera to the screen's aspect
 * ratio and sets VersionInfo's resolution from the device or the screen width. Each frame,
 * progress advances by 0.01 until it passes PRCT_MIN; then the manager prefab is instantiated
 * inactive and progress follows its preload percentage, mapped into the range PRCT_MIN to 1. At 1
 * a fade to black runs, after which onEndFade swaps the cameras, activates the manager and starts
 * the game.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class Preloader : MonoBehaviour
{
	/*Public Variables*/
	public Camera[] camToDestroy;
	public Camera[] camToActivate;
	
	/*Local Variables*/
	float _prct;
	int _prctInt;
	bool _gameLoaded;
	PrefabManager _game;
	GameObject _gameGo;
	
	
	
	float PRCT_MIN = 0.1f;
	
	/// <summary>
	/// The ratio of the long side to the short side picks the family. 800x480 gives 1.667, the 800
	/// family; 960x640 gives exactly 1.5, the 960 family; 854x480 gives about 1.779, the 854
	/// family. The 800 test runs first.
	/// </summary>
	public virtual void Start(){
		int biggestDim = Mathf.Max(Screen.width, Screen.height);
		int smallestDim = Mathf.Min(Screen.width, Screen.height);
		float gameRatio = ((float)biggestDim+0)/((float)smallestDim+0);
		bool is800x480Family = (gameRatio < 1.77f) && (gameRatio > 1.5f);
		bool is960x640Family = !(gameRatio > 1.5f);
		bool is854x480Family = !(gameRatio < 1.77f);
		
		if(is800x480Family){
			camToActivate[0].orthographicSize = 410;
			Vector3 camPosition = camToActivate[0].transform.localPosition;
			camPosition.x = 480;
			camPosition.y = -480;
			camToActivate[0].transform.localPosition = camPosition;
			
			Debug.Log("is800x480Family");
		}
		else if(is960x640Family){
			camToActivate[0].orthographicSize = 410;
			Vector3 camPosition = camToActivate[0].transform.localPosition;
			camPosition.x = 480;
			camPosition.y = -480;
			camToActivate[0].transform.localPosition = camPosition;
			Debug.Log("is960x640Family");
		}
		else if(is854x480Family){
			camToActivate[0].orthographicSize = 380;
			Vector3 camPosition = camToActivate[0].transform.localPosition;
			camPosition.x = 480;
			camPosition.y = -510;
			camToActivate[0].transform.localPosition = camPosition;
			Debug.Log("is854x480Family");
		}
		
		// 410/360 gives about 1.139 and 380/360 about 1.056.
		ResolutionManager.cameraScale = camToActivate[0].orthographicSize/360.0f;
		int newZDepth = -999;
		Vector3 depthPosition = camToActivate[0].transform.localPosition;
		depthPosition.z = newZDepth;
		camToActivate[0].transform.localPosition = depthPosition;
		Application.targetFrameRate = 60;
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			switch (iPhoneSettings.generation) {
				case iPhoneGeneration.iPhone:
				case iPhoneGeneration.iPhone3G:
				case iPhoneGeneration.iPhone3GS:
				case iPhoneGeneration.iPodTouch1Gen:
				case iPhoneGeneration.iPodTouch2Gen:
				case iPhoneGeneration.iPodTouch3Gen:
				 	Set480x320();
					break;
				case iPhoneGeneration.iPhone4:
				case iPhoneGeneration.iPhone4S:
				case iPhoneGeneration.iPodTouch4Gen:
					Set960x640();
					break;
				default : 
						if((Screen.width == 480)) Set480x320();
						else if(Screen.width == 1136) Set960x640();
						else if (Screen.width == 1024 || Screen.width ==2048){
							Set1024x768();	
						}
					break;
				
			}
		}else{
			// Off iOS, the screen width alone decides; unmatched widths use Set480x320.
			if(Screen.width == 1024 || Screen.width==2048) Set1024x768();
			else if (Screen.width == 960 || Screen.width == 1136) Set960x640();
			else Set480x320();
		}
		FadeGUI.getInstance().FadeFromTo(32, Color.black, new Color(0, 0, 0, 0), null);
	}
	void Set480x320 (){
		VersionInfo.resolutionWidth = 960;
		VersionInfo.resolutionHeight = 640;
	}
	void Set960x640 (){
		VersionInfo.resolutionWidth = 960;
		VersionInfo.resolutionHeight = 640;
	}
	void Set1024x600 (){
		VersionInfo.resolutionWidth = 960;
		VersionInfo.resolutionHeight = 640;
	}
	void Set1024x768 (){
		VersionInfo.resolutionWidth = 1024;
		VersionInfo.resolutionHeight = 768;
	}
	
	/// <summary>
	/// Returns early while a fade runs. With the manager loaded at 0.5, progress is 0.1 + 0.5*0.9 =
	/// 0.55.
	/// </summary>
	void PreloadAll(){
		if(FadeGUI.getInstance().getIsFading()) return;
		_prctInt = (int)(_prct*100);
		if(_gameLoaded){
			_prct = PRCT_MIN + _game.GetPrctPreloadComplete()*(1-PRCT_MIN);
			// The manager stays inactive, so Unity does not call its Update and this call drives
			// its preloading.
			if(_prct < 1) _game.PreloadFrame();
		}
		else _prct += 0.01f;
		if(_prct >= 1){
			_prct = 1;
		}
		// Runs once, after about ten frames of 0.01 steps.
		if(_prct > PRCT_MIN && !_gameLoaded){
			GameObject managerPrefab = Resources.Load("FlashManager") as GameObject;
			_gameGo = Instantiate(managerPrefab) as GameObject;
			_gameGo.active = false;
			_game = _gameGo.GetComponent(typeof(SymbolManager)) as PrefabManager;
			// HD when either screen dimension is at least 1920; always off in the editor.
			_game.isHD = Screen.width >= 1920 || Screen.height >= 1920;
			if(Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.OSXEditor)
			_game.isHD = false;
			_gameLoaded = true;
		}
		// Once the fade starts, the early return at the top stops further Finish calls.
		if(_prct >= 1){
			Finish();
			_prct = 1;
		}
	}
	
	public virtual void Update(){
		PreloadAll();
	}
	
	public virtual void Finish(){
		// FadeTo gets a callback wrapping EndFadeCallable, so onEndFade runs through it.
		FadeGUI.getInstance().FadeTo(32, Color.black, new Callback(new EndFadeCallable(this), this, (UnityScript.Lang.Array)null));
	}
	
	/// <summary>
	/// Destroy takes effect at the end of the frame, so the rest of this method still runs: the
	/// manager and game cameras are activated, the game starts and the screen fades back in.
	/// </summary>
	void onEndFade(){
		for(int i = 0; i < camToDestroy.Length; i++){
			Camera c = camToDestroy[i];
			Destroy(c.gameObject);
		}
		Destroy(gameObject);
		_gameGo.active = true;
		for(int i = 0; i < camToActivate.Length; i++) 
			camToActivate[i].gameObject.active = true;
		Camera.SetupCurrent(camToActivate[0]);
		_game.StartGame();
		FadeGUI.getInstance().FadeToNothing(32, null);
	}
	
	
	public virtual float GetPrct(){ return _prct;}
	
	public virtual void Main(){}
	
	/// <summary>
	/// Adapter that lets the fade callback reach the private onEndFade.
	/// </summary>
	sealed class EndFadeCallable : Boo.Lang.ICallable
	{
		readonly Preloader _owner;
		
		public EndFadeCallable(Preloader owner){
			_owner = owner;
		}
		
		public object Call(object[] args){
			_owner.onEndFade();
			return null;
		}
	}
}
