/*
 * Finds shortest paths over a map's movement nodes. LoadNodeData must run first to fill map.node
 * from map.move_node, since the search scans only map.node. SetRouteMain moves the start node to a
 * walking human and re-costs its edges, tries a stored route when the start has a single
 * neighbour, and otherwise runs Dijkstra with a linear scan for the cheapest open node, following
 * only edges whose line bits meet line_mode. A found path is traced back from the goal into
 * route_out and, for a single-neighbour start, cached; each search with a human is timed and
 * logged.
 */
namespace game
{
	using Vector = java.util.Vector;
	using JInteger = java.lang.JInteger;
	using JSystem = java.lang.JSystem;

	/// <summary>
	/// 動線ノード上の経路探索（ダイクストラ）
	/// </summary>
	public class RouteSearch
	{
		private static RouteSearch instance;

		/// <summary>
		/// Scratch list reused by every call on the shared instance to build the path in reverse
		/// before it is copied out.
		/// </summary>
		private Vector temp_route = new Vector();

		public static RouteSearch GetInstance()
		{
			if (instance == null)
			{
				instance = new RouteSearch();
			}
			return instance;
		}

		/// <summary>
		/// マップの動線ノードを探索対象に積む
		/// </summary>
		public void LoadNodeData(Map map)
		{
			// Clearing first keeps repeated loads from listing a node twice; with no move_node
			// array, map.node is left empty.
			if (map.node.Size() > 0)
			{
				map.node.RemoveAllElements();
			}
			if (map.move_node == null) return;
			for (int i = 0; i < map.move_node.Length; i++)
			{
				map.node.AddElement(map.move_node[i]);
			}
		}

		/// <summary>
		/// start から goal までの最短経路を探す
		/// </summary>
		/// <param name="route_out">経路のノードID(JInteger)。start は含まず goal が最後</param>
		/// <param name="line_mode">通れるラインのビット(MoveNode.LINE_*)</param>
		/// <returns>経路がなければ false</returns>
		public bool SetRouteMain(Map map, MoveNode start, MoveNode goal, Vector route_out, int line_mode, Human human)
		{
			// Start time handed to Log so the recorded entry covers the whole search.
			long p1 = JSystem.CurrentTimeMillis();
			if (route_out.Size() > 0)
			{
				route_out.RemoveAllElements();
			}
			// Moving the start node to where the human stands and setting each outgoing edge cost
			// to the new distance lets the search begin from there; these writes go into the start
			// node's own edge arrays and stay after the call.
			if (human != null)
			{
				// 自分のノードは今いる位置
				start.global_pos.x_ = human.pos.x_;
				start.global_pos.z_ = human.pos.z_;
				for (int i = 0; i < start.edges_to.Size(); i++)
				{
					int[] param = (int[])start.edges_toParam.ElementAt(i);
					param[1] = MoveNode.GetMoveNodeDis(start, (MoveNode)start.edges_to.ElementAt(i));
				}
			}

			// キャッシュルート（今いるノードが１つの時だけ、ラインが通れるか確かめて使う）
			int job = (human != null) ? human.job : 0;
			// A start with exactly one neighbour is the only case that can use the shortcut or the
			// cache; if that neighbour is the goal, the route is just the goal's id.
			if (start.edges_to.Size() == 1)
			{
				MoveNode first = (MoveNode)start.edges_to.ElementAt(0);
				if (first == goal)
				{
					route_out.AddElement(new JInteger(goal.data[MoveNode.INFO_ID]));
					Log(p1, true, goal, map, start, human);
					return true;
				}
				// The cache lookup takes the first node, the goal and the job (0 without a human)
				// but not line_mode, so ChRoute rechecks every hop against the current mode before
				// the cached ids are used.
				int[] cache = map.ChChasheRoute(first, goal, job);
				if (cache != null && ChRoute(map, cache, line_mode))
				{
					for (int i = 0; i < cache.Length; i++)
					{
						route_out.AddElement(new JInteger(cache[i]));
					}
					Log(p1, true, goal, map, start, human);
					return true;
				}
			}

			// Every node in map.node starts unreached at Int32.MaxValue with no predecessor; start
			// must be among them to be picked at cost 0.
			Vector nodes = map.node;
			for (int i = 0; i < nodes.Size(); i++)
			{
				MoveNode mn = (MoveNode)nodes.ElementAt(i);
				mn.cost = System.Int32.MaxValue;
				mn.done = false;
				mn.from = null;
			}
			start.cost = 0;

			while (true)
			{
				MoveNode mn_now = null;
				int serch_cost = System.Int32.MaxValue;
				for (int i = 0; i < nodes.Size(); i++)
				{
					MoveNode mn = (MoveNode)nodes.ElementAt(i);
					if (mn.done) continue;
					// Because the comparison is a strict < against a starting value of MaxValue,
					// nodes that were never reached are never picked, so the loop ends once only
					// unreachable nodes remain and MaxValue is never added to.
					if (mn.cost < serch_cost)
					{
						serch_cost = mn.cost;
						mn_now = mn;
					}
				}
				if (mn_now == null) break;
				mn_now.done = true;
				if (mn_now == goal) break;

				for (int i = 0; i < mn_now.edges_to.Size(); i++)
				{
					int[] param = (int[])mn_now.edges_toParam.ElementAt(i);
					// Example: an edge marked LINE_RETURN_ONLY (2) under mode LINE_PROCESSION (5)
					// gives 2 & 5 = 0 and is not followed.
					if ((param[0] & line_mode) == 0)
					{
						// 通れないライン
						continue;
					}
					MoveNode mn_adjacence = (MoveNode)mn_now.edges_to.ElementAt(i);
					if (mn_adjacence.done) continue;
					// Relaxation: a neighbour at cost 30 reached from a node at cost 10 over an
					// edge of 15 drops to 25 and records this node as its predecessor.
					int step = mn_now.cost + param[1];
					if (step < mn_adjacence.cost)
					{
						mn_adjacence.cost = step;
						mn_adjacence.from = mn_now;
					}
				}
			}

			// An unreached goal leaves route_out empty, as it was cleared at the top, and returns
			// false.
			if (goal.cost == System.Int32.MaxValue || !goal.done)
			{
				Log(p1, false, goal, map, start, human);
				return false;
			}

			// ゴールから逆にたどる
			if (temp_route.Size() > 0)
			{
				temp_route.RemoveAllElements();
			}
			// Walking back toward start and inserting at the front gives start-side order without
			// start itself: path S, A, G gives [A, G]; when goal is start the route is empty yet
			// true is returned.
			for (MoveNode mn = goal; mn != null && mn != start; mn = mn.from)
			{
				temp_route.InsertElementAt(new JInteger(mn.data[MoveNode.INFO_ID]), 0);
			}
			for (int i = 0; i < temp_route.Size(); i++)
			{
				route_out.AddElement(temp_route.ElementAt(i));
			}
			// Only a single-neighbour start stores its result, matching the only case that reads
			// the cache.
			if (start.edges_to.Size() == 1)
			{
				map.SetChasheRoute(((MoveNode)start.edges_to.ElementAt(0)).data[MoveNode.INFO_PROPERTY], route_out, job);
			}
			Log(p1, true, goal, map, start, human);
			return true;
		}

		/// <summary>
		/// キャッシュの経路がこのモードで通れるか
		/// </summary>
		private bool ChRoute(Map map, int[] route, int line_mode)
		{
			// Each consecutive pair of ids must be joined by an edge from the first to the second
			// whose bits meet line_mode; ids index map.move_node directly, and a route of zero or
			// one id passes.
			for (int i = 0; i < route.Length - 1; i++)
			{
				MoveNode mn = map.move_node[route[i]];
				bool ok = false;
				for (int j = 0; j < mn.edges_to.Size(); j++)
				{
					MoveNode to = (MoveNode)mn.edges_to.ElementAt(j);
					int[] param = (int[])mn.edges_toParam.ElementAt(j);
					if (to.data[MoveNode.INFO_ID] == route[i + 1] && (param[0] & line_mode) != 0)
					{
						ok = true;
						break;
					}
				}
				if (!ok) return false;
			}
			return true;
		}

		private void Log(long p1, bool ch_route, MoveNode goal, Map map, MoveNode start, Human human)
		{
			// Searches without a human are not recorded; others pass start and end times and
			// whether a route was found.
			if (human == null) return;
			data.PlayerData.GetInstance().RouteSeachAdd(p1, JSystem.CurrentTimeMillis(), ch_route, goal, map, start, human);
		}
	}
}
