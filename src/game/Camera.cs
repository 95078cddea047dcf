/*
 * Converts between four spaces of the quarter-view map: cell addresses, screen units with y
 * pointing up, camera draw positions with y pointing down, and global units at 1000 per cell. The
 * camera position is static and shared, so every camera-space conversion uses whichever position
 * was set last; instances hold only the cursor. Serialize and Deserialize must keep the same field
 * order.
 */
namespace game
{
	using Vector3D = bririlin.unity.m3d4.util3d.Vector3D;
	using StreamUtil = bririlin.unity.util.StreamUtil;

	/// <summary>
	/// マップの見え方（クォータービュー）
	/// アドレス(マス) → スクリーン(上が＋) → カメラ(画面上の描画位置、下が＋)、
	/// グローバル(x はアドレス x 方向、z はアドレス y 方向、1マス = GLOBAL_STEP)
	/// </summary>
	public class Camera
	{
		/// <summary>1マスのグローバル長</summary>
		public const int GLOBAL_STEP = 1000;

		/// <summary>カメラ位置（スクリーン座標）</summary>
		public static Vector3D pos = new Vector3D();
		public static Vector3D old_pos = new Vector3D();

		public static int DRAW_CENTER_X = 120;
		public static int DRAW_CENTER_Y = 112;
		public static int DRAW_VIEW_Y = 16;
		public static int DRAW_VIEW_H = 224;

		public static int FLG_DISPHITRECT = 0;
		public static int CAMERA_R_W = 100;

		// カーソル位置
		public int[] cursor_address = new int[2];
		public int[] cursor_cell = new int[2];

		public void Init()
		{
			pos.Set(0, 0, 0);
			old_pos.Set(0, 0, 0);
			cursor_address[0] = 0;
			cursor_address[1] = 0;
			cursor_cell[0] = 0;
			cursor_cell[1] = 0;
		}

		public void Serialize(java.io.OutputStream os)
		{
			// The camera position is stored as truncated ints.
			StreamUtil.WriteInt(os, (int)pos.x_);
			StreamUtil.WriteInt(os, (int)pos.y_);
			StreamUtil.WriteInt(os, cursor_address[0]);
			StreamUtil.WriteInt(os, cursor_address[1]);
			StreamUtil.WriteInt(os, cursor_cell[0]);
			StreamUtil.WriteInt(os, cursor_cell[1]);
		}

		public void Deserialize(java.io.InputStream stream)
		{
			pos.x_ = StreamUtil.ReadInt(stream);
			pos.y_ = StreamUtil.ReadInt(stream);
			// old_pos is synced so the loaded position starts with no movement.
			old_pos.Set(pos);
			cursor_address[0] = StreamUtil.ReadInt(stream);
			cursor_address[1] = StreamUtil.ReadInt(stream);
			cursor_cell[0] = StreamUtil.ReadInt(stream);
			cursor_cell[1] = StreamUtil.ReadInt(stream);
		}

		/// <summary>
		/// アドレス → スクリーン（マスの中心）
		/// </summary>
		public static void ConvertAddressToScreen(int map_id, int x, int y, int[] out_screen)
		{
			int map_height = 0;
			Map map = main.AppData.maps_[map_id];
			// A missing map counts as height 0. The height term places address (0,0) MAP_HEIGHT
			// steps up, and each +1 in x or y moves one STEP_H down.
			if (map != null) map_height = map.MAP_HEIGHT;
			out_screen[0] = x * Map.STEP_W - y * Map.STEP_W;
			out_screen[1] = -x * Map.STEP_H - y * Map.STEP_H + map_height * Map.STEP_H;
		}

		/// <summary>
		/// アドレスとセル(4x4 の小マス) → スクリーン（小マスの中心）
		/// </summary>
		public static void ConvertAddressAndCellToScreen(int map_id, int x, int y, int cell, int[] out_screen)
		{
			ConvertAddressToScreen(map_id, x, y, out_screen);
			// Cells are numbered row-major. With a 4×4 split, cell 5 gives cx 1 and cy 1, so there
			// is no x shift and the y shift is STEP_H - 3×STEP_H/4.
			int cx = cell % MoveNode.DIV_NUM;
			int cy = cell / MoveNode.DIV_NUM;
			out_screen[0] += (cx - cy) * Map.STEP_W / MoveNode.DIV_NUM;
			out_screen[1] += Map.STEP_H - (cx + cy + 1) * Map.STEP_H / MoveNode.DIV_NUM;
		}

		/// <summary>
		/// Shared scratch array, so the conversion below allocates nothing.
		/// </summary>
		private static int[] temp_screen = new int[2];

		public static void ConvertAddressAndCellToGlobal(int map_id, int x, int y, int cell, Vector3D out_global)
		{
			ConvertAddressAndCellToScreen(map_id, x, y, cell, temp_screen);
			ConvertScreenToGlobal(temp_screen, out_global);
		}

		/// <summary>
		/// スクリーン → カメラ（描画位置）
		/// </summary>
		public static void ConvertScreenToCamera(int[] screen, int[] out_camera)
		{
			out_camera[0] = screen[0] + DRAW_CENTER_X - (int)pos.x_;
			// Camera y flips the screen axis: with the camera at 0, screen (0,0) draws at (120,
			// 240 - 112 = 128).
			out_camera[1] = DRAW_VIEW_Y + DRAW_VIEW_H - (screen[1] + DRAW_CENTER_Y - (int)pos.y_);
		}

		/// <summary>
		/// スクリーン → グローバル
		/// </summary>
		public static void ConvertScreenToGlobal(int[] screen, Vector3D out_global)
		{
			float sx = (float)screen[0] / Map.STEP_W;
			float sy = (float)screen[1] / Map.STEP_H;
			// Inverse of ConvertGlobalToScreen; only x_ and z_ are written, and y_ keeps its old
			// value.
			out_global.x_ = (sx - sy) * GLOBAL_STEP / 2;
			out_global.z_ = (-sx - sy) * GLOBAL_STEP / 2;
		}

		/// <summary>
		/// グローバル → スクリーン
		/// </summary>
		public static void ConvertGlobalToScreen(Vector3D global, int[] out_screen)
		{
			// This overload rounds with JRound; the Vector3D overload keeps fractions.
			out_screen[0] = (int)JRound((global.x_ - global.z_) * Map.STEP_W / GLOBAL_STEP);
			out_screen[1] = (int)JRound(-(global.x_ + global.z_) * Map.STEP_H / GLOBAL_STEP);
		}

		/// <summary>
		/// グローバル → スクリーン（小数のまま）
		/// </summary>
		public static void ConvertGlobalToScreen(Vector3D global, Vector3D out_screen)
		{
			out_screen.x_ = (global.x_ - global.z_) * Map.STEP_W / GLOBAL_STEP;
			out_screen.y_ = -(global.x_ + global.z_) * Map.STEP_H / GLOBAL_STEP;
		}

		public static void ConvertGlobalToCamera(Vector3D global, int[] out_camera)
		{
			ConvertGlobalToScreen(global, out_camera);
			// Reusing out_camera as the input works because each element is read before it is
			// overwritten.
			ConvertScreenToCamera(out_camera, out_camera);
		}

		/// <summary>
		/// カメラ位置を含めない描画位置（奥行きの順番用）
		/// </summary>
		public static void ConvertGlobalToCamera_staticRender(Vector3D global, int[] out_camera)
		{
			ConvertGlobalToScreen(global, out_camera);
			// Same as ConvertScreenToCamera with the camera treated as 0, so the result does not
			// move when the camera scrolls.
			out_camera[0] = out_camera[0] + DRAW_CENTER_X;
			out_camera[1] = DRAW_VIEW_Y + DRAW_VIEW_H - (out_camera[1] + DRAW_CENTER_Y);
		}

		private static float JRound(float v)
		{
			// Rounds halves upward: 2.5 becomes 3 and -2.5 becomes -2.
			return (float)System.Math.Floor(v + 0.5f);
		}
	}
}
