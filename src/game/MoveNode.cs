/*
 * A point of the map's movement graph: data holds its id, property, position and cell at the
 * INFO_* indexes, and edges_to and edges_toParam are parallel lists where entry i names a
 * neighbour and its {line bits, cost}. RouteSearch reads these edges, filters them by LINE_* bits,
 * and uses cost, done and from as per-search scratch that it resets on every node before each
 * search. GetMoveNodeDis gives the straight-line distance that RouteSearch writes in as an edge
 * cost.
 */
namespace game
{
	using Vector = java.util.Vector;
	using Vector3D = bririlin.unity.m3d4.util3d.Vector3D;
	using JMath = java.lang.JMath;

	/// <summary>
	/// 動線ノード（マップの移動グラフの点）
	/// </summary>
	public class MoveNode
	{
		// data の並び
		public const int INFO_ID = 0;
		public const int INFO_PROPERTY = 1;
		public const int INFO_X = 2;
		public const int INFO_Y = 3;
		public const int INFO_CELL = 4;
		public const int INFO_END = 5;

		/// <summary>1マスの分割数（セルは DIV_NUM x DIV_NUM）</summary>
		public const int DIV_NUM = 4;

		// 属性
		public const int PROPERTY_NORMAL = 0;
		public const int PROPERTY_TABLE = 1;
		public const int PROPERTY_ENTRANCE_CUSTOMER = 2;
		public const int PROPERTY_REGI_CUSTOMER = 3;
		public const int PROPERTY_REGI_CLERK = 4;
		public const int PROPERTY_KITCHEN = 5;
		public const int PROPERTY_DISH_GET = 6;
		public const int PROPERTY_RETURN = 7;
		public const int PROPERTY_RETURN_CLERK = 8;
		public const int PROPERTY_LINENODE_APPEAR = 9;
		public const int PROPERTY_LINENODE_APPEAR2 = 10;
		public const int PROPERTY_LINENODE_MOVE = 11;
		public const int PROPERTY_CLERK_OPENAUTODOOR = 12;

		/// <summary>
		/// Indexed by a PROPERTY_* value: its thirteen labels line up with the constants 0 through
		/// 12.
		/// </summary>
		public static readonly string[] PROPERTY_STR = new string[] { "通常", "テーブル", "入口(客)", "レジ(客)", "レジ(店員)", "厨房", "配膳", "帰り", "帰り(店員)", "出現ライン", "出現ライン2", "移動ライン", "自動ドア(店員)" };

		// ラインの種類（edges_toParam[0] のビット、探索モードはこのビットで通れるラインを選ぶ）
		public const int LINE_MOVE = 1;
		public const int LINE_RETURN_ONLY = 2;
		public const int LINE_PROCESSION_ONLY = 4;
		/// <summary>
		/// The combined modes also admit shared lines: LINE_RETURN is 3, so an edge marked
		/// LINE_MOVE (1) or LINE_RETURN_ONLY (2) passes the test param[0] &amp; mode != 0, while a
		/// LINE_PROCESSION_ONLY (4) edge gives 4 &amp; 3 = 0 and is skipped.
		/// </summary>
		public const int LINE_RETURN = LINE_MOVE | LINE_RETURN_ONLY;
		public const int LINE_PROCESSION = LINE_MOVE | LINE_PROCESSION_ONLY;

		/// <summary>
		/// Sized INFO_END (5) and read only through the INFO_* indexes; RouteSearch also uses
		/// data[INFO_ID] as an index into the map's move_node array, so an id must match the node's
		/// position there.
		/// </summary>
		public int[] data = new int[INFO_END];

		/// <summary>つながり先ノード</summary>
		public Vector edges_to = new Vector();
		/// <summary>つながり先ごとの {ラインのビット, コスト}</summary>
		public Vector edges_toParam = new Vector();

		public int option;

		public SetMath belong_setMath;

		/// <summary>出現ラインの向き（1 は使わない側）</summary>
		public int ln_older;
		public MoveNode ln_pair;

		public int[] screen_pos = new int[2];
		/// <summary>
		/// Only x_ and z_ are read for distances; RouteSearch overwrites the start node's x_ and z_
		/// with the walking human's position.
		/// </summary>
		public Vector3D global_pos = new Vector3D();

		// 経路探索用
		public int cost;
		/// <summary>
		/// done marks a node settled by the search, and from points to the node it was reached
		/// through, so following from back from the goal rebuilds the path.
		/// </summary>
		public bool done;
		public MoveNode from;
		public int clerkMove_priority;

		/// <summary>
		/// ２つのノードのグローバル距離
		/// </summary>
		public static int GetMoveNodeDis(MoveNode mn1, MoveNode mn2)
		{
			// Distance is measured on the x-z plane only, ignoring y, and the cast truncates:
			// offsets of 3 and 4 give 5, offsets of 1.5 and 2 give 2.5, returned as 2.
			float dx = mn1.global_pos.x_ - mn2.global_pos.x_;
			float dz = mn1.global_pos.z_ - mn2.global_pos.z_;
			return (int)JMath.Sqrt(dx * dx + dz * dz);
		}
	}
}
