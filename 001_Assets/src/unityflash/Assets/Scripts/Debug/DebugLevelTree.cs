/*
 * Root "Visual" debug node. Update scans the level manager's layers, leaving i equal to the layer
 * count. It then drops any tracked layer nodes from that index onward, removing each from both the
 * tree and _layersChild. The while loop ends only once RemoveFromArray has shortened _layersChild
 * to i entries, because i itself never changes.
 */
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class DebugLevelTree : DebugTree{
	
	private Array _layersChild;
	public DebugLevelTree():base(){
		_layersChild = new Array();
		name = "Visual";
	}
	public override void Update(Game context){
		base.Update(context);
		Array allLayers = context.levelManager.GetAllLayers();
		string isAction;
		LevelLayer tempChild;
		DebugLayerTree layerChild;
		int i;
		for (i = 0; i < allLayers.length; i++) {
			tempChild = allLayers[i] as LevelLayer;
			isAction = tempChild.IsActionLayer()==true?"(A)":string.Empty;
		}
		while(i< _layersChild.length){
			layerChild = _layersChild[i] as DebugLayerTree;
			RemoveChild(layerChild);
			Utils.RemoveFromArray(_layersChild, layerChild);
		}
	}
	
}
