/*
 * Collapsible node of an on-screen debug tree, made of a clickable text label and a switch glyph
 * inside one MovieClip that also holds the children's visuals. Clicking the label toggles Open and
 * Close. Any change in children or open state runs RecurRender, which redraws the glyph, lays out
 * or hides the children, and repeats up the parent chain so ancestors re-lay out around the new
 * height. Update walks the subtree and then fires this node's optional callback.
 */
using System ;


using UnityEngine ;

[System.Serializable()]
public class DebugTree : IDebugTreeChild {
	private UnityScript.Lang.Array _childs ;
	
	private string _name ;
	private TextField _txt ;
	
	private MovieClip _visual ;
	private MovieClip _txtContainer ;
	
	private bool _isOpen ;
	private DebugTree _parent ;
	
	private Callback _updateCallBack ;
	
	
	public DebugTree() {
		_childs = new UnityScript.Lang.Array() ;
		
		_txt = new TextField() ;
		_txt.textColor = 0xFFFFFF ;
		// The text starts at x 20, past the glyph, which spans x 5 to 15.
		_txt.x = 20 ;
		_txt.selectable = false ;
		_txt.autoSize = "LEFT" ;
		
		_txtContainer = new MovieClip() ;
		_txtContainer.addChild( _txt ) ;
		
		_txtContainer.buttonMode = true ;
		_txtContainer.useHandCursor = true ;
		
		_visual = new MovieClip() ;
		_visual.addChild( _txtContainer ) ;
		
		DrawSwitch() ;
		
		_txtContainer.addEventListener( MouseEvent.MOUSE_DOWN , new ClickHandler( onClick ) , false , 0 , true ) ;
	}
	
	public virtual void Update( Game context ) {
		for( int i = 0 ; i < _childs.length ; i++ ) {
			DebugTree t = _childs[ i ] as DebugTree ;
			t.Update( context ) ;
		}
		
		if( _updateCallBack != null )
			_updateCallBack.DoCallback() ;
	}
	
	
	private void DrawSwitch() {
		_visual.graphics.clear() ;
		
		// Leaf nodes draw no glyph; an open node shows a horizontal bar and a closed node a filled
		// circle.
		if( _childs.length > 0 ) {
			if( _isOpen ) {
				_visual.graphics.lineStyle( 2 , 0xAAAAFF ) ;
				_visual.graphics.moveTo( 5 , 10 ) ;
				_visual.graphics.lineTo( 15 , 10 ) ;
			} else {
				_visual.graphics.beginFill( 0xAAAAFF ) ;
				_visual.graphics.drawCircle( 10 , 10 , 5 );
				_visual.graphics.endFill() ;
			}
		}
	}
	
	private void onClick( MouseEvent e ) {
		if( _isOpen )
			Close()  ;
		else
			Open() ;
	}
	
	
	private void RenderChildren() {
		int i ; 
		DebugTree t = null ;
		
		if( _isOpen ) {
			// Children stack below this node's own 15-pixel row, each moved down by the height of
			// the one before. For example, child heights 15 and 45 give y values of 15 and 30, and
			// a third child would sit at 75.
			int yPos = 15 ;
			for( i = 0 ; i < _childs.length ; i++ ) {
				t = _childs[ i ] as DebugTree ;
				
				t.getvisual().visible = true ;
				t.getvisual().x = 15 ;
				t.getvisual().y = yPos ;
				
				yPos += t.GetChildHeight() ;
			}
		} else {
			for( i = 0 ; i < _childs.length ; i++ ) {
				t = _childs[ i ] as DebugTree ;
				t.getvisual().visible = false ;
			}
		}
	}
	
	
	private void RecurRender() {
		DrawSwitch() ;
		RenderChildren() ;
		
		// Climbing to the root is needed because each parent's layout depends on this node's
		// height.
		if( parent != null )
			parent.RecurRender() ;
	}
	
	
	
	public virtual void AddChild( DebugTree child ) {
		if( Utils.IsInArray( _childs , child ) )
			return ;
		
		_childs.push( child ) ;
		_visual.addChild( child.getvisual() ) ;
		child.parent = this ;
		
		RecurRender() ;
	}
	
	public virtual void AddChildAt( DebugTree child , int i ) {
		if( Utils.IsInArray( _childs , child ) )
			return ;
		
		// Only the list order sets the layout position; the display child is appended either way.
		_childs.splice( i , 0 , child ) ;
		_visual.addChild( child.getvisual() ) ;
		child.parent = this ;
		
		RecurRender() ;
	}
	
	public virtual void RemoveChild( DebugTree child ) {
		
		if( !Utils.IsInArray( _childs , child ) )
			return ;
		
		Utils.RemoveFromArray( _childs , child ) ;
		_visual.removeChild( child.getvisual() ) ;
		child.parent = null ;
		
		RecurRender() ;
	}
	
	public virtual void RemoveAllChild() {
		while( _childs.length > 0 ) {
			RemoveChild( _childs[ 0 ] as DebugTree ) ;
		}
	}
	
	
	public virtual DebugTree GetChildAt( int i ) {
		return _childs[ i ] as DebugTree ;
	}
	
	public virtual int numChild {
		get { return _childs.length ; }
	}
	
	public virtual void Open() {
		_isOpen = true ;
		DrawSwitch() ;
		RecurRender() ;
	}
	
	public virtual void Close() {
		_isOpen = false ;
		DrawSwitch() ;
		RecurRender() ;
	}
	
	public virtual void Destroy() {
		// A fresh ClickHandler is passed here, but its Equals compares the wrapped delegate, so it
		// counts as equal to the handler added in the constructor.
		_txtContainer.removeEventListener( MouseEvent.MOUSE_DOWN , new ClickHandler( onClick ) ) ;
	}
	
	public virtual int GetChildHeight() {
		// A closed node is one 15-pixel row, and an open node adds each child's height. For
		// example, an open node with two closed children is 45; adding an open child that holds
		// one closed child makes it 45 + 30 = 75.
		if( !_isOpen )
			return 15 ;
		else {
			int h = 15 ;
			
			for( int i = 0 ; i < _childs.length ; i++ ) {
				DebugTree t = _childs[ i ] as DebugTree ;
				if( t.isOpen )
					h += t.GetChildHeight() ;
				else
					h += 15 ;
				
			}
			
			return h ;
		}
	}
	
	
	
	public virtual string name {
		get { return _name ; }
		set {
			_name = value ;
			_txt.text = value ;
		}
	}
	
	public virtual DisplayObject getvisual() {
		return _visual ;
	}
	
	public virtual float getheight() {
		// Unlike GetChildHeight, this counts each child as one row without looking into open
		// children.
		if( !_isOpen )
			return 15 ;
		else
			return _childs.length * 15 + 15 ;
	}
	
	public virtual DebugTree parent {
		get { return _parent ; }
		set { _parent = value ; }
	}
	
	public virtual Callback updateCallBack {
		get { return _updateCallBack ; }
		set { _updateCallBack = value ; }
	}
	
	public virtual bool isOpen {
		get { return _isOpen ; }
	}
	
	private sealed class ClickHandler : Boo.Lang.ICallable {
		private readonly Action<MouseEvent> _handler ;
		
		public ClickHandler( Action<MouseEvent> handler ) {
			_handler = handler ;
		}
		
		public object Call( object[] args ) {
			_handler( args != null && args.Length > 0 ? args[ 0 ] as MouseEvent : null ) ;
			return null ;
		}
		
		public override bool Equals( object obj ) {
			ClickHandler other = obj as ClickHandler ;
			return other != null && other._handler == _handler ;
		}
		
		public override int GetHashCode() {
			return _handler.GetHashCode() ;
		}
	}
}
