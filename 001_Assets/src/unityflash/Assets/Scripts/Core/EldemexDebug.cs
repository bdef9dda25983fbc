/*
 * Static debug-drawing helpers keyed by drawing-group id. AddDessinGroup registers a MovieClip
 * container for an id and clears it. ChangeCouleur sets the line style on that container's
 * graphics, and EffaceGroupeDessin clears it and restores the default green style. A group must be
 * registered before any method that restyles it is called. The line, point and circle helpers all
 * target group GD_LIGNE and add the camera offset of the action layer to coordinates where they
 * compute positions.
 */
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class EldemexDebug{

	// groupes de dessin
	public static float GD_BALL  = 1;
	public static float GD_HELP  = 2;
	public static float GD_POINT = 3;
	/// <summary>
	/// Group 0 is the default target of every drawing helper in this class, and GetContainer
	/// returns it.
	/// </summary>
	public static float GD_LIGNE = 0;
	/// <summary>
	/// Holds the containers, indexed by the group id cast to int.
	/// </summary>
	private static Array tabGrpDessin   = new Array() ;
	/// <summary>
	/// Records ids in registration order. Registering the same id twice pushes it twice.
	/// </summary>
	private static Array tabGrpID       = new Array() ;
	
	private static bool _showLines;
	
	public static void DessineLineFromPoints(Game context, Point p1, Point p2){
		// The default color is green, 0x00FF00.
		DessineLineFromPoints(context, p1, p2, 0x00FF00);
	}
	
	public static void DessineLineFromPoints(Game context, Point p1, Point p2, int color){

		ChangeCouleur(2, color, 1, GD_LIGNE);		
		MakeLine(context, p1.x, p2.x, p1.y, p2.y, GD_LIGNE);
	}

	// trace une ligne à partir des points
	public static void MakeLine(Game context, float x1, float x2, float y1, float y2){
		MakeLine(context, x1, x2, y1, y2, GD_LIGNE);
	}

	public static void MakeLine(Game context, float x1, float x2, float y1, float y2, float grpId){
	}
	public static void MakeLineFromMc(Game context, MovieClip mc1, MovieClip mc2, float grpId){
		MakeLine(context, mc1.x, mc2.x, mc1.y, mc2.y, grpId);

	}
	// Dessine des points à utilisant des cercles
	public static void DessinePoints(Game context, Array tabPoint)
	{
		DessinePoints(context, tabPoint, 0x00FF00);
	}
	public static void DessinePoints(Game context, Array tabPoint, int color)
	{
	
		ChangeCouleur(2, color, 100, GD_LIGNE);
		
		for (int i = 0; i < tabPoint.length; i++) {
			Circle point = tabPoint[i] as Circle;
			if(point == null){
				continue;
			}
			float rayon = point.rayon;
			// Adds the camera offset for the action layer so that the circle's position lines up
			// with what is currently on screen.
			float x = point.x + context.camera.GetOffsetX(context.actionLayer);
			float y = point.y + context.camera.GetOffsetY(context.actionLayer);
		}
	
	}	
		
	public static void DessineCircle(Game context, float x, float y, float rayon)
	{
		DessineCircle(context,  x,  y,  rayon, 0x00FF00);
		
	}		
	public static void DessineCircle(Game context, float x, float y, float rayon, int color)
	{
		float xLocal = x + context.camera.GetOffsetX(context.actionLayer);
		float yLocal = y + context.camera.GetOffsetY(context.actionLayer);
		ChangeCouleur(2, color, 100, GD_LIGNE);	
	}	
	
	public static void DessineLigne(Game context, Array tabLines){
		DessineLigne(context, tabLines, 0x00FF00);
	}
	public static void DessineLigne(Game context, Array tabLines, int color){

		ChangeCouleur(2, color, 1, GD_LIGNE);
		bool isDouble = false;
		Line currLine;
		// A line whose reverse also appears later in the array counts as doubled. For example, A
		// (0,0)->(10,0) followed by B (10,0)->(0,0) marks A, but not B, because each inner scan
		// only looks at the entries after the current one. Entries that are not Line, or that have
		// no metaInfo, are skipped on both sides.
		for (int cptCurr = 0; cptCurr < tabLines.length; cptCurr++) {
			isDouble = false;
			currLine = tabLines[cptCurr] as Line;
			if(currLine == null || currLine.metaInfo == null){
				continue;
			}
			for(int cptT = cptCurr; cptT < tabLines.length; cptT++){
				
				if(cptT == cptCurr){
					continue;
				}
				Line testedLine = tabLines[cptT] as Line;
				if(testedLine == null || testedLine.metaInfo == null){
					continue;
				}
				if( testedLine.x1 == currLine.x2 ){
					if(	testedLine.y1 == currLine.y2 &&
						testedLine.x2 == currLine.x1 &&
						testedLine.y2 == currLine.y1){
						isDouble = true;
					}
				}			
			}
			if(isDouble){
				// Doubled lines get a thick red style (thickness 3). The style is then reset to
				// green at thickness 1, so later lines are not drawn red.
				ChangeCouleur(3, 0xFF0000, 100, GD_LIGNE);
				MakeLine(context, currLine.x1, currLine.x2, currLine.y1, currLine.y2,GD_LIGNE);
				ChangeCouleur(1, 0x00FF00, 100, GD_LIGNE);
			}else{
				MakeLine(context, currLine.x1, currLine.x2, currLine.y1, currLine.y2,GD_LIGNE);
			}
		}
		
	}	
/////// DESSIN
//// Cree un groupe de dessin
	public static bool AddDessinGroup(float grpId, MovieClip mcContainer)
	{
		if(mcContainer == null){
			return false;
		}
		// Storing the container before EffaceGroupeDessin is required, because the clear step
		// looks up the container by this same index.
		tabGrpDessin[(int)grpId] = mcContainer;	
		tabGrpID.push(grpId);
		EffaceGroupeDessin(grpId);		
		return true;
	}
	
	public static void ChangeCouleur(float nEpaisseur, float hexaCouleur, float nAlpha, float grpId){
		// There is no null check. The group must have been registered through AddDessinGroup,
		// otherwise mc is null. The float arguments are truncated to uint for thickness and color.
		MovieClip mc = (MovieClip)tabGrpDessin[(int)grpId];
		mc.graphics.lineStyle((uint)nEpaisseur, (uint)hexaCouleur, nAlpha);
	}
	
	public static bool EffaceGroupeDessin(float grpId){
	////// Les dessins :
		if(tabGrpDessin[(int)grpId]== null){
			return false;			
		}
		MovieClip mc = (MovieClip)tabGrpDessin[(int)grpId];
		mc.graphics.clear();
		ChangeCouleur(2, 0x00FF00, 100, grpId);
		return true;
	}		
	
	// recupere le movieclip dans (a changé risque d'être boguer)
	public static MovieClip GetContainer(){
		return (MovieClip)tabGrpDessin[(int)GD_LIGNE];
	}	
	public static bool getshowLines(){
		return _showLines;
	}
	public static void setshowLines(bool value){
		_showLines = value;
	}
}
