/*
 * Builds a tiny symbol library as XML text: a panel holding a button and a text field, and the
 * button symbol itself. It checks that SymbolManager and MetaFla load it and that MovieClip builds
 * children from its key frames. A last fact checks that the XML parser finds nodes and attributes.
 */
using UnityEngine;
using Xunit;

public class SymbolTests
{
	/// <summary>
	/// {0} and {1} take the x and y translation of an identity matrix.
	/// </summary>
	const string T = "transform=\"1,0,0,1,{0},{1}\" colorTransform=\"0,0,0,0\" alpha=\"1\"";

	static string Obj(string name, string cls, int id, float x, float y)
	{
		return "<DisplayObject name=\"" + name + "\" theClass=\"" + cls + "\" theClassId=\"" + id + "\" " + string.Format(T, x, y) + "/>";
	}

	/// <summary>
	/// Frame i="2,3" is one key frame for two timeline frames, so the panel has 3 frames but 2 key
	/// frames.
	/// </summary>
	static readonly string Xml =
		"<All docName=\"TEST\" numTexture=\"0\">" +
		"<Symbol theClass=\"PANEL\" theClassId=\"0\"><FrameLabel i=\"2\" name=\"page2\"/>" +
		"<Frame i=\"1\" bounds=\"0,0,300,200\">" + Obj("okBtn", "BTN_OK", 1, 10, 20) +
		"<DisplayObject name=\"titleTxt\" theClass=\"TextField\" text=\"Hello\" font=\"Arial\" w=\"100\" h=\"20\" size=\"12\" align=\"l\" color=\"0\" " + string.Format(T, 5, 5) + "/>" +
		"</Frame><Frame i=\"2,3\" bounds=\"0,0,300,200\">" + Obj("okBtn", "BTN_OK", 1, 10, 20) + "</Frame></Symbol>" +
		"<Symbol theClass=\"BTN_OK\" theClassId=\"1\" isButton=\"1\">" +
		"<FrameLabel i=\"1\" name=\"up\"/><FrameLabel i=\"2\" name=\"over\"/><FrameLabel i=\"3\" name=\"out\"/><FrameLabel i=\"4\" name=\"down\"/>" +
		"<Frame i=\"1,2,3,4,5\" bounds=\"0,0,80,40\"/></Symbol>" +
		"</All>";

	class Symbols : SymbolManager
	{
		/// <summary>
		/// Runs PreloadFrame then Init, in that order, from outside the manager.
		/// </summary>
		public void Open() { PreloadFrame(); Init(); }
	}

	[Fact]
	public void SymbolManagerBuildsAMovieClipFromTheSymbolXml()
	{
		PlayerLoop.Reset();
		// Loading "TEST" builds a MetaFla from Xml.
		Resources.Register("TEST", () => { MetaFla f = new MetaFla(0); f.Init(Xml); return f; });
		TextFactory.CreateInstance(new SK_TextFactory());
		Symbols symbols = (Symbols)new GameObject("symbols").AddComponent(typeof(Symbols));
		symbols.metaFlasToLoad = new string[] { "TEST" };
		symbols.Open();

		// Symbol 0 of library 0 is the panel.
		MetaMovieClip meta = (MetaMovieClip)symbols.GetMetaDisplayObject(0, 0);
		MovieClip panel = new MovieClip();
		panel.LoadFromMeta(meta);

		Assert.Equal(3, panel.totalFrames);
		ButtonSelect ok = panel.getChildByName("okBtn") as ButtonSelect;
		Assert.NotNull(ok);
		Assert.Equal(10f, ok.x);
		Assert.Equal(20f, ok.y);
		Assert.Equal("Hello", ((TextField)panel.getChildByName("titleTxt")).GetText());

		panel.gotoAndStop("page2");
		Assert.Equal(2, panel.currentFrame);
		// gotoAndStop only moves the frame; ConstructFrame rebuilds the children, dropping the
		// text field that key frame 2 lacks.
		panel.ConstructFrame();
		Assert.Null(panel.getChildByName("titleTxt"));
		Assert.NotNull(panel.getChildByName("okBtn"));

		MetaMovieClip button = (MetaMovieClip)symbols.GetMetaDisplayObject(0, 1);
		Assert.Equal(4, button.GetFrame("down"));
		// The index is a frame number less one: over is 2, so index 0 is the frame before it and
		// is set; down is 4, index 3, is not; the last frame, index 4, is set.
		Assert.True(button.stopOnEnter[button.GetFrame("over") - 2]);
		Assert.False(button.stopOnEnter[button.GetFrame("down") - 1]);
		Assert.True(button.stopOnEnter[button.numFrames - 1]);
	}

	[Fact]
	public void MetaMovieClipMapsLabelsAndTimelineFramesToKeyFrames()
	{
		MetaFla fla = new MetaFla(0);
		fla.Init(Xml);
		MetaMovieClip panel = (MetaMovieClip)fla.GetMetaDisplayObject(0);

		Assert.Equal(2, panel.GetFrame("page2"));
		Assert.Equal(-1, panel.GetFrame("nope"));
		Assert.True(panel.HasFrameLabel("page2"));
		Assert.False(panel.HasFrameLabel("nope"));
		Assert.Same(panel.metaMovieClipFrames[0], panel.GetMetaFrame(1));
		Assert.Same(panel.metaMovieClipFrames[1], panel.GetMetaFrame(3));
		// Frame 1 holds two display objects, the most of any frame.
		Assert.Equal(2, panel.maxDisplayObjects);
		Assert.Equal(300f, panel.GetMetaFrame(1).bounds.width);
	}

	[Fact]
	public void XmlFindsNodesAndAttributesAndAnswersNullForAMissingOne()
	{
		XML root = (XML)new XMLParser().Parse("<All a=\"1\"><S n=\"x\"/><T/><S n=\"y\"/></All>").GetNodeList("All")[0];
		XMLNodeList s = root.GetNodeList("S");

		Assert.Equal(2, s.length);
		Assert.Equal("y", ((XML)s[1]).GetValue("@n"));
		Assert.Equal("1", root.GetValue("@a"));
		Assert.Null(root.GetValue("@missing"));
		// A missing node list is null, not empty.
		Assert.Null(root.GetNodeList("Missing"));
	}
}
