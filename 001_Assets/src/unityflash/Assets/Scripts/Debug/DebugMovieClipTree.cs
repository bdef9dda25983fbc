/*
 * Groups the direct children of one MovieClip by runtime type name. Each Update zeroes every class
 * count, counts each child into an existing class node or a new one, renames itself with the
 * container name and child count, and then removes class nodes whose count stayed zero. The order
 * matters: zeroing must come before counting, and pruning after it. For example, children of types
 * A, A and B yield "A : 2" and "B : 1".
 */
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class DebugMovieClipTree : DebugTree{
	
	private MovieClip _movieClip;
	/// <summary>
	/// Mirrors the class nodes added as children of this tree, so that findInArray and the pruning
	/// step can reach them.
	/// </summary>
	private Array _childs;
	private string _containerName;
	public DebugMovieClipTree(MovieClip mc){
		_movieClip = mc;
		_childs = new Array();
	}
	
	public override void Update(Game context){
		base.Update(context);
		
		this.PutToZero();
		DebugMovieClipClassTree child;
		
		for(int i = 0; i < _movieClip.numChildren; i++){
			DisplayObject obj = _movieClip.getChildAt(i);
			string className = obj.GetType().ToString();
			int indexArray = this.findInArray(className);
			if(indexArray != -1){
				 child = _childs[indexArray] as DebugMovieClipClassTree;
				 child.nb = child.nb + 1;
			}else{
				child = new DebugMovieClipClassTree(className);
				child.nb = 1;
				AddChild(child);
				_childs.push(child);
			}
		}
		name = _containerName+"("+_movieClip.numChildren+")";
		
		this.RemoveUnusedClass();
		
		
	}

	private void PutToZero(){
		for(int i = 0; i < _childs.length; i++){
				DebugMovieClipClassTree child = _childs[i] as DebugMovieClipClassTree;
				child.nb = 0;
		}
	}
	/// <summary>
	/// Linear search by class name. It returns the index into _childs, or -1 when no node exists
	/// for that name yet.
	/// </summary>
	private int findInArray(string str){
		for(int i = 0; i < _childs.length; i++){
			DebugMovieClipClassTree child = _childs[i] as DebugMovieClipClassTree;
			if(child.className == str){
				return i;
			}
		}
		return -1;
	} 
	
	private void RemoveUnusedClass(){
		for(int i = 0; i < _childs.length; i++){
			DebugMovieClipClassTree child = _childs[i] as DebugMovieClipClassTree;
			if(child.nb <= 0){
				Utils.RemoveFromArray(_childs, child);
				RemoveChild(child);
				// Steps back because removing the entry shifts the next one into index i. Without
				// this, that entry would be skipped.
				i--;
			}
		}
	}
	
	
	public virtual string containerName
	{
		get{
			return _containerName;
		}
		set{
			_containerName = value;
		}
	}
}
