/*
 * One tile of a level layer: it holds its grid position, a Bitmap scaled by the inverse of the
 * precision, and links to its four neighbours. Init fills it, and SetPos places the bitmap on
 * whole pixels. Hide unlinks it on both sides and takes it off the display so the tile can be
 * reused, while Destroy also marks it uninitialised.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
	public class LevelPart
	{
		private LevelPart _left;
		
		private LevelPart _right;
		
		private LevelPart _up;
		
		private LevelPart _down;
		
		private Point _pPos;
		
		private Bitmap _visual;
		
		private BitmapData _bmpData;
		
		private bool _isInit;
		
		public LevelPart() 
		{
			this._left = null;
			this._right = null;
			this._up = null;
			this._down = null;
			this._pPos = new Point();
			this._visual = new Bitmap();
			this._isInit = false;
		}
		
		/// <summary>
		/// precision acts as a resolution factor: 2 shows the bitmap at half size.
		/// </summary>
		public virtual void  Init(BitmapData bmpData, float x, float y, float precision, bool bShowGrid) 
		{
			this._pPos.x = x;
			this._pPos.y = y;
			
			this._visual.bitmapData = bmpData;
			this._bmpData = bmpData;
			
			this._visual.scaleX = 1 / precision;
			this._visual.scaleY = 1 / precision;
			
			this._isInit = true;
		}

    public virtual Point GetMatrixPos() 
		{ 
			return this._pPos; 
		}

    public virtual int GetMatrixPosX() 
		{ 
			return (int)this._pPos.x; 
		}
	
    public virtual int GetMatrixPosY() 
		{ 
			return (int)this._pPos.y; 
		}

    public virtual bool IsOnStage() 
		{ 
			return !RuntimeServices.EqualityOperator(this._visual.parent, null); 
		}
		
		public virtual void  Hide() 
		{
			// Each link is cleared on the neighbour too, so no neighbour keeps a pointer back to a
			// hidden tile.
			if (!RuntimeServices.EqualityOperator(this._left, null)) 
			{
				this._left.right = null;
				this._left = null;
			}
			
			if (!RuntimeServices.EqualityOperator(this._right, null)) 
			{
				this._right.left = null;
				this._right = null;
			}
			
			if (!RuntimeServices.EqualityOperator(this._up, null)) 
			{
				this._up.down = null;
				this._up = null;
			}
			
			if (!RuntimeServices.EqualityOperator(this._down, null)) 
			{
				this._down.up = null;
				this._down = null;
			}
			
			if (!RuntimeServices.EqualityOperator(this._visual.parent, null)) 
			{
				this._visual.parent.removeChild(this._visual);
			}
			
			// The Bitmap still holds the bitmap data; only this field and the grid position are
			// reset, and isInit stays true.
			this._bmpData = null;
			this._pPos.x = this._pPos.y = 0;
		}
		
		public virtual void  Destroy() 
		{
			this._isInit = false;
			this.Hide();
		}
		
		/// <summary>
		/// Pads both coordinates to at least three characters: x 5 and y 120 give (5  ,120).
		/// </summary>
		public override string ToString() 
		{
			var a = this._visual.x + "";
			var b = this._visual.y + "";
			
			while (a.Length < 3) {
				a = a + " ";
			}
			
			while (b.Length < 3) {
				b = b + " ";
			}
			
			return "(" + a + "," + b + ")";
		}

    /// <summary>
    /// Floors to whole pixels, so 10.7 becomes 10 and -0.5 becomes -1.
    /// </summary>
    public virtual void SetPos(float x, float y) 
		{
			if (RuntimeServices.EqualityOperator(this._visual, null)) 
			{
				Debug.Log("ERROR :: LevelPart_c :: SetPos :: m_bmp = null");
				Debug.Log("this.x : " + this._pPos.x);
				Debug.Log("this.y : " + this._pPos.y);
			}
			else {
				this._visual.x = Math.floor(x);
				this._visual.y = Math.floor(y);
			}
		}

    /// <summary>
    /// Neighbour setters change only this side; Hide clears both.
    /// </summary>
    public virtual LevelPart left 
		{
			get { return this._left; }
			set { this._left = value; }
		}

    public virtual LevelPart right 
		{
			get { return this._right; }
			set { this._right = value; }
		}
    
    public virtual LevelPart up 
		{
			get { return this._up; }
			set { this._up = value; }
		}
    
    public virtual LevelPart down 
		{
			get { return this._down; }
			set { this._down = value; }
		}

    public virtual float x 
		{ 
			get { return this._visual.x; }
			set { this._visual.x = value; }
		}
    
    public virtual float y 
		{
			get { return this._visual.y; }
			set { this._visual.y = value; }
		}
    
    public virtual Bitmap visual 
		{ 
			get { return this._visual; } 
		}
    
    public virtual bool isInit 
		{ 
			get { return this._isInit; } 
		}
	}
