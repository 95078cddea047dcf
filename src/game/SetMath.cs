/*
 * One table spot in the store: it tracks a service state with a frame counter, a pull animation
 * for two chairs, and the dishes set on the table. ChangeState resets the counter and, on
 * STATE_FREE, drops the customer, performer and dishes; Update, run each frame, advances the chair
 * and dish timers and, once eating has lasted HUMAN_EATING_TIME frames, sends table and customer
 * either back to ordering or on to paying. Draw queues the furniture pieces and visible dishes as
 * game objects. Serialize writes a fixed field order that Deserialize reads back, and Deserialize2
 * must follow once humans are loaded to relink the customer by id.
 */
namespace game
{
	using Vector = java.util.Vector;
	using Graphics = bririlin.unity.ui.Graphics;
	using StreamUtil = bririlin.unity.util.StreamUtil;
	using BitUtil = bririlin.unity.util.BitUtil;
	using AppData = main.AppData;
	using FurnitureSet = data.FurnitureSet;

	/// <summary>
	/// テーブルの置き場所（１テーブル分）
	/// state: 0 空き, 1 案内中, 2 店員呼び, 3 メニュー選び, 4 料理待ち, 5 食事中,
	///        6 パフォーマンス待ち, 7 パフォーマンス移動, 8 準備, 9 パフォーマンス, 10 会計待ち
	/// </summary>
	public class SetMath
	{
		public const int STATE_FREE = 0;
		public const int STATE_RESERVE = 1;
		public const int STATE_CALL = 2;
		public const int STATE_SELECT = 3;
		public const int STATE_WAITDISH = 4;
		public const int STATE_EATING = 5;
		public const int STATE_REGI = 10;

		/// <summary>テーブルの大きさ(マス) [data[5]][x, y]</summary>
		public static readonly int[][] S_MATH = new int[][] { new int[] { 1, 1 }, new int[] { 2, 1 }, new int[] { 2, 2 } };

		// イスを引く動き
		public static int[] CHAIR_MOVE_DIS = new int[] { 4, 2 };
		public static int CHAIR_MOVE_TIME = 4;
		public static int CHAIR_MOVE_WAIT = 6;
		/// <summary>
		/// Shared by every table and indexed by a chair's counter in chairMove_cnt; each entry is
		/// the {x, y} shift for that frame.
		/// </summary>
		private static int[][] chairMoveData;

		/// <summary>おかわりの確率(%)</summary>
		public static int REOLDER_RATE = 20;
		/// <summary>おかわりを受けない時刻(GetGameSec 単位)</summary>
		public static int REOLDER_PROHIBIT = 120;
		public static int FLG_TABLEOPT = 0;
		/// <summary>
		/// Draw queues nothing while FLG_DRAW_TABLE is 0.
		/// </summary>
		public static int FLG_DRAW_TABLE = 1;


		// 料理の置き位置 [種類][イス][席数-1][席番号] = {奥行き, x, y}
		private static readonly int[][][] OBJ_OFFSET_1 = new int[][][]
		{
			new int[][] { new int[] { 2, -4, -10 } },
			new int[][] { new int[] { 2, -10, -10 }, new int[] { 2, 2, -10 } },
			new int[][] { new int[] { 2, -16, -10 }, new int[] { 2, -4, -10 }, new int[] { 2, 8, -10 } },
		};
		/// <summary>
		/// Row r holds r + 1 seats, each {depth added to the table's depth, x, y}.
		/// </summary>
		private static readonly int[][][] OBJ_OFFSET_0 = new int[][][]
		{
			new int[][] { new int[] { -2, 4, -14 } },
			new int[][] { new int[] { -2, -2, -14 }, new int[] { -2, 10, -14 } },
			new int[][] { new int[] { -2, -8, -14 }, new int[] { -2, 4, -14 }, new int[] { -2, 16, -14 } },
		};

		/// <summary>
		/// Draw and DrawFurnitureFrame read data[2], data[3] and data[4] as the spot's address and
		/// cell, and data[5] as the S_MATH size index.
		/// </summary>
		public int[] data = new int[6];
		public int index;
		public int state;
		public int state_cnt;
		public MoveNode table_node;
		/// <summary>テーブルへの動線ノード 0,1 店員側 2,3 客側</summary>
		public MoveNode[] toTable_node;
		public FurnitureSet furniture_set;
		/// <summary>
		/// -1 means no performing clerk; reset on STATE_FREE and saved with the table.
		/// </summary>
		public int performerClerkId_ = -1;

		private Human usingCustomer_;
		/// <summary>
		/// Customer id read by Deserialize, kept until Deserialize2 can find the Human.
		/// </summary>
		private int usingCustomerId_ = -1;
		/// <summary>
		/// One counter per chair: -1 while still, otherwise the current frame index into
		/// chairMoveData.
		/// </summary>
		private int[] chairMove_cnt = new int[] { -1, -1 };
		/// <summary>
		/// Furniture set id read by Deserialize, -1 for none.
		/// </summary>
		private int furnitureSetId_ = -1;

		/// <summary>テーブルに置く料理 {opt, menu_id, older, chair_id, seat_max, seat_index, wait}</summary>
		private Vector dishParam_ = new Vector();

		private int[] screen_pos = new int[2];
		private int[] camera_pos = new int[2];

		public SetMath()
		{
			// The shared chair table is built on the first construction only.
			if (chairMoveData == null)
			{
				CreateChairMoveData();
			}
		}

		/// <summary>
		/// イスの動き（引く・待つ・戻す）を作り直す
		/// </summary>
		public static void CreateChairMoveData()
		{
			// With the defaults len is 4 * 2 + 6 = 14: frames 0-3 use t = 1..4 as the chair slides
			// out, frames 4-9 hold t = 4, and frames 10-13 use t = 14 - i - 1, that is 3, 2, 1, 0,
			// bringing it back. Shifts are DIS * t / TIME in integer math, so t = 1 gives {1, 0}
			// and t = 4 gives {4, 2}. The CHAIR_MOVE_* values are public and mutable, so calling
			// this again rebuilds the shared table after they change.
			int len = CHAIR_MOVE_TIME * 2 + CHAIR_MOVE_WAIT;
			chairMoveData = new int[len][];
			for (int i = 0; i < len; i++)
			{
				int t;
				if (i < CHAIR_MOVE_TIME)
				{
					t = i + 1;
				}
				else if (i < CHAIR_MOVE_TIME + CHAIR_MOVE_WAIT)
				{
					t = CHAIR_MOVE_TIME;
				}
				else
				{
					t = len - i - 1;
				}
				chairMoveData[i] = new int[] { CHAIR_MOVE_DIS[0] * t / CHAIR_MOVE_TIME, CHAIR_MOVE_DIS[1] * t / CHAIR_MOVE_TIME };
			}
		}

		public void ChangeState(int next_state)
		{
			// Zeroing state_cnt restarts the frame count that Update compares with
			// HUMAN_EATING_TIME.
			state = next_state;
			state_cnt = 0;
			if (next_state == STATE_FREE)
			{
				usingCustomer_ = null;
				performerClerkId_ = -1;
				Proc_deleteDishParam();
			}
		}

		public void SetUsingCustomer(Human human)
		{
			usingCustomer_ = human;
		}

		public Human GetUsingCustomer()
		{
			return usingCustomer_;
		}

		public void SetFurnitureSet(FurnitureSet fs)
		{
			furniture_set = fs;
		}

		/// <summary>
		/// テーブルを片付けて持ち物に戻す
		/// </summary>
		public void RemoveFunitureSet(int nowStore_index)
		{
			// Returning the set raises its haveNum_ stock by one; clearing the field makes a
			// second call do nothing.
			if (furniture_set == null) return;
			furniture_set.haveNum_++;
			furniture_set = null;
		}

		public void Start_chairMove(int chair_id)
		{
			// chair_id must be 0 or 1, the size of chairMove_cnt; Update then steps the animation
			// one frame per call.
			chairMove_cnt[chair_id] = 0;
		}

		/// <summary>
		/// 毎フレームの処理（イスの動き、食事の時間）
		/// </summary>
		public void Update(int nowStore_index)
		{
			state_cnt++;
			for (int i = 0; i < chairMove_cnt.Length; i++)
			{
				if (chairMove_cnt[i] == -1) continue;
				chairMove_cnt[i]++;
				// After the last frame (index 13 with the defaults) the counter returns to -1, so
				// Draw never indexes past the table.
				if (chairMove_cnt[i] >= chairMoveData.Length)
				{
					chairMove_cnt[i] = -1;
				}
			}
			for (int i = 0; i < dishParam_.Size(); i++)
			{
				int[] dish = (int[])dishParam_.ElementAt(i);
				// dish[6] counts down to 0, and Draw leaves the dish out until it does.
				if (dish[6] > 0) dish[6]--;
			}
			// Because ChangeState zeroes state_cnt, this fires once per eating stay; nothing
			// happens while no customer is set.
			if (state == STATE_EATING && state_cnt >= Human.HUMAN_EATING_TIME && usingCustomer_ != null)
			{
				// 食べ終わり
				Human human = usingCustomer_;
				AppData apdat = AppData.GetInstance();
				// A refill needs all three: GameUtil.Random(100) below REOLDER_RATE, game time
				// under REOLDER_PROHIBIT, and the business-hours check passing; the table then
				// returns to STATE_SELECT and the customer's script is replaced. Otherwise the
				// table waits for payment in STATE_REGI.
				if (GameUtil.Random(100) < REOLDER_RATE && apdat.frmGame_.GetGameSec() < REOLDER_PROHIBIT && apdat.frmGame_.ChBusinessHour())
				{
					// おかわり
					human.Proc_registFukidashi(0, 16, 0);
					ChangeState(STATE_SELECT);
					human.ClearScript();
					human.AddCommandChangeState(Human.STATE_REST_OLDER_YET);
				}
				else
				{
					ChangeState(STATE_REGI);
					human.ClearScript();
					human.AddCommandChangeNextState();
				}
			}
		}

		/// <summary>
		/// テーブルに料理を置く
		/// </summary>
		public void Proc_registDishParam(int table_opt, int menu_id, int older, int chair_id, int seat_max, int seat_index, int wait)
		{
			// Each entry is seven ints in this order; Draw reads menu_id, chair_id, seat_max,
			// seat_index and wait by position, and Serialize and Deserialize copy exactly seven
			// per dish.
			dishParam_.AddElement(new int[] { table_opt, menu_id, older, chair_id, seat_max, seat_index, wait });
		}

		public void Proc_deleteDishParam()
		{
			if (dishParam_.Size() > 0)
			{
				dishParam_.RemoveAllElements();
			}
		}

		/// <summary>
		/// 物を置く位置 [席数-1][席番号] = {奥行き, x, y}
		/// </summary>
		public int[][][] GetObjOffset(int kind, int chair_id, int table_type)
		{
			// Only chair_id picks the table: 0 gives OBJ_OFFSET_0, any other value OBJ_OFFSET_1.
			if (chair_id == 0)
			{
				return OBJ_OFFSET_0;
			}
			return OBJ_OFFSET_1;
		}

		/// <summary>
		/// テーブル・イス・料理を描画キューに積む
		/// </summary>
		public void Draw(Graphics g)
		{
			if (furniture_set == null || FLG_DRAW_TABLE == 0) return;
			AppData apdat = AppData.GetInstance();
			int map_id = apdat.GetNowStoreIndex();
			// The spot's address and cell become screen coordinates, then camera coordinates where
			// objects are placed; depth falls by one for each pixel the spot sits lower on screen.
			Camera.ConvertAddressAndCellToScreen(map_id, data[2], data[3], data[4], screen_pos);
			Camera.ConvertScreenToCamera(screen_pos, camera_pos);
			int depth = Camera.DRAW_VIEW_Y + Camera.DRAW_VIEW_H - (screen_pos[1] + Camera.DRAW_CENTER_Y);
			int[] off = furniture_set.set_off_;
			// Up to three pieces are queued: piece k takes its offset from set_off_[2k] and
			// set_off_[2k+1], or 0,0 when set_off_ is too short, and an id of -1 skips the piece.
			for (int k = 0; k < furniture_set.funiture_.Length && k < 3; k++)
			{
				int fid = furniture_set.funiture_[k];
				if (fid == -1) continue;
				int ox = off.Length > k * 2 + 1 ? off[k * 2] : 0;
				int oy = off.Length > k * 2 + 1 ? off[k * 2 + 1] : 0;
				// イス(1,2)は引いている間ずらす
				if (k >= 1 && chairMove_cnt[k - 1] != -1)
				{
					int[] mv = chairMoveData[chairMove_cnt[k - 1]];
					ox += (k == 1) ? mv[0] : -mv[0];
					oy += (k == 1) ? mv[1] : -mv[1];
				}
				int depth_revise = apdat.furniture_[fid].depth_revise_;
				apdat.InsertGameObject(4, fid, depth + depth_revise, 0, 0, 0, camera_pos[0] + ox, camera_pos[1] + oy, false);
			}
			for (int i = 0; i < dishParam_.Size(); i++)
			{
				int[] dish = (int[])dishParam_.ElementAt(i);
				if (dish[6] > 0) continue;
				int[][][] obj = GetObjOffset(1, dish[3], data[5]);
				// Clamping keeps stored values inside the table: seat_max 5 becomes 2, the
				// three-seat row, and seat_index -1 becomes 0.
				int seat_max = AppData.Clamp(dish[4], 0, obj.Length - 1);
				int seat_index = AppData.Clamp(dish[5], 0, obj[seat_max].Length - 1);
				int[] o = obj[seat_max][seat_index];
				// The dish is drawn as its menu entry's icon at the table's depth plus the seat's
				// depth offset.
				apdat.InsertGameObject(10, apdat.menu_[dish[1]].icon_, depth + o[0], 1, 1, 0, camera_pos[0] + o[1], camera_pos[1] + o[2], false);
			}
		}

		/// <summary>
		/// オフスクリーン（床）に描くもの。テーブルとイスはイスが動くので Draw で毎フレーム積み、
		/// 床に残すものは持たない
		/// </summary>
		public void Draw_offscreen(Graphics g)
		{
		}

		/// <summary>
		/// オフスクリーンのずらした所だけ描き直す時（Draw_offscreen と同じく床に描くものはない）
		/// </summary>
		public void Draw_offscreen2(Graphics g, int[] draw_rect)
		{
		}

		/// <summary>
		/// 家具の位置調整用の枠
		/// </summary>
		public void DrawFurnitureFrame(Graphics g, int mode)
		{
			int map_id = AppData.GetInstance().GetNowStoreIndex();
			Camera.ConvertAddressAndCellToScreen(map_id, data[2], data[3], data[4], screen_pos);
			Camera.ConvertScreenToCamera(screen_pos, camera_pos);
			// The frame is centred on the spot: size index 2 gives a box 2 * STEP_W by 2 * STEP_H,
			// started half of each to the left and up.
			int w = S_MATH[data[5]][0] * Map.STEP_W;
			int h = S_MATH[data[5]][1] * Map.STEP_H;
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
			g.DrawRect(camera_pos[0] - w / 2, camera_pos[1] - h / 2, w, h);
		}

		public void Serialize(java.io.OutputStream os, int nowStore_index)
		{
			// This order is the save format: state, counter, furniture set id, customer id,
			// performer id, dish count, then seven ints per dish; Deserialize must read in the
			// same order.
			StreamUtil.WriteInt(os, state);
			StreamUtil.WriteInt(os, state_cnt);
			StreamUtil.WriteInt(os, furniture_set == null ? -1 : furniture_set.id_);
			StreamUtil.WriteInt(os, usingCustomer_ == null ? -1 : usingCustomer_.id);
			StreamUtil.WriteInt(os, performerClerkId_);
			StreamUtil.WriteInt(os, dishParam_.Size());
			for (int i = 0; i < dishParam_.Size(); i++)
			{
				int[] dish = (int[])dishParam_.ElementAt(i);
				for (int j = 0; j < dish.Length; j++)
				{
					StreamUtil.WriteInt(os, dish[j]);
				}
			}
		}

		public void Deserialize(java.io.InputStream stream)
		{
			state = StreamUtil.ReadInt(stream);
			state_cnt = StreamUtil.ReadInt(stream);
			furnitureSetId_ = StreamUtil.ReadInt(stream);
			usingCustomerId_ = StreamUtil.ReadInt(stream);
			performerClerkId_ = StreamUtil.ReadInt(stream);
			// Old dishes are dropped so loading replaces the table's list rather than adding to
			// it.
			Proc_deleteDishParam();
			int num = StreamUtil.ReadInt(stream);
			for (int i = 0; i < num; i++)
			{
				int[] dish = new int[7];
				for (int j = 0; j < dish.Length; j++)
				{
					dish[j] = StreamUtil.ReadInt(stream);
				}
				dishParam_.AddElement(dish);
			}
			// The set is found by matching id_ in AppData's furnitureSet_; an id that matches none
			// leaves the table without furniture.
			furniture_set = null;
			if (furnitureSetId_ != -1)
			{
				FurnitureSet[] fss = AppData.GetInstance().furnitureSet_;
				for (int i = 0; i < fss.Length; i++)
				{
					if (fss[i].id_ == furnitureSetId_)
					{
						furniture_set = fss[i];
						break;
					}
				}
			}
		}

		/// <summary>
		/// 人間を読み込んだ後に使っている客を結びつける
		/// </summary>
		public void Deserialize2(int map_id)
		{
			// Must run after humans are loaded; a stored id of -1 leaves no customer.
			usingCustomer_ = null;
			if (usingCustomerId_ != -1)
			{
				usingCustomer_ = AppData.GetInstance().hm.GetHumanFromId(map_id, usingCustomerId_);
			}
		}
	}
}
