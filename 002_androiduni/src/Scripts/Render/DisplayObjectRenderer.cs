/*
 * Draws a tree of DisplayObjects depth-first, pushing children onto a chain linked through
 * tempNext and passing concatenated matrices, rotation and color transforms from parent to child.
 * Shapes become quad meshes on prefabs cached by PrefabManager, text fields become placed
 * SpriteText objects, and mouse-enabled nodes get a box collider fitted to their hit area. Text
 * fields inside a batch wait in a static buffer and are drawn grouped by font. The static _depth
 * is reset before each walk and gives each drawn item a lower z than the one before.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

[System.Serializable]
public class DisplayObjectRenderer : MonoBehaviour {

    public DisplayObject displayObject;
    [System.NonSerialized]
    private static Matrix4x4 _startMatrix;
    [System.NonSerialized]
    private static Color _startColor;

    [System.NonSerialized]
    private static Vector3 _tempVecSE = new Vector3(0, 0, 0);
    [System.NonSerialized]
    private static Vector3 _tempVecNW = new Vector3(0, 0, 0);
    /// <summary>
    /// Holds batched text fields at indices 0 to _txtFieldIndex, at most 100; an index of -1 means
    /// empty.
    /// </summary>
    [System.NonSerialized]
    private static TextField[] _txtField = new TextField[100];
    [System.NonSerialized]
    private static int _txtFieldIndex = -1;
    /// <summary>
    /// Lowered by each shape or text draw and used as that item's z.
    /// </summary>
    [System.NonSerialized]
    private static int _depth = 0;

    virtual public void Start()
    {
        // Start must run before drawing, since the root's matrix is copied from this one.
        _startMatrix = Matrix4x4.identity;
        _startColor = Color.white;
        Vector4 aux = _startMatrix.GetColumn(3);
        aux.x = 0;
        aux.y = 0;
        _startMatrix.SetColumn(3, aux);
    }

    virtual public IEnumerator DrawCoRoute(){
        while(true){
            _depth = 0;
            DrawDisplayTree();
            yield return null;
        }
    }

    virtual public void Draw()
    {
        _depth = 0;
        DrawDisplayTree();
    }

    virtual public void DrawDisplayTree()
    {
        // The root's own _matrix is never applied.
        displayObject.transform.concatenedMatrix = _startMatrix;
        int numChildren=0;
        // cant counts nodes still to visit and next heads the pending chain; next starts as the
        // root itself, so the last pop lands on the root rather than on null.
        int cant = 1;
        DisplayObject next = displayObject;
        DisplayObject curr = next;
        bool inTextFieldBatch=false;
        ShapeObject shape=null;
        DisplayObjectContainer doc=null;
        DisplayObject child=null;
        TextField txt=null;
        bool mustUpdate=false;
        Transform2D chTrans = null;
        Transform2D currTrans = null;

        _txtFieldIndex = -1;
        for (; cant > 0; cant--)
        {
            if (curr.visible)
            {
                // End is checked before start, so one node can close a batch and open the next.
                if (curr.endTextFieldBatch)
                {
                    
                    DrawTextFieldBatch();
                    inTextFieldBatch = false;
                }

                if (curr.startTextFieldBatch)
                {
                    inTextFieldBatch = true;
                    // next is still the node after curr, before curr's children are pushed, so the
                    // batch covers curr's whole subtree and closes on reaching that node.
                    if (next != null) next.endTextFieldBatch = true;
                }

                // The collider takes its z from _depth as left by the previous drawn item.
                if (curr.hasMouseEvent && curr.mouseEnabled) 
                    AddMouseCollider(curr, curr.transform.concatenedMatrix);

                if (curr.isShape)
                {
                    shape = curr as ShapeObject;

                    DrawShape(shape, shape.transform.concatenedMatrix, shape.transform.colorTransform);

                }
                else if (curr.isTextfield)
                {
                    txt = curr as TextField;
                    if (inTextFieldBatch)
                    {
                        _txtFieldIndex++;
                        _txtField[_txtFieldIndex] = txt;
                    }
                    else
                        DrawTextField(txt, txt.transform.concatenedMatrix, txt.transform.colorTransform);

                    txt.onEnterFrame();
                }
                else
                {
                    curr.onEnterFrame();

                    doc = curr as DisplayObjectContainer;
                    numChildren = doc.numChildren;
                    currTrans = curr.transform;
                    mustUpdate = currTrans.mustUpdateConcatened;

                    // Children are pushed last to first, so the first child ends on top and
                    // siblings are visited in order, each followed by its own subtree.
                    child = doc.lastChild;
                    while (numChildren > 0)
                    {
                        ++cant;
                        child.tempNext = next;
                        next = child;
                        chTrans = child.transform;
                        // Recomputed only if parent or child was flagged; flagging the child
                        // carries the recomputation on into its own children.
                        if (mustUpdate || chTrans.mustUpdateConcatened)
                        {
                            if(chTrans._isDirty) chTrans.CalcMatrix();
                            chTrans.concatenedMatrix = currTrans.concatenedMatrix * chTrans._matrix;

                            chTrans.concatenedRot = currTrans.concatenedRot + chTrans.rotation;

                            chTrans.mustUpdateConcatened = true;
                            if (child.isTextfield){
                                // DrawTextField reads these translation components, so the 0.123
                                // added here shows up in text placement.
                                chTrans.concatenedMatrix.m03 = chTrans.concatenedMatrix.m03 + 0.123f;
                                chTrans.concatenedMatrix.m13 = chTrans.concatenedMatrix.m13 + 0.123f;
                            }
                        }

                        // The color transform, unlike the matrix, is concatenated on every walk.
                        chTrans.colorTransform.Concat(currTrans.colorTransform);
                        --numChildren;
                        child = child.prevSibling;
                    }
                    currTrans.mustUpdateConcatened = false;
                }
            }
            curr = next;
            next = curr.tempNext;
            curr.tempNext = null;
        }
        // Flushes a batch still open when the walk ends.
        DrawTextFieldBatch();
    }

    /// <summary>
    /// Each pass takes the font of the first entry left, draws and clears every entry with that
    /// font, and lowers j per draw; for fonts A, B, A, pass one draws entries 0 and 2 and pass two
    /// draws entry 1, leaving j at -1.
    /// </summary>
    virtual public void DrawTextFieldBatch()
    {
        TextField textField = null;
        bool foundMatch;
        string fontToDraw = null;
        foundMatch = false;
        int i = 0;
        int j = _txtFieldIndex;
        while (j >= 0)
        {
            foundMatch = false;
            for (i = 0; i <= _txtFieldIndex; i++)
            {
                textField = _txtField[i];
                if (textField != null)
                {
                    if (!foundMatch)
                    {
                        fontToDraw = textField.fontNameUsed;
                        foundMatch = true;
                    }

                    if (textField.fontNameUsed == fontToDraw)
                    {
                        DrawTextField(textField, textField.transform.concatenedMatrix, textField.transform.colorTransform);
                        _txtField[i] = null;
                        j--;
                    }
                }
            }
        }
        _txtFieldIndex = -1;
    }
    
    /// <summary>
    /// Maps the hit area's two corners, offset by the registration point, through the matrix, sets
    /// the box size from their difference truncated to whole units, and sets its z to one hundredth
    /// of _depth.
    /// </summary>
    virtual public void AddMouseCollider(DisplayObject d, Matrix4x4 matrix)
    {
        ColliderListener c = ColliderListener.GetColliderListener(d);

        float offX = -d.regX + d.hitArea.x;
        float offY =  d.regY - d.hitArea.y;
        float depth = (_depth) * 0.01f;
        float wid = d.hitArea.width;
        float hei = d.hitArea.height;
        _tempVecNW.x = offX;
        _tempVecNW.y = offY;
        _tempVecSE.x = offX + wid;
        _tempVecSE.y = offY + hei;
        _tempVecSE = matrix.MultiplyPoint3x4(_tempVecSE);
        _tempVecNW = matrix.MultiplyPoint3x4(_tempVecNW);
        int width = (int)(_tempVecSE.x - _tempVecNW.x);
        int height = (int)(_tempVecNW.y - _tempVecSE.y);
        Vector3 v = c.boxCollider.size;
        v.x = width;
        v.y = height;
        c.boxCollider.size = v;
        v = c.boxCollider.center;
        v.x = _tempVecSE.x - width * 0.5f;
        v.y = _tempVecNW.y + height * 0.5f;
        v.z = depth;
        c.boxCollider.center = v;
    }


    virtual public void DrawTextField(TextField txt, Matrix4x4 matrix,ColorTransform color)
    {
        _depth--;
        MetaCachedGO p = PrefabManager.getInstance().GetPrefabByTextField(txt);
        SpriteText sp = p.packedSprite as SpriteText;
        int resX;
        int resY;
        int minCharSize;
            
        // Layout runs only on the first draw per cache entry; later draws just update color, text
        // and placement.
        if (p.firstDrawPerCache)
        {
            sp.Text = txt.GetText();

            resY = 0;
            resX = 0;
            minCharSize = 12;
            txt.yOffset = 0;
            string fontToDraw = txt.fontNameUsed;
            if (fontToDraw == "cronos pro light")
            {
                if (VersionInfo.resolutionResizeTexture == 0.5f)
                    resY = 2;
                else
                    resY = 2;
                if (!(txt.size >= 40))
                    txt.yOffset = 5;
            }
            if (!(txt.size <= 12))
                resY = 4;
            txt.yOffset = 3;


            sp.maxWidth = txt.width + resX;

            string align = txt.align;
            // Any other align value keeps the sprite's previous anchor and alignment.
            if (align == "l")
            {
                sp.anchor = SpriteText.Anchor_Pos.Upper_Left;
                sp.alignment = SpriteText.Alignment_Type.Left;
            }
            else if (align == "c")
            {
                sp.anchor = SpriteText.Anchor_Pos.Upper_Center;
                sp.alignment = SpriteText.Alignment_Type.Center;
            }
            else if (align == "r")
            {
                sp.anchor = SpriteText.Anchor_Pos.Upper_Right;
                sp.alignment = SpriteText.Alignment_Type.Right;
            }

            int charSize = (int)(txt.size + resY);
            bool firstTime = true;
            // Runs at least once and shrinks the size by one until the rendered height fits
            // txt.height or the next size would be 12; for height 30 starting at 24, if 24 renders
            // 35 tall and 23 renders 29, 23 stays set.
            for (int limitHeight = 0; (!(txt.height >= limitHeight)) && (charSize > minCharSize) || firstTime; charSize-- )
            {
                firstTime = false;
                sp.SetCharacterSize(charSize);
                sp.SetColor(txt.color);
                limitHeight = (int)(sp.TopLeft.y - sp.BottomRight.y);
            }
            p.firstDrawPerCache = false;
        }
        else
        {
            // Non-zero alpha in the color transform overrides the text color; textColorUsed then
            // restores the text color once, not every frame.
            if (color.concatColor.a != 0)
            {
                sp.SetColor(color.concatColor);
                txt.textColorUsed = false;
            }
            else if (!txt.textColorUsed)
            {
                sp.SetColor(txt.color);
                txt.textColorUsed = true;
            }
            if (txt.textDirty)
            {
                sp.Text = txt.GetText();
                txt.textDirty = false;
            }
        }

        float resX2 = 240 + matrix.m03 + txt.xOffset;
        Vector3 aux = p.transform.position;
        aux.x = resX2;
        p.transform.position = aux;

        float resY2 = -160 + matrix.m13 - txt.yOffset;
        aux = p.transform.position;
        aux.y = resY2;
        p.transform.position = aux;

        aux = p.transform.position;
        aux.z = _depth;
        p.transform.position = aux;
        
        // Sets z = sin and w = cos of half the angle, a rotation of -concatenedRot degrees about
        // z; 90 gives -π/4, so z ≈ -0.707 and w ≈ 0.707.
        float rotation = txt.transform.concatenedRot / -360 * Mathf.PI;
        Quaternion localRot = p.transform.localRotation;
        localRot.z = Mathf.Sin(rotation);
        localRot.w = Mathf.Cos(rotation);
        p.transform.localRotation = localRot;
    }
    
    virtual public void DrawShape(ShapeObject s, Matrix4x4 matrix, ColorTransform color)
    {
        _depth--;
        MetaCachedGO p = PrefabManager.getInstance().GetPrefabByShapeObject(s);
        LitePackedSprite sp = p.packedSprite as LitePackedSprite;
        Color concatColor = color.concatColor;

        Transform2D tr = s.transform;
        
        Vector3 aux = p.transform.position;
        aux.z = _depth;
        p.transform.position = aux;

        // The first draw only hides the renderer and flags the transform; no mesh is built until a
        // later draw.
        if (p.firstDraw)
        {
            p.firstDraw = false;
            p.renderer.enabled = false;
            tr.mustUpdateConcatened = true;
        }
        else 
        {
            if (p.firstDrawPerCache)
            {
                sp.SetColor(concatColor);
                p.firstDrawPerCache = false;
                tr.mustUpdateConcatened = true;
            }
            else if (sp.color.r != concatColor.r || sp.color.g != concatColor.g || sp.color.b != concatColor.b || sp.color.a != concatColor.a)
            {
                sp.SetColor(concatColor);
                tr.mustUpdateConcatened = true;
            }

            if (tr.mustUpdateConcatened)
            {
                tr.mustUpdateConcatened = false;
                // Builds the quad (0,0), (0,-h), (w,-h), (w,0) in texture pixels and maps it
                // through the matrix; the cleared flag lets unchanged shapes skip this.
                float width = s.textureWidth;
                float height = -s.textureHeight;
                Vector3[] vertices = p.meshVertices;
                vertices[0].x = vertices[0].y = vertices[0].z = vertices[1].x = vertices[1].z = vertices[2].z = vertices[3].y = vertices[3].z = 0;
                vertices[1].y = vertices[2].y = height;
                vertices[2].x = vertices[3].x = width;
                vertices[0] = matrix.MultiplyPoint3x4(vertices[0]);
                vertices[1] = matrix.MultiplyPoint3x4(vertices[1]);
                vertices[2] = matrix.MultiplyPoint3x4(vertices[2]);
                vertices[3] = matrix.MultiplyPoint3x4(vertices[3]);

                p.mesh.vertices = vertices;
            }
        }
    }

    virtual public void AfterDraw(GameObject prefab)
    {
    }

}
