/*
 * Keeps a list of BitmapData pieces and a matrix of them, with 1024 as the width and height
 * limits. The constructor ignores its arguments and only creates the empty arrays, and GetPngAt
 * returns null in both branches. Destroy disposes every piece in the list and resets the matrix.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PngOfMc
    {
        public static int MAX_WIDTH = 1024; public static int MAX_HEIGHT = 1024;
        private int _width;
        private int _height;
        
        private UnityScript.Lang.Array _pngsMatrix;
        
        private UnityScript.Lang.Array _pngs;
        
        public PngOfMc(MovieClip mc, float precision, bool transparent) 
        {
            this._pngsMatrix = new UnityScript.Lang.Array();
            this._pngs = new UnityScript.Lang.Array();
        }
        
        public virtual BitmapData GetPngAt(int x, int y) 
        {
            if (RuntimeServices.EqualityOperator(this._pngsMatrix[x], null)) {
                return null;
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// Empties _pngs from the front, converting each entry to BitmapData before disposing it,
        /// then replaces the matrix with a new empty array.
        /// </summary>
        public virtual void  Destroy() 
        {
            while (this._pngs.length > 0) {
                var png = this._pngs.shift();
                if (!(png is BitmapData)) {
                    png = RuntimeServices.Coerce(png, typeof(BitmapData));
                }
                
                var oPng = (BitmapData)png;
                
                oPng.dispose();
                oPng = null;
            }
            
            this._pngsMatrix = new UnityScript.Lang.Array();
        }
    }
