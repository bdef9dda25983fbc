/*
 * Builds and drives the level's layers. LoadLevel creates one LevelLayer per MetaLayer, stacks
 * their visuals in meta order, remembers the action layer, queues every layer bitmap with
 * LevelBmpBank and then starts loading. Move and Update pass the camera or the game to each
 * layer's LevelPartManager. DestroyAllLayer tears everything down, after which the layer slots are
 * null until the next LoadLevel.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

	[Serializable]
	public class LevelManager : IUpdatable
	{
		private LevelLayer[] _tabLayer;
		
		/// <summary>
		/// Set true by Move and false by Update, so IsEnabled reports whether a Move happened since
		/// the last Update, unless SetEnable changed it.
		/// </summary>
		private bool _isEnable = true;
		
		private string _backPath;
		
		private Game _context;
		
		private LevelLayer _actionLayer;
		
		private MetaLevel _metaLevel;
		
		private Bitmap _staticBack;
		
		public LevelManager(Game context) 
		{
			this._context = context;
			LevelBmpBank.getinstance().context = context;
		}
		
		public virtual void  LoadLevel(MetaLevel metaLevel, Callback endCallBack, Callback progressCallback) 
		{
			this._metaLevel = metaLevel;
			this._tabLayer =  new LevelLayer[metaLevel.metaLayers.length];
			
			for (int i = 0; i < metaLevel.metaLayers.length; i++) 
			{
				var currentMetaLayer = metaLevel.metaLayers[i];
				if (!(currentMetaLayer is MetaLayer)) 
				{
					currentMetaLayer = RuntimeServices.Coerce(currentMetaLayer, typeof(MetaLayer));
				}
				
				var metaLayer = (MetaLayer)currentMetaLayer;
				
				LevelLayer layer = this.CreateLayer(metaLayer);
				this._tabLayer[i] = layer;
				
				// Inserting at index i keeps the display order equal to the metaLayers order, with
				// layer 0 lowest.
				this._context.GetVisualContainer().addChildAt(layer.visual, i);
				
				// If several layers are action layers, the last one wins.
				if (layer.IsActionLayer()) {
					this._actionLayer = layer;
				}
				
				for (int j = 0; j < metaLayer.allBmpPath.length; j++) 
				{
					var bmpPath = metaLayer.allBmpPath[j];
					if (!(bmpPath is string)) 
					{
						bmpPath = RuntimeServices.Coerce(bmpPath, typeof(string));
					}
					
					LevelBmpBank.getinstance().AddPNGToLoad((string)bmpPath, layer, layer.metaLayer.isDynamicVisual);
				}
			}
			
			this._backPath = metaLevel.visualStaticBack;
			// The back path is either an animation id written as a number or a class name. A name
			// the animation factory does not know throws.
			if ((this._backPath != null) && (this._backPath != "")) 
			{
				int backId;	
				if (FlashUtils.myIsNan(FlashUtils.myParseFloat(this._backPath))) 
				{
					backId = AnimationManager.getfactory().FindIdByString(this._backPath);
					if (backId == -1) {
						throw new Error("Can't find the class : " + this._backPath + " Be sure to put it in AnimationFactory");
					}
				}
				else 
				{
					backId = (int)FlashUtils.myParseFloat(this._backPath);
				}
				
				FlashAnimation back = AnimationManager.getinstance().CreateAnimation(backId);
				AnimationManager.getinstance().Destroy(back);
			}
			
			// Loading starts only after every layer has queued its bitmaps; both callbacks go to
			// LevelBmpBank.
			LevelBmpBank.getinstance().StartLoading(endCallBack, progressCallback);
		}
		
		public virtual LevelLayer CreateLayer(MetaLayer metaLayer) 
		{
			var layerObject = new LevelLayer(this._context);
			layerObject.Init(metaLayer, this._context);
			layerObject.destroyMeta = false;
			
			return layerObject;
		}
		
		public virtual void  Move(float x, float y, GameCamera oCam) 
		{
			for (int i = 0; i < this._tabLayer.Length; i++) 
			{
				var layer = this._tabLayer[i];
				layer.levelPartMgr.LoadLevelPart(oCam);
			}
			
			this._isEnable = true;
		}
		
		/// <summary>
		/// No range check is made: i must be below the number of loaded layers.
		/// </summary>
		public virtual LevelLayer GetLayer(uint i) 
		{
			return this._tabLayer[i];
		}
		
		public virtual LevelLayer[] GetAllLayers() 
		{
			return this._tabLayer;
		}
	 
   		public virtual void Update(Game context) 
		{
			for (int i = 0; i < this._tabLayer.Length; i++) 
			{
				var layer = this._tabLayer[i];
				layer.levelPartMgr.Update(context);
			}	
      
			this._isEnable = false;
    	}

		public virtual void  Draw() {}
				
		public virtual void  OnAdd(Game context) {}
		
		public virtual void  OnRemove(Game context) {}
		
		public virtual void  SetEnable(bool b) 
		{
			this._isEnable = b;
		}
		
		public virtual bool IsEnabled() 
		{
			return this._isEnable;
		}
		
		/// <summary>
		/// Each layer's parts are destroyed before the layer itself, and each slot is set to null.
		/// Move, Update and visible must therefore not run until LoadLevel builds new layers.
		/// </summary>
		public virtual void  DestroyAllLayer() 
		{
			for (int i = 0; i < this._tabLayer.Length; i++) 
			{
				var layer = this._tabLayer[i];
				
				layer.levelPartMgr.DestroyAll();
				
				layer.Destroy();
				
				Utils.LazyRemoveFromParent(layer.visual);
				
				this._tabLayer[i] = null;
			}
			
			this._backPath = "";
			
			if (!RuntimeServices.EqualityOperator(this._staticBack, null)) 
			{
				this._context.GetVisualContainer().removeChild(this._staticBack);
				
				this._staticBack.bitmapData.dispose();
				
				this._staticBack = null;
			}
		}
		
		public virtual LevelLayer actionLayer 
		{
			get { return this._actionLayer; }
		}
		
		public virtual MetaLevel metaLevel 
		{
			get { return this._metaLevel; }
		}
		
		/// <summary>
		/// value must unbox to a boolean; it is applied to every layer visual.
		/// </summary>
		public virtual System.Object visible 
		{
			set 
			{
				for (int i = 0; i < this._tabLayer.Length; i++) 
				{
					var layer = this._tabLayer[i];
					layer.visual.visible = RuntimeServices.UnboxBoolean(value);
				}
			}
		}

	}
