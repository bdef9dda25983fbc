/*
 * Unit tests for engine pieces built directly, without a running game except in one test: graph
 * search, movement behaviours, shared-data queries with their batches and queues, typed arrays,
 * the animation list, display-child indices, callbacks and level-layer parsing. NewGame rebuilds
 * the few managers that a behaviour or a layer needs, and it runs first in those tests because it
 * resets the player loop and the MetaManager singleton. Log builds a callback that appends a label
 * to a list, and most assertions compare that list to the expected order of callbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class EngineDataTests
{
	// the managers a behaviour needs, made as MainGame.CreateManagers makes them
	static Game NewGame()
	{
		// PlayerLoop and MetaManager.instance are static and tests share them, so both are cleared
		// first; otherwise state from an earlier test would remain.
		PlayerLoop.Reset();
		MetaManager.instance = null;
		Game game = new Game();
		MetaManager meta = new MetaManager(game, new MetaFactory());
		MetaGame metaGame = meta.CreateMetaGame(700, 550);
		// Only the behaviour manager, the meta manager and a speed manager are given; every other
		// slot stays null.
		metaGame.gameManagers = new GameManagers(null, new BehaviorManager(game, new BehaviorFactory()), null, null, null, null, null, meta, new SpeedManager(), null, null);
		game.Init(metaGame);
		return game;
	}

	static Callback Log(List<string> log, string s)
	{
		// The lambda captures the label, so each Log call gives an independent callback that
		// writes its own text.
		return new Callback(new Action(() => log.Add(s)));
	}

	[Fact]
	public void GraphFindsPathsOneWayAndBothWaysAndListsAdjacents()
	{
		Graph g = new Graph();
		// Links point one way, a to b, b to c and d to c, so c has no outgoing link and d is
		// reached from a only by walking d-c backwards.
		GraphNode a = new GraphNode(0, 0), b = new GraphNode(1, 0), c = new GraphNode(2, 0), d = new GraphNode(3, 0);
		GraphLink ab = new GraphLink(a, b), bc = new GraphLink(b, c), dc = new GraphLink(d, c);
		foreach (GraphNode n in new[] { a, b, c, d }) g.AddNode(n);
		foreach (GraphLink l in new[] { ab, bc, dc }) g.AddLink(l);

		// One-way a to c follows a, b, c; the both-ways search to d also walks d-c backwards; c to
		// a finds nothing; a to itself is just a.
		Assert.Equal(new object[] { a, b, c }, g.ContagionResearch(a, c, false).ToBuiltin(typeof(object)));
		Assert.Equal(new object[] { a, b, c, d }, g.ContagionResearch(a, d, true).ToBuiltin(typeof(object)));
		Assert.Equal(0, g.ContagionResearch(c, a, false).length);
		Assert.Equal(new object[] { a }, g.ContagionResearch(a, a, false).ToBuiltin(typeof(object)));
		// c has no outgoing links, yet both ways it touches b and d in link order; GetLink
		// likewise finds bc from c only when direction is ignored.
		Assert.Equal(0, g.GetAdjacents(c, false).length);
		Assert.Equal(new object[] { b, d }, g.GetAdjacents(c, true).ToBuiltin(typeof(object)));
		Assert.Null(g.GetLink(c, b, false));
		Assert.Same(bc, g.GetLink(c, b, true));

		// Once bc and d are gone, b's only neighbour is a; Destroy then empties the graph and
		// clears the nodes its links held, ab.node1 included.
		g.RemoveLink(bc);
		g.RemoveNode(d);
		Assert.False(g.Contains(d));
		Assert.Equal(new object[] { a }, g.GetAdjacents(b, true).ToBuiltin(typeof(object)));
		g.Destroy();
		Assert.Equal(0, g.numNodes + g.numLinks);
		Assert.Null(ab.node1);
	}

	[Theory]
	[InlineData("MoveTo", "5")]
	[InlineData("EaseInTo", "2")]
	[InlineData("EaseOutTo", null)]
	public void BehaviourTakesTheActorToItsTargetThenRemovesItself(string behaviour, string speed)
	{
		Game game = NewGame();
		Actor actor = new Actor();
		// The four parameters are target x 100, target y 40, a null and the speed string, which is
		// null for EaseOutTo.
		int id = game.behaviorManager.factory.FindIdByString(behaviour);
		actor.AddBehavior(game, id, new Array("100", "40", null, speed), false);
		Assert.Equal(1, game.behaviorManager.numActive);

		actor.Update(game);
		// After one update the actor is partway and py equals px times 0.4, so it moves in a
		// straight line from the origin to (100, 40): px 50 would give py 20.
		Assert.InRange(actor.px, 0.5f, 99f);
		Assert.Equal(actor.px * 0.4f, actor.py, 3);
		// Up to 200 updates, stopping once behaviour slot 0 is emptied; arrival must land exactly
		// on the target, free the slot and bring the active count back to 0.
		for (int i = 0; i < 200 && actor.GetBehaviorsAsync()[0] != null; i++) actor.Update(game);

		Assert.Equal(100f, actor.px);
		Assert.Equal(40f, actor.py);
		Assert.Null(actor.GetBehaviorsAsync()[0]);
		Assert.Equal(0, game.behaviorManager.numActive);
	}

	[Fact]
	public void SharedDataQueriesReportToTheirCallbacksOnlyWhenPending()
	{
		// The cast below holds only if, after ResetAll, the data-sharing API is an
		// EmptyController.
		ExternalAPIManager.ResetAll();
		EmptyController api = (EmptyController)ExternalAPIManager.getDataSharingAPI();
		List<string> log = new List<string>();
		Callback ok = Log(log, "ok"), ko = Log(log, "ko");
		MetaSharedData data = new MetaSharedData("me", "uid");
		MetaCustomFieldNumber n = new MetaCustomFieldNumber("SCORE", 5, MetaCustomFieldExpireType.TYPE_DAILY);
		MetaSharedDataQuery[] queries = {
			new MetaSharedDataQueryCreate("d", new Array(n), 0, ok, ko, "create"),
			new MetaSharedDataQueryDestroy(data, 0, ok, ko, "destroy"),
			new MetaSharedDataQueryFlag(data, 0, ok, ko, "flag"),
			new MetaSharedDataQueryRate(data, 4, 0, ok, ko, "rate"),
			new MetaSharedDataQuerySave(data, 0, ok, ko, "save"),
			new MetaSharedDataQuerySearchBetweenNumber(n, n, 0, ok, ko, null, "between"),
			new MetaSharedDataQuerySearchEqualToString(new MetaCustomFieldString("GS_AUTHOR", "me"), 0, ok, ko, null, "equal"),
			new MetaSharedDataQuerySetCustomField(data, new Array(n), 0, ok, ko, "set"),
		};

		// the default controller answers nothing: the query stays idle and silent
		Assert.Null(api.SaveSharedData(data, true, false));
		Assert.Null(api.FlagData(data));
		Assert.Null(api.RateData(3, data));
		// None of these queries is pending yet, so success and cancel reach no callback here and
		// the log stays empty.
		foreach (MetaSharedDataQuery q in queries) api.ProcessQuery(q);
		foreach (MetaSharedDataQuery q in queries) { q.TriggerSuccess(null); q.Cancel(); }
		Assert.Empty(log);
		// queries[5] was given a null sort and holds DEFAULT_SORT instead.
		Assert.Same(MetaSharedDataQuerySort.DEFAULT_SORT, ((MetaSharedDataQuerySearchBetweenNumber)queries[5]).sort);

		for (int i = 0; i < queries.Length; i++)
		{
			MetaSharedDataQuery q = queries[i];
			// A second success callback and a null error callback are added; on success both
			// success callbacks run in order, and the null one adds no entry and throws nothing on
			// the error side.
			q.AddSuccessCallback(Log(log, "more ok"));
			q.AddErrorCallback(null);
			q.TriggerPending();
			Assert.True(q.isPending);
			Array result = new Array("row");
			// Even i succeed and odd i are canceled: i=0 (create) logs ok then more ok; i=1
			// (destroy) logs only ko and ends with errorMsg Query Canceled.
			if (i % 2 == 0) q.TriggerSuccess(result); else q.Cancel();
			Assert.Equal(i % 2 == 0 ? new[] { "ok", "more ok" } : new[] { "ko" }, log.ToArray());
			Assert.True(i % 2 == 0 ? q.isSuccess && q.resultData == result : q.isError && q.errorMsg == "Query Canceled");
			// A late error on a finished query adds nothing: the log still holds 2 entries after a
			// success and 1 after a cancel.
			q.TriggerError("late");
			Assert.Equal(i % 2 == 0 ? 2 : 1, log.Count);
			log.Clear();
		}
	}

	[Fact]
	public void BatchFailsIfOneOrAllFailAsItsTypeSaysAndQueueKeepsItsOrder()
	{
		List<string> log = new List<string>();
		// run makes one child query per flag, has the batch watch them and finishes each child in
		// turn; the check at the top of each turn proves the batch reports nothing while any child
		// is unfinished.
		Func<int, bool[], MetaSharedDataQueryBatch> run = (type, succeed) =>
		{
			int before = log.Count;
			Array queries = new Array();
			foreach (bool s in succeed) queries.push(new MetaSharedDataQuery(0, null, null, "q"));
			MetaSharedDataQueryBatch batch = new MetaSharedDataQueryBatch(queries, type, 0, Log(log, "ok"), Log(log, "ko"), "batch");
			batch.WatchQueries();
			batch.TriggerPending();
			for (int i = 0; i < succeed.Length; i++)
			{
				Assert.Equal(before, log.Count);
				MetaSharedDataQuery q = (MetaSharedDataQuery)queries[i];
				q.TriggerPending();
				if (succeed[i]) q.TriggerSuccess(null); else q.TriggerError("x");
			}
			return batch;
		};
		int one = MetaSharedDataQueryBatch.TYPE_CALL_ERROR_IF_ONE_FAIL, all = MetaSharedDataQueryBatch.TYPE_CALL_ERROR_IF_ALL_FAIL;

		// ONE_FAIL errs on a single failure; ALL_FAIL succeeds unless every child fails, and then
		// its message names each failed query.
		Assert.True(run(one, new[] { true, true }).isSuccess);
		Assert.StartsWith("One or more queries failed", run(one, new[] { true, false }).errorMsg);
		Assert.True(run(all, new[] { false, true }).isSuccess);
		MetaSharedDataQueryBatch failed = run(all, new[] { false, false });
		Assert.StartsWith("All queries failed", failed.errorMsg);
		Assert.Contains("FAILED : MetaSharedDataQuery : q", failed.errorMsg);
		// Exactly one batch callback per run: ok, ko, ok, ko for the four cases above.
		Assert.Equal(new[] { "ok", "ko", "ok", "ko" }, log.ToArray());

		MetaSharedDataQuery first = new MetaSharedDataQuery(0, null, null, "1"), second = new MetaSharedDataQuery(0, null, null, "2");
		MetaSharedDataQueryQueue queue = new MetaSharedDataQueryQueue(new Array(first, second), 0, Log(log, "queue"), null, "queue");
		// The queue keeps its queries in the order given; its own success callback lands after the
		// four batch entries, at index 4.
		Assert.Equal(new object[] { first, second }, queue.queryQueue.ToBuiltin(typeof(object)));
		queue.TriggerPending();
		queue.TriggerSuccess(null);
		Assert.Equal("queue", log[4]);
	}

	[Fact]
	public void ShiftOnAnEmptyTypedArrayGivesItsEmptyValueAsPopDoesAndTheNextAddGoesFirst()
	{
		MovieClip clip = new MovieClip();
		object[][] arrays = {
			new object[] { new MovieClipArray(), clip }, new object[] { new ObjectViewArray(), new ObjectView(clip) },
			new object[] { new SfxArray(), new Sfx(null) }, new object[] { new intArray(), 7 },
			new object[] { new ShapeObjectArray(), new ShapeObject() }, new object[] { new TextFieldArray(), new TextField() },
			new object[] { new StringArray(), "s" }, new object[] { new SystemTypeArray(), typeof(Game) },
			new object[] { new AnimationAssetArray(), new AnimationAsset() }, new object[] { new ButtonSelectArray(), new ButtonSelect() },
			new object[] { new CallbackArray(), new Callback(new Action(() => { })) }, new object[] { new CircleArray(), new Circle() },
			new object[] { new FactoryObjectArray(), new FactoryObject() }, new object[] { new LineArray(), new Line() },
		};
		foreach (object[] pair in arrays)
		{
			// dynamic reaches pop, shift, push, length and vectorArray on each typed array class,
			// which share no type here; the (object) casts select Assert.Equal's object overload.
			dynamic array = pair[0];
			// pop on an empty array yields its empty value, whatever that is, and shift on empty
			// must give the same.
			object empty = array.pop();
			Assert.Equal(empty, (object)array.shift());
			array.push((dynamic)pair[1]);
			Assert.Equal(pair[1], (object)array.shift());
			Assert.Equal(empty, (object)array.shift());
			Assert.Equal(0, (int)array.length);
			// After a push, a shift and a shift on empty, a new push must sit at index 0 with
			// length 1: shifting leaves no gap at the front.
			array.push((dynamic)pair[1]);
			Assert.Equal(pair[1], (object)array.vectorArray[0]);
			Assert.Equal(1, (int)array.length);
		}
	}

	[Fact]
	public void RemovingAnActiveAnimationOrFactoryObjectLeavesNoCopyOfItOrItsNeighbourPastTheEndOfTheList()
	{
		if (Launch.Elsewhere(this)) return;
		new GameHost("--prefs", Path.GetTempFileName()).Frames(300);
		AnimationManager animations = AnimationManager.getinstance();
		// end is the first free slot; destroying first must move last down into slot end and clear
		// end+1, leaving no copy behind, and destroying last then frees slot end.
		int end = System.Array.IndexOf(animations.activeFactoryObjects, null);
		FlashAnimation first = animations.CreateAnimation(AnimationManager.getfactory().ID_EMPTY), last = animations.CreateAnimation(AnimationManager.getfactory().ID_EMPTY);
		animations.Destroy(first);
		Assert.Equal(new[] { last, null }, animations.activeFactoryObjects.Skip(end).Take(2));
		animations.Destroy(last);
		Assert.Null(animations.activeFactoryObjects[end]);

		// Removing the first and last of a, b, c keeps b at the front and nulls both freed tail
		// slots.
		FactoryObjectArray objects = new FactoryObjectArray();
		FactoryObject a = new FactoryObject(), b = new FactoryObject(), c = new FactoryObject();
		foreach (FactoryObject o in new[] { a, b, c }) objects.push(o);
		objects.RemoveObject(a);
		objects.RemoveObject(c);
		Assert.Equal(new[] { b, null, null }, objects.vectorArray.Take(3));
	}

	[Fact]
	public void ChildIndicesFollowTheChildrenInsertedOrRemovedBeforeThem()
	{
		DisplayObjectContainer box = new DisplayObjectContainer();
		DisplayObject a = new DisplayObject(), b = new DisplayObject(), c = new DisplayObject();
		box.addChild(a);
		box.addChild(b);
		// addChildAt 0 pushes a and b up by one index; removing c moves them back down.
		box.addChildAt(c, 0);
		Assert.Equal(new[] { 0, 1, 2 }, new[] { c, a, b }.Select(box.getChildIndex));
		box.removeChild(c);
		Assert.Equal(new[] { 0, 1 }, new[] { a, b }.Select(box.getChildIndex));
		Assert.Same(a, box.getChildAt(box.getChildIndex(a)));
	}

	[Fact]
	public void CallbackCallsWithTheParamsLastSetOnIt()
	{
		List<string> log = new List<string>();
		// The params given to the constructor are used first; replacing @params changes what the
		// next DoCallback passes.
		Callback callback = new Callback(new Action<string>(s => log.Add(s)), null, new Array("given"));
		callback.DoCallback();
		callback.@params = new Array("set");
		callback.DoCallback();
		Assert.Equal(new[] { "given", "set" }, log.ToArray());
	}

	[Fact]
	public void ALayerWithoutADynamicVisualMapsItsHorAndVerNodesToLevelParts()
	{
		NewGame();
		// hor x="0~1" names two columns and the ver y="2" inside it one row, so the same visual
		// string is stored under key 2 in both column tables.
		XML layer = (XML)new XMLParser().Parse("<Layer Name=\"Back\" z=\"1\" levelPartWidth=\"256\" levelPartHeight=\"256\"><Visual>"
			+ "<hor x=\"0~1\"><ver y=\"2\">BACK~0~0</ver></hor></Visual><Collision/><EventSwitch/></Layer>").GetNodeList("Layer")[0];
		MetaLayer meta = MetaManager.getinstance().CreateMetaLayer(layer, null);

		Assert.False(meta.isDynamicVisual);
		Assert.Equal("BACK~0~0", ((System.Collections.Hashtable)meta.tabLevelVisual[0])[2]);
		Assert.Equal("BACK~0~0", ((System.Collections.Hashtable)meta.tabLevelVisual[1])[2]);
		Assert.Equal(2, meta.allBmpPath.length);
	}
}
