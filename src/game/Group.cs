/*
 * Keeps a leader and companions together. Init picks the table row and a random formation, SetPosV
 * allocates one target per companion, and Update re-rotates the formation offsets around the
 * leader on each call. Serialize stores humans by id; after Deserialize, Deserialize2 must run
 * once the map's humans exist, to turn those ids back into objects and rebuild the targets.
 */
namespace game
{
	using Vector3D = bririlin.unity.m3d4.util3d.Vector3D;
	using StreamUtil = bririlin.unity.util.StreamUtil;

	/// <summary>
	/// 団体客（リーダーとその連れ）
	/// </summary>
	public class Group
	{
		/// <summary>
		/// リーダーから見た連れの位置 [人数-2][隊形][連れ番号]（リーダーが向き0の時、グローバル）
		/// 長さ+1 が最大人数
		/// </summary>
		public static Vector3D[][][] INIT_DIS = new Vector3D[][][]
		{
			new Vector3D[][]
			{
				new Vector3D[] { new Vector3D(0, 0, 900) },
				new Vector3D[] { new Vector3D(500, 0, 700) },
			},
			new Vector3D[][]
			{
				new Vector3D[] { new Vector3D(-450, 0, 800), new Vector3D(450, 0, 800) },
				new Vector3D[] { new Vector3D(0, 0, 900), new Vector3D(0, 0, 1800) },
			},
			new Vector3D[][]
			{
				new Vector3D[] { new Vector3D(-450, 0, 800), new Vector3D(450, 0, 800), new Vector3D(0, 0, 1600) },
			},
			new Vector3D[][]
			{
				new Vector3D[] { new Vector3D(-450, 0, 800), new Vector3D(450, 0, 800), new Vector3D(-450, 0, 1600), new Vector3D(450, 0, 1600) },
			},
		};

		public Human leader;
		public Human[] sub;

		/// <summary>連れの目標位置</summary>
		public Vector3D[] pos_v;

		public int dataIndex;
		public int formation;
		/// <summary>リーダーは連れに合わせて少しゆっくり歩く</summary>
		public float leader_speedRate = 0.9f;

		private int leader_id = -1;
		private int[] sub_id;

		public void Init(int member_num)
		{
			// member_num must be 2–5 to index INIT_DIS. Groups of 2 or 3 get one of two
			// formations; groups of 4 or 5 have only one.
			dataIndex = member_num - 2;
			formation = GameUtil.Random(INIT_DIS[dataIndex].Length);
			leader_speedRate = 0.9f;
		}

		/// <summary>
		/// 連れの目標位置を作る
		/// </summary>
		public void SetPosV(int member_num, Vector3D leader_pos)
		{
			pos_v = new Vector3D[member_num - 1];
			for (int i = 0; i < pos_v.Length; i++)
			{
				pos_v[i] = new Vector3D();
			}
			SetPosV(leader_pos, 0);
		}

		private void SetPosV(Vector3D leader_pos, int direct)
		{
			Vector3D[] dis = INIT_DIS[dataIndex][formation];
			for (int i = 0; i < pos_v.Length; i++)
			{
				float dx = dis[i].x_;
				float dz = dis[i].z_;
				// Rotates the direct-0 offset by quarter turns: (500, 700) becomes (700, -500) for
				// direct 1 and (-500, -700) for direct 2. Any other direct value uses the offset
				// unchanged.
				float ox = dx, oz = dz;
				if (direct == 1)
				{
					ox = dz; oz = -dx;
				}
				else if (direct == 2)
				{
					ox = -dx; oz = -dz;
				}
				else if (direct == 3)
				{
					ox = -dz; oz = dx;
				}
				// Only x_ and z_ follow the leader; y_ is left as it was.
				pos_v[i].x_ = leader_pos.x_ + ox;
				pos_v[i].z_ = leader_pos.z_ + oz;
			}
		}

		public void Update()
		{
			if (leader == null || pos_v == null) return;
			// The leader's current direct is read on every call, so turning reshapes the formation
			// at once.
			SetPosV(leader.pos, leader.direct);
		}

		public void Serialize(java.io.OutputStream os, int map_id)
		{
			// A missing leader or companion is written as id -1.
			StreamUtil.WriteInt(os, leader == null ? -1 : leader.id);
			StreamUtil.WriteInt(os, sub == null ? 0 : sub.Length);
			for (int i = 0; sub != null && i < sub.Length; i++)
			{
				StreamUtil.WriteInt(os, sub[i] == null ? -1 : sub[i].id);
			}
			StreamUtil.WriteInt(os, dataIndex);
			StreamUtil.WriteInt(os, formation);
			// Speed is stored as truncated thousandths.
			StreamUtil.WriteInt(os, (int)(leader_speedRate * 1000));
		}

		public void Deserialize(java.io.InputStream stream)
		{
			// Only ids are read here; leader and sub stay unresolved until Deserialize2.
			leader_id = StreamUtil.ReadInt(stream);
			int num = StreamUtil.ReadInt(stream);
			sub_id = new int[num];
			for (int i = 0; i < num; i++)
			{
				sub_id[i] = StreamUtil.ReadInt(stream);
			}
			dataIndex = StreamUtil.ReadInt(stream);
			formation = StreamUtil.ReadInt(stream);
			leader_speedRate = StreamUtil.ReadInt(stream) / 1000f;
		}

		/// <summary>
		/// 人間を読み込んだ後にIDから結びつける
		/// </summary>
		public void Deserialize2(int map_id)
		{
			HumanManager hm = main.AppData.GetInstance().hm;
			leader = hm.GetHumanFromId(map_id, leader_id);
			sub = new Human[sub_id.Length];
			for (int i = 0; i < sub.Length; i++)
			{
				sub[i] = hm.GetHumanFromId(map_id, sub_id[i]);
			}
			// Targets are rebuilt only when the leader is found; otherwise pos_v keeps its
			// previous value.
			if (leader != null)
			{
				SetPosV(sub.Length + 1, leader.pos);
			}
		}
	}
}
