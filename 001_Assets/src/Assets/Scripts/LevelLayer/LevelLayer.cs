/*
 * Represents one layer of a level built from a MetaLayer: it owns the layer's collision lines and
 * circles, per-team collision circle lists, game event switches and a display tree of eight named
 * child containers. Init must run before almost everything else, since the containers, the team
 * lists and most getters rely on what it sets up. Init loads lines, circles and switches from the
 * meta data and then calls ConnectLine to place joint circles where one line ends at the start of
 * another. Range queries fill arrays the caller supplies, the camera helpers turn the camera
 * position into this layer's offset by depth, and Destroy releases physics objects and animations.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class LevelLayer : FactoryObject
	{
		/// <summary>
		/// Container ids passed to GetContainerById. DEBUG_ID maps to ligneContainer_mc, and any
		/// value outside 0..7 makes CheckAndReturnContainer return null.
		/// </summary>
		public static int FORE_FX_ID = 0; public static int ENEMY_ID = 1; public static int AMMO_ID = 2; public static int PLAYER_ID = 3; public static int BACK_FX_ID = 4; public static int ITEM_PART_ID = 5; public static int LEVEL_PART_ID = 6; public static int DEBUG_ID = 7;
		private LineArray _lines;
		
		private CircleArray _circles;
		
		/// <summary>
		/// One CircleArray per team slot, indexed by the highest set bit of a team flag (see
		/// AddTeamCollision). Init sizes it to NB_TEAM.
		/// </summary>
		private CircleArray[] _teamCollision;

		/// <summary>
		/// Allocated and cleared alongside _teamCollision, one per team slot.
		/// </summary>
		private CircleArray[] _teamCollisionNull;

		private float _z;

		private float _nZoom;
		
		private float _pctOfView = 100;
		
		private Game _context;
		
		private Rectangle _mapBounds = new Rectangle();
		
		private string _name = string.Empty;
		
		private bool _bDrawable;
		
		private bool _bIsActionLayer;

		private LevelPartManager _levelPartMgr;
		
		private FlashAnimation _visual;
	
		private UnityScript.Lang.Array _gameEventSwitch;

		private Point _mousePosOnLayer;
		private Hashtable _dynamicMap = new Hashtable();
		
		/// <summary>
		/// Only the lines, circles, switches and part manager are created here. Team lists, the
		/// visual and all physics objects wait for Init, so the layer must not be used before Init.
		/// </summary>
		public LevelLayer(Game context) 
		{
			this._context = context;
        
			this._mousePosOnLayer = new Point();
			this._lines = new LineArray();
			this._circles = new CircleArray();
	      	this._gameEventSwitch = new UnityScript.Lang.Array();
			this.levelPartMgr = new LevelPartManager(this._context, this, false);
			this.destroyMeta = false;
		}
		
		public override void  Init(MetaObject metaObject, Game context) 
		{
			base.Init(metaObject, context);
			
			var metaLayer = metaObject as MetaLayer;
			
			this._bDrawable = metaLayer.isDrawable;
			this._bIsActionLayer = metaLayer.isActionLayer;
			
			this._z = metaLayer.z;
			this._name = metaLayer.name;
			
			// Root display object. The eight containers below are its children, and Destroy
			// removes them through it.
			this._visual = AnimationManager.getinstance().CreateAnimation(AnimationManager.getfactory().ID_EMPTY);
			
			this._teamCollision = new CircleArray[context.teamFactory.NB_TEAM];
			this._teamCollisionNull = new CircleArray[context.teamFactory.NB_TEAM];
			
			for (int i = 0; i < context.teamFactory.NB_TEAM; i++) 
			{
				this._teamCollision[i] = new CircleArray();
				this._teamCollisionNull[i] = new CircleArray();
			}
			
			// Each clip is inserted at index 0, so every later clip lands beneath the earlier
			// ones: ligneContainer_mc ends on top and levelPartContainer_mc at the bottom of the
			// stack.
			this.AddMovieClip("ligneContainer_mc");
			this.AddMovieClip("foreFxContainer_mc");
			this.AddMovieClip("ammoContainer_mc");
			this.AddMovieClip("playerContainer_mc");
			this.AddMovieClip("enemyContainer_mc");
			this.AddMovieClip("itemContainer_mc");
			this.AddMovieClip("backFxContainer_mc");
			this.AddMovieClip("levelPartContainer_mc");
			
			for (int i = 0; i < metaLayer.metaLines.length; i++)  
			{
				var metaLine = metaLayer.metaLines[i];
				// Meta entries come from an untyped array, so anything that is not already a
				// MetaLine is converted by the Boo runtime before the cast.
				if (!(metaLine is MetaLine)) {
					metaLine = RuntimeServices.Coerce(metaLine, typeof(MetaLine));
				}
				
				var line = PhysicManager.getinstance().CreateLineFromMeta((MetaLine)metaLine);
				line.destroyMeta = false;
				
				this.AddLine(line);    
			} 
			 
			for (int i = 0; i < metaLayer.metaCircles.length; i++)  
			{
				var metaCircle = metaLayer.metaCircles[i];
				if (!(metaCircle is MetaCircle)) {
					metaCircle = RuntimeServices.Coerce(metaCircle, typeof(MetaCircle));
				}
				
				var circle = PhysicManager.getinstance().CreateCircleFromMeta((MetaCircle)metaCircle);
				circle.destroyMeta = false;
				
				this.AddCircle(circle);    
			} 
		
			for (int i = 0; i < metaLayer.metaSwitch.length; i++) 
			{
				var metaGameEventSwitch = metaLayer.metaSwitch[i];
				if (!(metaGameEventSwitch is MetaGameEventSwitch)) {
					metaGameEventSwitch = RuntimeServices.Coerce(metaGameEventSwitch, typeof(MetaGameEventSwitch));
				}
				
				var gameEventSwitch = context.gameEventManager.CreateGameEventSwitch((MetaGameEventSwitch)metaGameEventSwitch);
				gameEventSwitch.destroyMeta = false;
				
				 this.AddSwitch(gameEventSwitch);
			}
			
			// Joints are built only after every line has been added, because ConnectLine compares
			// each line with every other one.
			this.ConnectLine(this._lines);
		}
		
		/// <summary>
		/// Checks every ordered pair of lines. Where line1's end point equals line2's start point
		/// exactly, it makes a zero-radius dynamic circle at that point, spanning the angles from
		/// line1 reversed to line2. The circle is kept only if its angle range exceeds 180 and it
		/// beats any joint line1 already has at its end; otherwise it is handed back to
		/// PhysicManager. Cost grows with the square of the line count.
		/// </summary>
		public virtual void  ConnectLine(LineArray tabLines) 
		{
			for (int i = 0; i < tabLines.length; i++) 
			{
				for (int j = 0; j < tabLines.length; j++)  
				{
					if ((i == j) || RuntimeServices.EqualityOperator(tabLines.vectorArray[i], null) || RuntimeServices.EqualityOperator(tabLines.vectorArray[j], null)) 
					{
						continue;
					}
					
					var line1 = tabLines.vectorArray[i];
					var line2 = tabLines.vectorArray[j];
					
          			if ((line1.x2 == line2.x1) && (line1.y2 == line2.y1)) 
					{
						// Reverses line1's direction so the range starts pointing back along
						// line1: an angle of 30 gives -150, and -45 gives 135.
						float a1 = (line1.Angle() < 0) ? (line1.Angle() + 180) : (line1.Angle() - 180);  
						float a2 = line2.Angle();
						
						var p = PhysicManager.getinstance().CreateCircle(line1.x2, line1.y2, 0, a1, a2);
						
						var prevPoint = line1.GetJoint2();
						
						p.SetIsDynamic(true);
						
						if (p.AngleRange() > 180) 
						{
							
							if (RuntimeServices.EqualityOperator(prevPoint, null)) 
							{
								line1.SetJoint2(p, line2);
								line2.SetJoint1(p, line1);
								
								this.AddCircle(p);
							}
							else if (p.AngleRange() > prevPoint.AngleRange()) 
							{
								this.RemoveCircle(prevPoint);
								
								line1.GetLinkedLine2().DestroyJoint1();
								line1.DestroyJoint2();
								
								line1.SetJoint2(p, line2);
								line2.SetJoint1(p, line1);
								
								this.AddCircle(p);
							}
							else 
							{
								PhysicManager.getinstance().DestroyPhysicObject(p);
							}
						}
						else 
						{
							PhysicManager.getinstance().DestroyPhysicObject(p);
						}
					}
				}
			}
		}
		
		private void  AddMovieClip(string strName) 
		{
			var anim = AnimationManager.getinstance().CreateAnimation(AnimationManager.getfactory().ID_EMPTY);
			anim.name = strName;
			this._visual.addChildAt(anim, 0);
		}
		
		/// <summary>
		/// Reads the flag from metaInfo, not from _bDrawable.
		/// </summary>
		public virtual bool IsDrawable() 
		{
			var metaLayer = this.metaInfo as MetaLayer;
			return metaLayer.isDrawable;
		}
		
		public virtual bool IsActionLayer() 
		{
			var metaLayer = this.metaInfo as MetaLayer;
			return metaLayer.isActionLayer;
		}
		
		public virtual MovieClip GetContainerById(int id) 
		{
			return CheckAndReturnContainer(id) as MovieClip; 
		}
		
		public virtual MovieClip GetDebugContainer() 
		{
			return CheckAndReturnContainer(DEBUG_ID) as MovieClip;
		}
		
		public virtual MovieClip GetForeFxContainer() 
		{
			return CheckAndReturnContainer(FORE_FX_ID) as MovieClip;
		}
		
		public virtual MovieClip GetEnemyContainer() 
		{
			return CheckAndReturnContainer(ENEMY_ID) as MovieClip;
		}
		
		public virtual MovieClip GetAmmoContainer() 
		{
			return CheckAndReturnContainer(AMMO_ID) as MovieClip;
		}
		
		public virtual MovieClip GetHeroContainer() 
		{
			return CheckAndReturnContainer(PLAYER_ID) as MovieClip;
		}
		
		public virtual MovieClip GetBackFxContainer() 
		{
			return CheckAndReturnContainer(BACK_FX_ID) as MovieClip;
		}
		
		public virtual MovieClip GetItemContainer() 
		{
			return CheckAndReturnContainer(ITEM_PART_ID) as MovieClip;
		}
		
		public virtual MovieClip GetLevelPartContainer() 
		{
			return CheckAndReturnContainer(LEVEL_PART_ID) as MovieClip;
		}
		
		/// <summary>
		/// Maps a container id to a child of _visual by name. DEBUG_ID returns ligneContainer_mc,
		/// and an unknown id returns null.
		/// </summary>
		private DisplayObject CheckAndReturnContainer(int i) 
		{
			DisplayObject obj = null;
			if (i == DEBUG_ID) {
				obj = this._visual.getChildByName("ligneContainer_mc");
			}
			else if (i == FORE_FX_ID) {
				obj = this._visual.getChildByName("foreFxContainer_mc");
			}
			else if (i == ENEMY_ID) {
				obj = this._visual.getChildByName("enemyContainer_mc");
			}
			else if (i == AMMO_ID) {
				obj = this._visual.getChildByName("ammoContainer_mc");
			}
			else if (i == PLAYER_ID) {
				obj = this._visual.getChildByName("playerContainer_mc");
			}
			else if (i == BACK_FX_ID) {
				obj = this._visual.getChildByName("backFxContainer_mc");
			}
			else if (i == ITEM_PART_ID) {
				obj = this._visual.getChildByName("itemContainer_mc");
			}
			else if (i == LEVEL_PART_ID) {
				obj = this._visual.getChildByName("levelPartContainer_mc");
			}
			else {
				new Error("ERROR : LevelLayer_c :: CheckAndReturnStuff :: Wrong Id : " + i);
				return null;
			}
			
			return obj;
		}
		
		/// <summary>
		/// Returns the exponent of the highest set bit of n, testing powers from 2^10 down to 2^0.
		/// For n = 6 the powers 1024 down to 8 are too big and 4 fits, giving 2. n = 1 gives 0, any
		/// n of 1024 or more gives 10, and n of 0 or less gives -1.
		/// </summary>
		public static int ReturnFirstExposantBase2(int n) 
		{
			int i = 10; int nPow = (int)Math.pow(2, i); int tmpN = nPow;
			while (nPow != 0) 
			{
				tmpN = n;
				tmpN -= nPow;
				if (tmpN >= 0) 
				{
					n -= nPow;
					return i;
				}
				
				// Integer halving reaches 0 after 2^0, which ends the loop.
				nPow /= 2;
				i--;
			}
			
			return -1;
		}
		
		/// <summary>
		/// Returns the exponents of all set bits of n from high to low within 2^10..2^0,
		/// subtracting each power that fits: 13 gives [3, 2, 0] and 0 gives an empty array.
		/// </summary>
		public static UnityScript.Lang.Array ReturnArrayOfExposantBase2(int n) 
		{
			int i = 10; int nPow = (int)Math.pow(2, i); int tmpN = nPow; 
			var arrExpo = new UnityScript.Lang.Array();
			while (nPow != 0) 
			{
				tmpN = n;
				tmpN -= nPow;
				if (tmpN >= 0) {
					n -= nPow;
					arrExpo.push(i);
				}
				
				nPow /= 2;
				i--;
			}
			
			return arrExpo;
		}
		
		/// <summary>
		/// Null is ignored; duplicates are not checked.
		/// </summary>
		public virtual void  AddLine(Line oLine) 
		{
			if (RuntimeServices.EqualityOperator(oLine, null)) {
				return;
			}
			
			this._lines.push(oLine);
		}
		
		/// <summary>
		/// Returns false when the line is not in the list.
		/// </summary>
		public virtual bool  RemoveLine(Line oLine) 
		{
			int index = this._lines.GetIndex(oLine);
			if (index != -1) {
				this._lines.RemoveAt(index);
				return true;
			}
			
			return false;
		}
		
		public virtual void  AddCircle(Circle p) 
		{
			if (RuntimeServices.EqualityOperator(p, null)) {
				return;
			}
			
			this._circles.push(p);
		}
		
		public virtual bool  RemoveCircle(Circle circle) 
		{
			int index = this._circles.GetIndex(circle);
			if (index != -1) {
				this._circles.RemoveAt(index);
				return true;
			}
			
			return false;
		}
		
		public virtual void  AddSwitch(GameEventSwitch gameEventSwitch) 
		{
			if (RuntimeServices.EqualityOperator(gameEventSwitch, null)) {
				return;
			}
			
			this._gameEventSwitch.push(gameEventSwitch);
		}
		
		public virtual void  RemoveSwitch(GameEventSwitch gameEventSwitch) 
		{
			Utils.RemoveFromArray(this._gameEventSwitch, gameEventSwitch);
		}
		
		/// <summary>
		/// nTeam is a team bit flag whose highest set bit picks the list, so 4 goes to slot 2 and
		/// so does 6. A value with no bit in 2^0..2^10 yields -1, which is not a valid slot. The
		/// circle is also passed to ammoManager.AddTargetToAllAmmo under the same mask.
		/// </summary>
		public virtual void  AddTeamCollision(Circle oPoint, float nTeam) 
		{
			if (RuntimeServices.EqualityOperator(oPoint, null)) {
				return;
			}
			
			int i = ReturnFirstExposantBase2((int)nTeam);
			var arrTeam = this._teamCollision[i];
			
			arrTeam.AddObject(oPoint);
			
			this._context.ammoManager.AddTargetToAllAmmo(oPoint, (uint)nTeam);
		}
		
		public virtual void  RemoveTeamCollision(Circle oPoint, float nTeam) 
		{
			if (RuntimeServices.EqualityOperator(oPoint, null)) {
				return;
			}
			
			int i = ReturnFirstExposantBase2((int)nTeam);
			var arrTeam = this._teamCollision[i];
			
			// Ammo targets are dropped before the circle leaves the team list, the reverse of the
			// order in AddTeamCollision.
			this._context.ammoManager.RemoveTargetFromAllAmmo(oPoint, (uint)nTeam);
			
			arrTeam.RemoveObject(oPoint);
		}
		
		public virtual CircleArray GetRefCollisionOfTeam(float nTeam) 
		{
			// Team 0 returns null here instead of reaching slot -1. Other values use the same
			// highest-bit slot as AddTeamCollision.
			if ((nTeam == 0) || RuntimeServices.op_Equality(this._teamCollision, null)) {
				return null;
			}
			
			int i = ReturnFirstExposantBase2((int)nTeam);
			return this._teamCollision[i];
		}
		
		/// <summary>
		/// Includes both droppable and wall-kick lines.
		/// </summary>
		public virtual LineArray GetLinesInRange(LineArray outTab, float x, float y, float nRayon) 
		{
			return GetLinesInRange(outTab, x, y, nRayon, true, true);
		}
		
		/// <summary>
		/// Clears outTab and refills it with lines whose bounding circle overlaps the query circle.
		/// Droppable or wall-kick lines are skipped when their flag is false, and an nRayon of -1
		/// takes every line that passes the filters. Returns outTab, or null if _lines is null.
		/// </summary>
		public virtual LineArray GetLinesInRange(LineArray outTab, float x, float y, float nRayon, bool bWithDroppedLine, bool bWithWallKickLine) 
		{
			outTab.Clear();
			
			Line line = null;
			
			Point linePt = null;
			
			float d = 0;
			
			if (RuntimeServices.EqualityOperator(this._lines, null)) {
				return null;
			}
			
			for (int i = 0; i < this._lines.length; i++) 
			{
				line = this._lines.vectorArray[i];
				if (RuntimeServices.EqualityOperator(line, null)) 
				{
					continue;
				}
				
				if (!bWithDroppedLine && line.canDrop) {
					continue;
				}
				
				if (!bWithWallKickLine && line.canWallKick) {
					continue;
				}
				
				linePt = line.GetCenterPoint();
				// Compares squared distances, so no square root is needed. Example: a centre 5
				// away gives 25; a line radius squared of 16 plus nRayon 3 squared (9) also gives
				// 25, and 25 < 25 fails, so the line is excluded.
				d = (((x - linePt.x) * (x - linePt.x)) + ((y - linePt.y) * (y - linePt.y)));
				if ((nRayon == -1) || (d < (line.GetRayonCarre() + (nRayon * nRayon)))) 
				{
					outTab.push(this._lines.vectorArray[i]);
				}
      		}
			
			return outTab;
    	}

    /// <summary>
    /// Same pattern as GetLinesInRange, but for circles. The test here is inclusive and uses the
    /// square of the summed radii: circle radius 2 and nRayon 3 keep circles up to 5 away, with a
    /// squared distance of 25 included.
    /// </summary>
    public virtual CircleArray GetPointsInRange(CircleArray outTab, float x, float y, float nRayon) 
		{
			outTab.Clear();
			
			Circle circle = null;
			
			if (RuntimeServices.EqualityOperator(this._circles, null)) 
			{
				return null;
			}
			
			for (int i = 0; i < this._circles.length; i++) 
			{
				circle = this._circles.vectorArray[i];
				if (RuntimeServices.EqualityOperator(circle, null)) 
				{
					continue;
				}
				
				if ((nRayon == -1) || (circle.GetDistanceCarre(x, y) <= ((nRayon + circle.rayon) * (nRayon + circle.rayon)))) 
				{
					outTab.push(this._circles.vectorArray[i]);
				}
      		}
			
			return outTab;
    	}

		public virtual int GetBmpUseCount(Bitmap bmp) 
		{
			return 0;
		}
	
    public virtual string GetLevelPart(float i, float j) { return string.Empty; }

    public virtual void SetDynamicPart(int i, int j, string str) {}
    public virtual float GetWidth() { return this._mapBounds.width;}
        
    public virtual float GetHeight() { return this._mapBounds.height; }
        
    public virtual string GetName() { return this._name; }
        
    public virtual MovieClip GetContainer() { return this._visual; }
        
    public virtual float GetZ() 
		{
			var metaLayer = this.metaInfo as MetaLayer;
			return metaLayer.z;
		}
        
    /// <summary>
    /// Stores z on the MetaLayer, truncated to int and never below -(Z_POSITION_START - 1). This
    /// keeps Z_POSITION_START + z at 1 or more for the divisions in GetPctOfView, GetXFromCam and
    /// GetYFromCam.
    /// </summary>
    public virtual void SetZ(float z) 
		{
			var metaLayer = this.metaInfo as MetaLayer;
			metaLayer.z = (int)Math.max(-(GameCamera.Z_POSITION_START - 1), z);
		}
        
    public virtual void SetZoom(float n) { this._nZoom = n; }

    public virtual float GetZoom() { return this._nZoom; }

    /// <summary>
    /// Depth scale of the layer: z of 0 gives 1, z equal to Z_POSITION_START gives 0.5, and
    /// negative z gives values above 1.
    /// </summary>
    public virtual float GetPctOfView() 
		{
			return GameCamera.Z_POSITION_START / (GameCamera.Z_POSITION_START + this.GetZ());
		}

    /// <summary>
    /// Scrolls the layer by dividing the camera x by the depth scale, subtracting xOffset and
    /// centring on half the view width. Camera x 100, scale 0.5, xOffset 20 and width 800 give 400
    /// - (200 - 20) = 220.
    /// </summary>
    public virtual float GetXFromCam() 
		{
			float nx = this._context.camera.GetX();
			
			float nPctOfView = GameCamera.Z_POSITION_START / (GameCamera.Z_POSITION_START + this.GetZ());
			nx /= nPctOfView;
			
			nx -= this.xOffset;
			
			return -(nx - (this._context.camera.widthView / 2));
		}
		
		/// <summary>
		/// Same calculation as GetXFromCam on the y axis, using yOffset and heightView.
		/// </summary>
		public virtual float GetYFromCam() 
		{
			float ny = this._context.camera.GetY();
			
			float nPctOfView = GameCamera.Z_POSITION_START / (GameCamera.Z_POSITION_START + this.GetZ());
			ny /= nPctOfView;
			
			ny -= this.yOffset;
			
			return -(ny - (this._context.camera.heightView / 2));
		}
		
		/// <summary>
		/// Clears the team lists without destroying their circles, then hands every line and circle
		/// to PhysicManager, joint circles from ConnectLine included. Finally it destroys the eight
		/// containers before their parent _visual.
		/// </summary>
		public override void  Destroy() 
		{
			base.Destroy();
			
			for (int i = 0; i < this._context.teamFactory.NB_TEAM; i++) 
			{
				this._teamCollision[i].Clear();
				this._teamCollisionNull[i].Clear();
			}
					
			while (this._lines.length > 0) 
			{
				var obj = this._lines.shift();
				PhysicManager.getinstance().DestroyPhysicObject(obj);
			} 
			
			while (this._circles.length > 0) 
			{
				var obj = this._circles.shift();
				PhysicManager.getinstance().DestroyPhysicObject(obj);
			} 

    	AnimationManager.getinstance().Destroy((FlashAnimation)this.CheckAndReturnContainer(DEBUG_ID));
			AnimationManager.getinstance().Destroy((FlashAnimation)this.CheckAndReturnContainer(FORE_FX_ID));
			AnimationManager.getinstance().Destroy((FlashAnimation)this.CheckAndReturnContainer(ENEMY_ID));
			AnimationManager.getinstance().Destroy((FlashAnimation)this.CheckAndReturnContainer(AMMO_ID));
			AnimationManager.getinstance().Destroy((FlashAnimation)this.CheckAndReturnContainer(PLAYER_ID));
			AnimationManager.getinstance().Destroy((FlashAnimation)this.CheckAndReturnContainer(BACK_FX_ID));
			AnimationManager.getinstance().Destroy((FlashAnimation)this.CheckAndReturnContainer(ITEM_PART_ID));
			AnimationManager.getinstance().Destroy((FlashAnimation)this.CheckAndReturnContainer(LEVEL_PART_ID));
			
			AnimationManager.getinstance().Destroy(this._visual);
		}

    public virtual LevelPartManager levelPartMgr 
		{
			get { return this._levelPartMgr; }
			set { this._levelPartMgr = value; }
		}

    public virtual FlashAnimation visual 
		{ 
			get { return this._visual; } 
		}

    /// <summary>
    /// These properties read through metaInfo as a MetaLayer, so they need Init to have run with a
    /// MetaLayer.
    /// </summary>
    public virtual float compression 
		{ 
			get 
			{ 
				var metaLayer = this.metaInfo as MetaLayer;
				return metaLayer.compression;
			}
		}
    
    public virtual int levelPartWidth 
		{ 
			get 
			{
				var metaLayer = this.metaInfo as MetaLayer;
				return metaLayer.levelPartWidth;
			}
		}
	
    public virtual int levelPartHeight 
		{ 
			get 
			{ 
				var metaLayer = this.metaInfo as MetaLayer;
				return metaLayer.levelPartHeight;
			}
		}
    
    /// <summary>
    /// Writes go straight to the MetaLayer and change the result of GetXFromCam at once.
    /// </summary>
    public virtual int xOffset 
		{ 
			get 
			{ 
				var metaLayer = this.metaInfo as MetaLayer;
				return metaLayer.xOffset;
			}
			set 
			{ 
				var metaLayer = this.metaInfo as MetaLayer;
				metaLayer.xOffset = value;
			}
		}
		
    public virtual int yOffset 
		{ 
			get 
			{ 
				var metaLayer = this.metaInfo as MetaLayer;
				return metaLayer.yOffset;
			}
			set 
			{ 
				var metaLayer = this.metaInfo as MetaLayer;
				metaLayer.yOffset = value;
			}
		}
		
    public virtual MetaLayer metaLayer 
		{
			get 
			{
				return this.metaInfo as MetaLayer;
			}
		}

    public virtual Rectangle boundsVisibleInCam 
		{
			get 
			{
				return this.levelPartMgr.boundsVisibleInCam;
			}
		}
		
    /// <summary>
    /// Returns the same Point instance on every call, overwritten each time, so callers must copy
    /// it to keep a value. The mouse position is made relative to the game's origin, then converted
    /// by the camera into this layer's coordinates. Without an initialised context it is (0, 0).
    /// </summary>
    public virtual Point mousePosOnLayer 
		{
			get 
			{
			if (!RuntimeServices.EqualityOperator(this._context, null) && this._context.isInit) 
			{
				this._mousePosOnLayer.x = KeyManager.GetMousePos().x - this._context.x;
				this._mousePosOnLayer.y = KeyManager.GetMousePos().y - this._context.y;
				
				this._context.camera.ConvertPointToMoteur(this._mousePosOnLayer, this);
			}
			else {
				this._mousePosOnLayer.x = 0;
				this._mousePosOnLayer.y = 0;
			}
			
			return this._mousePosOnLayer;
			}
		}		
}
