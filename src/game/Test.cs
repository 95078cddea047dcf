/*
 * Provides an in-game debug tool with three modes, all driven from the keypad. Update first calls
 * Proc_regist, where keys 1 and 2 open, close or switch between two editing modes on the current
 * map's selected SetMath. The object mode edits furniture offsets and depth; the human mode edits
 * seat offsets, facing, seb and options for six helper humans. Test_adjustObjPos_draw shows both
 * panels and also re-seats the helper humans each call. A separate control mode spawns a human
 * moved by arrow keys, with two followers, and also owns velocity-table and logging helpers. All
 * modes share state through the test_* flags, adh_human, controlObj_id and the scratch buffers.
 */
namespace game
{
	using bririlin.unity.m3d4.util3d;
	using data;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using java.lang;
	using java.util;
	
	/// <summary>
	/// Holds all debug state as instance fields, so the map, SetMath and humans it edits are looked
	/// up again from AppData on every call instead of being cached.
	/// </summary>
	public class Test {
		
		/// <summary>
		/// Key constants are bit masks passed to canvas_.CheckKeyRepeat and CheckKeyState; the
		/// arrow keys are the four bits from 65536 up, and keys 1 and 2 are low bits.
		/// </summary>
		private const int KEY_LEFT = 65536;
		
		private const int KEY_UP = 131072;
		
		private const int KEY_RIGHT = 262144;
		
		private const int KEY_DOWN = 524288;
		
		private const int KEY_1 = 2;
		
		private const int KEY_2 = 4;
		
		/// <summary>
		/// These bits are switched on and off in Human.flag_ through BitUtil; what they do is
		/// decided by Human.
		/// </summary>
		private const int FLAG_UNNATURAL_SYSTEM = 1;
		
		private const int FLAG_DONTINIT_TRANSFORM = 2;
		
		private const int FLAG_INVISIBLE_DISH = 8;
		
		private const int FLAG_INVISIBLE_MENU = 16;
		
		/// <summary>
		/// Shares the value 1 with FLAG_UNNATURAL_SYSTEM, but it is only applied to flag_debug_,
		/// which is a separate word.
		/// </summary>
		private const int FLAG_DEBUG_C1 = 1;
		
		/// <summary>
		/// In set_off_, entries 0 to 5 are x,y pairs for object modes 0 to 2 (index mode*2), and
		/// entries from 6 on are x,y pairs for chair ids 0 and 1; for example, human mode 1 uses
		/// entries 8 and 9.
		/// </summary>
		private const int HUMAN_OFFSET_INDEX = 6;
		
		/// <summary>
		/// Cell size in screen pixels, used to scale offsets in Update and to draw the diamond in
		/// Draw_controlMode2.
		/// </summary>
		private const int CELL_W = 30;
		
		private const int CELL_H = 15;
		
		/// <summary>
		/// Indices into SetMath.data; Update reads the same slots with the literals 2 to 5.
		/// </summary>
		private const int DATA_X = 2;
		
		private const int DATA_Y = 3;
		
		private const int DATA_CELL = 4;
		
		private const int DATA_DIRECT = 5;
		
		private AppData apdat_;
		
		private Canvas canvas_;
		
		/// <summary>
		/// Static scratch values whose only use here is being logged by PrintOut.
		/// </summary>
		public static int TEST_VALUE1;
		
		public static int TEST_VALUE2;
		
		public static int TEST_VALUE3;
		
		public static int TEST_3KEYSTOP;
		
		/// <summary>
		/// Chooses how Update_humanSub moves the two followers: 1 makes a chain that keeps SPACE
		/// apart, 2 keeps a formation from INIT_DIS, and any other value leaves them still.
		/// </summary>
		public static int HUMAN_DISP_MODE;
		
		/// <summary>
		/// Labels drawn for adh_opt, which always wraps within 0..3 and so always lands on one of
		/// these four entries.
		/// </summary>
		private string[] OPT_NAME = new string[] {
				"なし", 
				"料理", 
				"ﾒﾆｭｰ", 
				"ｺｯﾌﾟ"};
		
		/// <summary>
		/// Chooses which open panel receives the arrow keys: 1 for the object panel, 2 for the
		/// human panel. Both panels can be open at once, but only one is edited at a time.
		/// </summary>
		public int test_adjustMainMode;
		
		public int test_adjustObjPos_flg;
		
		public int test_adjustObjPos_mode;
		
		/// <summary>
		/// An index into the current map's setmath_node, saved when the object mode opens; the draw
		/// code reads the same index.
		/// </summary>
		public int test_adjustObjPos_selectIndex;
		
		public int test_adjustObjPos_strX;
		
		public int test_adjustObjPos_strY;
		
		public int test_adjustHumanPos_flg;
		
		public int test_adjustHumanPos_mode;
		
		public int test_adjustHumanPos_selectIndex;
		
		public int test_adjustHumanPos_strX;
		
		public int test_adjustHumanPos_strY;
		
		public int test_adjustHumanPos_seb;
		
		public int test_adjustHumanPos_direct;
		
		/// <summary>
		/// adh_index1 is the object panel's cursor row (0..3), and adh_index2 is the human panel's
		/// row (0..7); the draw code places rows 15 px apart, starting at y 40.
		/// </summary>
		public int adh_index1;
		
		public int adh_index2;
		
		/// <summary>
		/// The count of helper humans that are seated and drawn, kept between 1 and
		/// adh_human.Length.
		/// </summary>
		public int adh_hnum = 1;
		
		public int adh_opt;
		
		public int test_control_flg;
		
		/// <summary>
		/// A value of -1 means no controlled human exists; otherwise it holds the id returned by
		/// hm.GetHumanId in Start_human.
		/// </summary>
		public int controlObj_id = -1;
		
		/// <summary>
		/// Holds the ids of the two followers made by Start_subHuman; Update_humanSub reads slots 0
		/// and 1 directly.
		/// </summary>
		public int[] controlObj_id_sub = new int[2];
		
		/// <summary>
		/// Reused output buffers for the Camera conversion calls, so no arrays are created each
		/// frame.
		/// </summary>
		internal int[] screen_pos = new int[2];
		
		internal int[] camera_pos = new int[2];
		
		internal Vector3D MOVE_DIS = new Vector3D();
		
		/// <summary>
		/// Each follower's offset from the leader while the leader faces direct 0; Update_humanSub
		/// rotates it by quarter turns for the other facings.
		/// </summary>
		internal Vector3D[] INIT_DIS = new Vector3D[] {
				new Vector3D(- 600.0f, 0.0f, - 800.0f), 
				new Vector3D(600.0f, 0.0f, - 1200.0f)};
		
		internal Vector3D TEMP_GOAL = new Vector3D();
		
		/// <summary>
		/// The gap the chain follow mode tries to keep between two humans that follow one another.
		/// </summary>
		internal int SPACE = 1050;
		
		/// <summary>
		/// Six helper humans created once by AdhHuman_init and reused every time the human mode
		/// reopens; the field stays null until that mode first opens, and the mode-2 code in Update
		/// and in drawing reads it.
		/// </summary>
		private Human[] adh_human;
		
		/// <summary>
		/// True from Start_human until End_human, or until the next Start_human replaces that
		/// human.
		/// </summary>
		public bool flg_control;
		
		public Test() : 
				base() {
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
		}
		
		/// <summary>
		/// Key 2 flips this between 0 and 1 in control mode; Draw_controlMode2 draws its panel only
		/// when the value is 1.
		/// </summary>
		public static int FLG_CONTROL_DISPPANEL = 0;
		
		/// <summary>
		/// Logs the three static test values in one line.
		/// </summary>
		public static void  PrintOut() {
			Log.Info("VALUE1=" + TEST_VALUE1 + ", VALUE2=" + TEST_VALUE2 + ", VALUE3 = " + TEST_VALUE3);
		}
		
		/// <summary>
		/// Runs once per frame. Proc_regist runs first so that a mode opened or switched this frame
		/// already gets its arrow-key editing. The stored object select index is passed in, so
		/// opening either mode targets that SetMath.
		/// </summary>
		public void  Update() {
			Proc_regist(test_adjustObjPos_selectIndex);
			
			if (test_adjustObjPos_flg == 1 && test_adjustMainMode == 1) {
				Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
				SetMath setmath = map.setmath_node[test_adjustObjPos_selectIndex];
				data.FurnitureSet fs = setmath.furniture_set;
				Furniture flow;
				// An empty slot (-1) returns from Update before any key is read, so the cursor
				// cannot move either; changing the mode requires a frame in which the slot is
				// filled.
				if (fs.funiture_[test_adjustObjPos_mode] != - 1) {
					flow = apdat_.furniture_[fs.funiture_[test_adjustObjPos_mode]];
				}
				else {
					return ;
				}
				
				// X or Y スイッチ
				int index = test_adjustObjPos_mode * 2;
				
				// Up and down wrap the cursor over four rows; adding turnNum keeps the dividend
				// positive, since in C# % keeps the sign of a negative value. For example, (0 - 1
				// + 4) % 4 = 3.
				int turnNum = 4;
				
				if (canvas_.CheckKeyRepeat(KEY_UP)) {
					adh_index1 = (adh_index1 - 1 + turnNum) % turnNum;
				}
				
				if (canvas_.CheckKeyRepeat(KEY_DOWN)) {
					adh_index1 = (adh_index1 + 1 + turnNum) % turnNum;
				}
				
				// X
				if (adh_index1 == 0) {
					// Row 0 steps the x offset of the current slot by 1 on each repeat; the value
					// has no bounds.
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						fs.set_off_[index]--;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						fs.set_off_[index]++;
					}
				}
				
				// Y
				if (adh_index1 == 1) {
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						fs.set_off_[index + 1]--;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						fs.set_off_[index + 1]++;
					}
				}
				
				// Row 2 changes depth_revise_ on the entry in apdat_.furniture_ itself, not on the
				// set, so every set that refers to the same furniture index sees the change.
				if (adh_index1 == 2) {
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						flow.depth_revise_--;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						flow.depth_revise_++;
					}
				}
				
				// Row 3 cycles the slot through 0..2; the next frame reads the new slot and
				// returns early if it is empty.
				if (adh_index1 == 3) {
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						test_adjustObjPos_mode = (test_adjustObjPos_mode - 1 + 3) % 3;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						test_adjustObjPos_mode = (test_adjustObjPos_mode + 1 + 3) % 3;
					}
				}
			}
			
			// Edits the seat offsets of chair test_adjustHumanPos_mode for the helper humans
			// around the selected SetMath.
			if (test_adjustHumanPos_flg == 1 && test_adjustMainMode == 2) {
				Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
				SetMath setmath = map.setmath_node[test_adjustHumanPos_selectIndex];
				
				data.FurnitureSet fs = setmath.furniture_set;
				
				// X or Y
				int index = test_adjustHumanPos_mode * 2 + HUMAN_OFFSET_INDEX;
				
				// Projects the offset pair onto the screen: the x offset runs along
				// S_MATH[direct][0] and the y offset along S_MATH[direct][1]. For example, id 1
				// and offset 50 give drawX 50*30/100 = 15 and drawY 50*15/100 = 7, since integer
				// division truncates.
				Camera.ConvertAddressAndCellToScreen(apdat_.GetNowStoreIndex(), setmath.data[2], setmath.data[3], setmath.data[4], screen_pos);
				Camera.ConvertScreenToCamera(screen_pos, camera_pos);
				int drawX, drawY;
				int id = SetMath.S_MATH[setmath.data[5]][0];
				int jd = SetMath.S_MATH[setmath.data[5]][1];
				drawX = (fs.set_off_[index] * (CELL_W * id) / 100);
				drawY = (fs.set_off_[index] * (CELL_H * id) / 100);
				drawX += (fs.set_off_[index + 1] * (-CELL_W * jd) / 100);
				drawY += (fs.set_off_[index + 1] * (CELL_H * jd) / 100);
				
				// The human panel has eight rows, 0..7, one for each adh_index2 case below.
				int turnNum = 8;
				
				if (canvas_.CheckKeyRepeat(KEY_UP)) {
					adh_index2 = (adh_index2 - 1 + turnNum) % turnNum;
				}
				
				if (canvas_.CheckKeyRepeat(KEY_DOWN)) {
					adh_index2 = (adh_index2 + 1 + turnNum) % turnNum;
				}
				
				// X or Y スイッチ
				if (adh_index2 == 0) {
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						fs.set_off_[index]--;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						fs.set_off_[index]++;
					}
				}
				
				if (adh_index2 == 1) {
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						fs.set_off_[index + 1]--;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						fs.set_off_[index + 1]++;
					}
				}
				
				// Row 2 wraps direct over 0..3 and sends commands only when the value changed.
				// Humans on chair 1 get the opposite facing, (d+2)%4; for example, 3 becomes 1.
				if (adh_index2 == 2) {
					int old = test_adjustHumanPos_direct;
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						test_adjustHumanPos_direct = (test_adjustHumanPos_direct - 1 + 4) % 4;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						test_adjustHumanPos_direct = (test_adjustHumanPos_direct + 1 + 4) % 4;
					}
					
					if (old != test_adjustHumanPos_direct) {
						for (int a = 0; a < adh_human.Length; a++) {
							Human human = adh_human[a];
							int cid = GetChairId(a);
							if (cid == 0) {
								human.AddCommandChangeDirect(test_adjustHumanPos_direct);
							}
							else {
								human.AddCommandChangeDirect((test_adjustHumanPos_direct + 2) % 4);
							}
						}
					}
				}
				
				// Row 3 wraps over Human.SEB_NAME. Chair 0 humans get the value as it is, while
				// chair 1 humans get a mapped value: 1 and 2 swap, 3..5 become 6..8, 6..8 become
				// 3..5, and 0 stays. A value above 8 sends chair 1 humans no command.
				if (adh_index2 == 3) {
					int old = test_adjustHumanPos_seb;
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						test_adjustHumanPos_seb = (test_adjustHumanPos_seb - 1 + Human.SEB_NAME.Length) % Human.SEB_NAME.Length;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						test_adjustHumanPos_seb = (test_adjustHumanPos_seb + 1 + Human.SEB_NAME.Length) % Human.SEB_NAME.Length;
					}
					
					if (old != test_adjustHumanPos_seb) {
						for (int a = 0; a < adh_human.Length; a++) {
							int cid = GetChairId(a);
							Human human = adh_human[a];
							if (cid == 0) {
								human.AddCommandChangeSeb(test_adjustHumanPos_seb);
							}
							else {
								if (test_adjustHumanPos_seb == 0) {
									human.AddCommandChangeSeb(0);
								}
								if (test_adjustHumanPos_seb == 1) {
									human.AddCommandChangeSeb(2);
								}
								if (test_adjustHumanPos_seb == 2) {
									human.AddCommandChangeSeb(1);
								}
								if (test_adjustHumanPos_seb == 3) {
									human.AddCommandChangeSeb(6);
								}
								if (test_adjustHumanPos_seb == 4) {
									human.AddCommandChangeSeb(7);
								}
								if (test_adjustHumanPos_seb == 5) {
									human.AddCommandChangeSeb(8);
								}
								if (test_adjustHumanPos_seb == 6) {
									human.AddCommandChangeSeb(3);
								}
								if (test_adjustHumanPos_seb == 7) {
									human.AddCommandChangeSeb(4);
								}
								if (test_adjustHumanPos_seb == 8) {
									human.AddCommandChangeSeb(5);
								}
							}
						}
					}
				}
				
				// Row 4 switches between chair 0 (entries 6,7) and chair 1 (entries 8,9), so the
				// next frame edits the other pair.
				if (adh_index2 == 4) {
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						test_adjustHumanPos_mode = (test_adjustHumanPos_mode - 1 + 2) % 2;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						test_adjustHumanPos_mode = (test_adjustHumanPos_mode + 1 + 2) % 2;
					}
				}
				
				// Row 5 changes how many humans are seated; the draw path then flags and re-seats
				// only the first adh_hnum.
				if (adh_index2 == 5) {
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						adh_hnum = AppData.ClampMin(adh_hnum - 1, 1);
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						adh_hnum = AppData.ClampMax(adh_hnum + 1, adh_human.Length);
					}
				}
				
				// Row 6 acts on change only. It first clears the dish params and both display bits
				// on all six humans, then applies the new option to the first adh_hnum: option 1
				// registers a dish param per human with chair id, seat max and pair a/2, and
				// options 2 and 3 set a display bit.
				if (adh_index2 == 6) {
					int old = adh_opt;
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						adh_opt = (adh_opt - 1 + 4) % 4;
					}
					
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						adh_opt = (adh_opt + 1 + 4) % 4;
					}
					
					if (old != adh_opt) {
						setmath.Proc_deleteDishParam();
						for (int a = 0; a < adh_human.Length; a++) {
							adh_human[a].flag_ = BitUtil.Off(adh_human[a].flag_, FLAG_INVISIBLE_DISH);
							adh_human[a].flag_ = BitUtil.Off(adh_human[a].flag_, FLAG_INVISIBLE_MENU);
						}
						if (adh_opt == 1) {
							for (int a = 0; a < adh_hnum; a++) {
								setmath.Proc_registDishParam(0, 0, a, GetChairId(a), GetSeatMax(a), a / 2, 0);
							}
						}
						else if (adh_opt == 2) {
							for (int a = 0; a < adh_hnum; a++) {
								adh_human[a].flag_ = BitUtil.On(adh_human[a].flag_, FLAG_INVISIBLE_DISH);
							}
						}
						else if (adh_opt == 3) {
							for (int a = 0; a < adh_hnum; a++) {
								adh_human[a].flag_ = BitUtil.On(adh_human[a].flag_, FLAG_INVISIBLE_MENU);
							}
						}
					}
				}
				
				// Row 7 edits the static Human.SIT_SPACE within 0..100, so the change reaches
				// every Human, not only the helpers.
				if (adh_index2 == 7) {
					if (canvas_.CheckKeyRepeat(KEY_LEFT)) {
						Human.SIT_SPACE = AppData.ClampMin(Human.SIT_SPACE - 1, 0);
					}
					if (canvas_.CheckKeyRepeat(KEY_RIGHT)) {
						Human.SIT_SPACE = AppData.ClampMax(Human.SIT_SPACE + 1, 100);
					}
				}
			}
		}
		
		/// <summary>
		/// Handles keys 1 and 2. Pressing a mode's key while it is open either moves focus to it,
		/// if the other mode currently has focus, or closes it and hands focus to the other open
		/// mode. A closed mode opens only for a valid index whose SetMath has a furniture set. Both
		/// keys are checked in the same frame, key 1 first.
		/// </summary>
		public void  Proc_regist(int selectIndex) {
			// 移動パラメータ調整のモード
			if (canvas_.CheckKeyRepeat(KEY_1)) {
				if (test_adjustObjPos_flg == 1) {
					if (test_adjustHumanPos_flg == 1 && test_adjustMainMode == 2) {
						test_adjustMainMode = 1;
					}
					else {
						test_adjustObjPos_flg = 0;
						if (test_adjustHumanPos_flg == 1) {
							test_adjustMainMode = 2;
						}
					}
				}
				else if (selectIndex != - 1) {
					// Reaching this point means the object mode is closed; an index of -1 skips
					// the lookup entirely.
					Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
					SetMath setmath = map.setmath_node[selectIndex];
					data.FurnitureSet fs = setmath.furniture_set;
					
					if (test_adjustObjPos_flg == 0) {
						if (fs != null) {
							test_adjustObjPos_flg = 1;
							test_adjustObjPos_mode = 0;
							test_adjustObjPos_selectIndex = selectIndex;
							test_adjustMainMode = 1;
						}
					}
				}
			}
			
			// 待機パラメータ調整のモード
			if (canvas_.CheckKeyRepeat(KEY_2)) {
				if (test_adjustHumanPos_flg == 1) {
					if (test_adjustObjPos_flg == 1 && test_adjustMainMode == 1) {
						test_adjustMainMode = 2;
					}
					else {
						// Closing the human mode flags all six helpers and removes only the humans
						// tracked by controlObj_id and controlObj_id_sub; the helpers stay in the
						// store's human list.
						test_adjustHumanPos_flg = 0;
						Adh_dispOff();
						End_human();
						if (test_adjustObjPos_flg == 1) {
							test_adjustMainMode = 1;
						}
					}
				}
				else if (selectIndex != - 1) {
					Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
					SetMath setmath = map.setmath_node[selectIndex];
					data.FurnitureSet fs = setmath.furniture_set;
					
					if (test_adjustHumanPos_flg == 0) {
						if (fs != null) {
							test_adjustHumanPos_flg = 1;
							// AdhHuman_init does its work only the first time. Adh_dispOn then
							// clears the flag and rebinds the helpers to this SetMath; Start_human
							// adds one more human, whose debug bit is set.
							AdhHuman_init(setmath);
							Adh_dispOn(setmath);
							test_adjustHumanPos_mode = 0;
							test_adjustHumanPos_selectIndex = selectIndex;
							// humanStartする
							Human human = Start_human();
							human.flag_debug_ = BitUtil.On(human.flag_debug_, FLAG_DEBUG_C1);
							test_adjustMainMode = 2;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Draws the open panels. For the human mode it also moves humans: every call flags all six
		/// helpers, then clears the flag on the first adh_hnum and places them with SetSitChair, so
		/// seating follows the offsets while this draw runs.
		/// </summary>
		public void  Test_adjustObjPos_draw(Graphics g) {
			if (test_adjustObjPos_flg == 1) {
				Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
				SetMath setmath = map.setmath_node[test_adjustObjPos_selectIndex];
				setmath.DrawFurnitureFrame(g, test_adjustObjPos_mode);
				
				data.FurnitureSet fs = setmath.furniture_set;
				// Stays null for an empty slot, in which case the depth line is left out.
				Furniture flow = null;
				if (fs.funiture_[test_adjustObjPos_mode] != - 1) {
					flow = apdat_.furniture_[fs.funiture_[test_adjustObjPos_mode]];
				}
				
				int index = test_adjustObjPos_mode * 2;
				if (test_adjustMainMode == 1) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
					// The cursor marker sits at y = 40 + 15*row, lined up with the text rows; for
					// example, row 2 draws at 70, next to the depth line.
					g.FillRect(8, 40 + 15 * adh_index1, 6, 6);
				}
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
				g.DrawString("x=" + fs.set_off_[index], 10, 40);
				g.DrawString("y=" + fs.set_off_[index + 1], 10, 55);
				if (flow != null) {
					g.DrawString("depth=" + flow.depth_revise_, 10, 70);
				}
				g.DrawString("mode=" + test_adjustObjPos_mode, 10, 85);
			}
			
			if (test_adjustHumanPos_flg == 1) {
				Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
				SetMath setmath = map.setmath_node[test_adjustHumanPos_selectIndex];
				data.FurnitureSet fs = setmath.furniture_set;
				
				int index = test_adjustHumanPos_mode * 2 + HUMAN_OFFSET_INDEX;
				if (test_adjustMainMode == 2) {
					g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
					g.FillRect(158, 40 + 15 * adh_index2, 6, 6);
				}
				g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
				g.DrawString("x=" + fs.set_off_[index], 160, 40);
				g.DrawString("y=" + fs.set_off_[index + 1], 160, 55);
				// The direct row shows only its label; the value is seen through the humans'
				// facing.
				g.DrawString("direct", 160, 70);
				g.DrawString("seb=" + Human.SEB_NAME[test_adjustHumanPos_seb], 160, 85);
				g.DrawString("mode=" + test_adjustHumanPos_mode, 160, 100);
				g.DrawString("人数=" + adh_hnum, 160, 115);
				g.DrawString("opt=" + OPT_NAME[adh_opt], 160, 130);
				g.DrawString("space=" + Human.SIT_SPACE, 160, 145);
				
				for (int k = 0; k < adh_human.Length; k++) {
					Human human = adh_human[k];
					human.flag_ = BitUtil.On(human.flag_, FLAG_UNNATURAL_SYSTEM);
				}
				for (int k = 0; k < adh_hnum; k++) {
					Human human = adh_human[k];
					human.flag_ = BitUtil.Off(human.flag_, FLAG_UNNATURAL_SYSTEM);
					
					SetSitChair(setmath, human, k, test_adjustHumanPos_mode, adh_hnum);
				}
			}
		}
		
		/// <summary>
		/// Puts a human on its chair. It starts from the global position of the SetMath's cell,
		/// adds the seat offset for its pair row and the chair offsets scaled from 0..100 to one
		/// step times the S_MATH direction, and then copies goal_pos into pos so the human is there
		/// at once.
		/// </summary>
		public void  SetSitChair(SetMath sm, Human human, int older, int mode, int h_num) {
            int[] offset = sm.furniture_set.set_off_;
            int dirct = sm.data[DATA_DIRECT];
            Camera.ConvertAddressAndCellToGlobal(apdat_.GetNowStoreIndex(), sm.data[DATA_X], sm.data[DATA_Y], sm.data[DATA_CELL], human.goal_pos);
            int cid = GetChairId(older);
            // With a single human, chair 1's offsets (entries 8 and 9) are used whatever that
            // human's order.
            if (h_num == 1) {
                // 1人のときは常に右の席にすわる
                cid = 1;
            }
            // Integer division by 2 gives the pair row; for example, with 6 humans, SEAT_MAX =
            // (6-1)/2 = 2, and order 5 uses SEAT_EVAX[2][2].
            int oid = human.group_older / 2;
            int dir_mode = 1;

            int[][] SEAT_EVAX = Human.SEAT_EVAX;
            int SEAT_MAX = GetSeatMax(human.group_older);

            // 座席分調整
            int pX = SEAT_EVAX[SEAT_MAX][oid] * dir_mode + offset[HUMAN_OFFSET_INDEX + cid * 2 + 0];
            // ここからは座標演算
            human.goal_pos.x_ += GameUtil.RateConvert(pX, 0, 100, 0, Map.STEP_GW * SetMath.S_MATH[dirct][0], true);
            // The z shift uses the y offset of the chair pair, scaled by STEP_GH and
            // S_MATH[direct][1].
            human.goal_pos.z_ += GameUtil.RateConvert(offset[HUMAN_OFFSET_INDEX + cid * 2 + 1], 0, 100, 0, Map.STEP_GH * SetMath.S_MATH[dirct][1], true);
            human.pos.x_ = human.goal_pos.x_;
            human.pos.z_ = human.goal_pos.z_;
        }
		
        /// <summary>
        /// The order's parity chooses the chair: an even order gives 0 and an odd one gives 1.
        /// </summary>
        public int GetChairId(int older) {
            int cid = older % 2;
            return cid;
        }
		
        /// <summary>
        /// Both branches return (adh_hnum - 1) / 2, so the result depends only on adh_hnum; for
        /// example, 1 human gives 0, 4 give 1 and 6 give 2.
        /// </summary>
        public int GetSeatMax(int older) {
            int result = adh_hnum - 1;
            if (older % 2 == 0) {
                return result / 2;
            }
            else {
                return result / 2;
            }
        }
		
		/// <summary>
		/// Returns true while the object, human or control mode is active.
		/// </summary>
		public bool Ch_mode() {
			if (test_adjustObjPos_flg == 1) {
				return true;
			}
			if (test_adjustHumanPos_flg == 1) {
				return true;
			}
			if (test_control_flg == 1) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Runs only on the first call, so use_tableEntranceNode stays tied to the first SetMath,
		/// and Adh_dispOn later rebinds only use_tableSetMath. It adds six humans to the store list
		/// and forms a group with human 0 as leader and 1..5 as subs, with group_older equal to the
		/// index.
		/// </summary>
		private void  AdhHuman_init(SetMath sm) {
			if (adh_human != null) {
				return ;
			}
			adh_human = new Human[6];
			int storeId = apdat_.GetNowStoreIndex();
			java.util.Vector humans = apdat_.hm.GetHumans_s(storeId);
			for (int i = 0; i < adh_human.Length; i++) {
				int id = apdat_.hm.GetHumanId(storeId);
				adh_human[i] = new Human();
				adh_human[i].Init(id, storeId, 0, 0, 0);
				adh_human[i].flag_ = BitUtil.On(adh_human[i].flag_, FLAG_DONTINIT_TRANSFORM);
				humans.AddElement(adh_human[i]);
				adh_human[i].flag_ = BitUtil.On(adh_human[i].flag_, FLAG_UNNATURAL_SYSTEM);
				adh_human[i].use_tableSetMath = sm;
				adh_human[i].use_tableEntranceNode = sm.toTable_node[0];
			}
			Group g = new Group();
			int num = adh_human.Length;
			g.Init(num);
			g.sub = new Human[num - 1];
			for (int i = 0; i < num; i++) {
				adh_human[i].group = g;
				adh_human[i].group_older = i;
				if (i == 0) {
					g.leader = adh_human[i];
				}
				else {
					g.sub[i - 1] = adh_human[i];
				}
			}
		}
		
		/// <summary>
		/// Clears the flag on all six helpers and binds them to the current SetMath.
		/// </summary>
		private void  Adh_dispOn(SetMath sm) {
			for (int i = 0; i < adh_human.Length; i++) {
				adh_human[i].flag_ = BitUtil.Off(adh_human[i].flag_, FLAG_UNNATURAL_SYSTEM);
				adh_human[i].use_tableSetMath = sm;
			}
		}
		
		/// <summary>
		/// Sets the flag on all six helpers; they stay in the human list.
		/// </summary>
		private void  Adh_dispOff() {
			for (int i = 0; i < adh_human.Length; i++) {
				adh_human[i].flag_ = BitUtil.On(adh_human[i].flag_, FLAG_UNNATURAL_SYSTEM);
			}
		}
		
		/// <summary>
		/// Keeps at most one controlled human: any earlier one is removed from the store list
		/// before a new one is created, added, and saved in controlObj_id.
		/// </summary>
		public Human Start_human() {
			int storeId = apdat_.GetNowStoreIndex();
			java.util.Vector humans = apdat_.hm.GetHumans_s(storeId);
			
			if (flg_control) {
				flg_control = false;
				if (controlObj_id != - 1) {
					humans.RemoveElement(apdat_.hm.GetHumanFromId(storeId, controlObj_id));
					controlObj_id = - 1;
				}
			}
			
			flg_control = true;
			int id = apdat_.hm.GetHumanId(storeId);
			Human human = new Human();
			human.Init(id, storeId, 0, 0, 0);
			human.flag_ = BitUtil.On(human.flag_, FLAG_DONTINIT_TRANSFORM);
			humans.AddElement(human);
			controlObj_id = id;
			return human;
		}
		
		/// <summary>
		/// Does nothing unless flg_control is set. It removes the controlled human and the two sub
		/// ids as they stand; the sub ids are not reset afterward.
		/// </summary>
		public void  End_human() {
			int storeId = apdat_.GetNowStoreIndex();
			java.util.Vector humans = apdat_.hm.GetHumans_s(storeId);
			if (flg_control) {
				flg_control = false;
				if (controlObj_id != - 1) {
					Human human = apdat_.hm.GetHumanFromId(storeId, controlObj_id);
					humans.RemoveElement(human);
					controlObj_id = - 1;
				}
				for (int i = 0; i < controlObj_id_sub.Length; i++) {
					humans.RemoveElement(apdat_.hm.GetHumanFromId(storeId, controlObj_id_sub[i]));
				}
			}
		}
		
		/// <summary>
		/// Creates two humans and saves their ids in controlObj_id_sub for Update_humanSub and
		/// End_human.
		/// </summary>
		public void  Start_subHuman() {
			int storeId = apdat_.GetNowStoreIndex();
			java.util.Vector humans = apdat_.hm.GetHumans_s(storeId);
			for (int i = 0; i < controlObj_id_sub.Length; i++) {
				int id = apdat_.hm.GetHumanId(storeId);
				Human human = new Human();
				human.Init(id, storeId, 0, 0, 0);
				human.flag_ = BitUtil.On(human.flag_, FLAG_DONTINIT_TRANSFORM);
				humans.AddElement(human);
				controlObj_id_sub[i] = id;
			}
		}
		
		/// <summary>
		/// The controlled human comes first, then the flag, then the followers; all three must
		/// exist before Update_controlMode looks them up by id.
		/// </summary>
		public void  Start_controlMode() {
			Start_human();
			test_control_flg = 1;
			Start_subHuman();
		}
		
        /// <summary>
        /// Each frame it moves the controlled human by HUMAN_V along one axis, with up taking
        /// priority over down, then left, then right, and centres the camera on it after saving the
        /// old position. Key 2 toggles the panel, and key 1 ends the mode before the followers are
        /// updated.
        /// </summary>
        public void Update_controlMode()
        {
            int storeId = apdat_.GetNowStoreIndex();
            if (test_control_flg == 1)
            {
                Human human = apdat_.hm.GetHumanFromId(storeId, controlObj_id);
                if (canvas_.CheckKeyState(KEY_UP))
                {
                    human.pos.z_ += Human.HUMAN_V;
                }
                else if (canvas_.CheckKeyState(KEY_DOWN))
                {
                    human.pos.z_ -= Human.HUMAN_V;
                }
                else if (canvas_.CheckKeyState(KEY_LEFT))
                {
                    human.pos.x_ -= Human.HUMAN_V;
                }
                else if (canvas_.CheckKeyState(KEY_RIGHT))
                {
                    human.pos.x_ += Human.HUMAN_V;
                }

                //カメラは必ず調整する
                Camera.ConvertGlobalToScreen(human.pos, screen_pos);
                Camera.old_pos.x_ = Camera.pos.x_;
                Camera.old_pos.y_ = Camera.pos.y_;
                Camera.pos.x_ = screen_pos[0];
                Camera.pos.y_ = screen_pos[1];

                if (canvas_.CheckKeyRepeat(KEY_2))
                {
                    FLG_CONTROL_DISPPANEL = 1 - FLG_CONTROL_DISPPANEL;
                }

                if (canvas_.CheckKeyRepeat(KEY_1))
                {
                    End_human();
                    test_control_flg = 0;
                    return;
                }

                Update_humanSub();
            }
        }
		
        /// <summary>
        /// Steps the two followers after the controlled human, looking all three up by id each
        /// frame. Mode 1 chains them, leader to u1 and then u1 to u2; mode 2 moves both toward
        /// rotated formation points around the leader.
        /// </summary>
        private void Update_humanSub()
        {
            int storeId = apdat_.GetNowStoreIndex();
            Human human = apdat_.hm.GetHumanFromId(storeId, controlObj_id);
            Human u1 = apdat_.hm.GetHumanFromId(storeId, controlObj_id_sub[0]);
            Human u2 = apdat_.hm.GetHumanFromId(storeId, controlObj_id_sub[1]);
            if (HUMAN_DISP_MODE == 1)
            {
                for (int i = 0; i < 2; i++)
                {
                    Vector3D HM_POS = human.pos;
                    Vector3D HM_POS1 = u1.pos;
                    Vector3D HM_POS1V = u1.v;
                    if (i == 1)
                    {
                        HM_POS = u1.pos;
                        HM_POS1 = u2.pos;
                        HM_POS1V = u2.v;
                    }
                    // 距離で割る(常に2数とも直角三角形の一辺)
                    MOVE_DIS.x_ = JMath.Abs(HM_POS.x_ - HM_POS1.x_);
                    MOVE_DIS.z_ = JMath.Abs(HM_POS.z_ - HM_POS1.z_);
                    //三角測量で間隔を計る
                    float rateA = GameUtil.RateChA(MOVE_DIS.x_, MOVE_DIS.z_, SPACE);
                    float rateB = GameUtil.RateChB(MOVE_DIS.x_, MOVE_DIS.z_, SPACE);
                    MOVE_DIS.x_ -= rateA;
                    MOVE_DIS.z_ -= rateB;
                    if (MOVE_DIS.x_ < 0)
                    {
                        MOVE_DIS.x_ = 0;
                    }
                    if (MOVE_DIS.z_ < 0)
                    {
                        MOVE_DIS.z_ = 0;
                    }
                    float v;
                    // The step is HUMAN_V, capped at the larger remaining gap component, so it
                    // never passes that gap on the main axis.
                    v = Human.HUMAN_V;
                    float k = MOVE_DIS.x_;
                    if (k < MOVE_DIS.z_)
                    {
                        k = MOVE_DIS.z_;
                    }
                    if (v > k)
                    {
                        v = k;
                    }
                    HM_POS1V.x_ = GameUtil.RateChA(MOVE_DIS.x_, MOVE_DIS.z_, v);
                    HM_POS1V.z_ = GameUtil.RateChB(MOVE_DIS.x_, MOVE_DIS.z_, v);

                    // The gaps were absolute values, so the sign is restored here: the follower
                    // moves toward smaller x or z when the leader is there.
                    if (HM_POS.x_ < HM_POS1.x_)
                    {
                        HM_POS1V.x_ *= -1;
                    }
                    if (HM_POS.z_ < HM_POS1.z_)
                    {
                        HM_POS1V.z_ *= -1;
                    }
                    HM_POS1.x_ += HM_POS1V.x_;
                    HM_POS1.z_ += HM_POS1V.z_;
                }
            }
            else if (HUMAN_DISP_MODE == 2)
            {
                for (int i = 0; i < 2; i++)
                {
                    Vector3D HM_POS = human.pos;
                    Vector3D HM_POS1 = u1.pos;
                    Vector3D HM_POS1V = u1.v;
                    if (i == 1)
                    {
                        HM_POS1 = u2.pos;
                        HM_POS1V = u2.v;
                    }
                    float s1 = 0;
                    float s2 = 0;

                    // Rotates the offset to the leader's facing: direct 1 maps (x,z) to (z,-x).
                    // For example, INIT_DIS[0] = (-600,-800) becomes (-800,600).
                    if (human.direct == 0)
                    {
                        s1 = INIT_DIS[i].x_;
                        s2 = INIT_DIS[i].z_;
                    }
                    else if (human.direct == 1)
                    {
                        s1 = INIT_DIS[i].z_;
                        s2 = -INIT_DIS[i].x_;
                    }
                    else if (human.direct == 2)
                    {
                        s1 = -INIT_DIS[i].x_;
                        s2 = -INIT_DIS[i].z_;
                    }
                    else if (human.direct == 3)
                    {
                        s1 = -INIT_DIS[i].z_;
                        s2 = INIT_DIS[i].x_;
                    }

                    TEMP_GOAL.x_ = HM_POS.x_ + s1;
                    TEMP_GOAL.z_ = HM_POS.z_ + s2;

                    // 距離で割る(常に2数とも直角三角形の一辺)
                    MOVE_DIS.x_ = JMath.Abs(TEMP_GOAL.x_ - HM_POS1.x_);
                    MOVE_DIS.z_ = JMath.Abs(TEMP_GOAL.z_ - HM_POS1.z_);

                    float v;
                    // The formation step is 30 faster than walking so followers can catch up, and
                    // it is still capped at the larger gap.
                    v = Human.HUMAN_V + 30;
                    float k = MOVE_DIS.x_;
                    if (k < MOVE_DIS.z_)
                    {
                        k = MOVE_DIS.z_;
                    }
                    if (v > k)
                    {
                        v = k;
                    }
                    HM_POS1V.x_ = GameUtil.RateChA(MOVE_DIS.x_, MOVE_DIS.z_, v);
                    HM_POS1V.z_ = GameUtil.RateChB(MOVE_DIS.x_, MOVE_DIS.z_, v);

                    if (TEMP_GOAL.x_ < HM_POS1.x_)
                    {
                        HM_POS1V.x_ *= -1;
                    }
                    if (TEMP_GOAL.z_ < HM_POS1.z_)
                    {
                        HM_POS1V.z_ *= -1;
                    }
                    HM_POS1.x_ += HM_POS1V.x_;
                    HM_POS1.z_ += HM_POS1V.z_;
                }
            }
        }
		
        /// <summary>
        /// Shows the key help for control mode.
        /// </summary>
        public void Draw_controlMode(Graphics g)
        {
            if (test_control_flg == 1)
            {
                g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
                g.DrawString("1key:終了", 160, 40);
                g.DrawString("2key:ﾊﾟﾈﾙ", 160, 55);
            }
        }
		
		/// <summary>
		/// Draws a diamond of 2*CELL_W by 2*CELL_H centred on the controlled human: after the shift
		/// by one cell, its corners are top (x+W, y), left (x, y+H), right (x+2W, y+H) and bottom
		/// (x+W, y+2H).
		/// </summary>
		public void  Draw_controlMode2(Graphics g) {
			int storeId = apdat_.GetNowStoreIndex();
			if (test_control_flg == 1) {
				if (FLG_CONTROL_DISPPANEL == 1) {
					Human human = apdat_.hm.GetHumanFromId(storeId, controlObj_id);
					Camera.ConvertGlobalToScreen(human.pos, screen_pos);
					Camera.ConvertScreenToCamera(screen_pos, camera_pos);
					camera_pos[0] -= CELL_W;
					camera_pos[1] -= CELL_H;
					
					g.SetColor(Graphics.GetColorOfRGB(0, 255, 0));
					g.DrawLine(camera_pos[0] + CELL_W, camera_pos[1], camera_pos[0], camera_pos[1] + CELL_H, 1);
					g.DrawLine(camera_pos[0] + CELL_W, camera_pos[1], camera_pos[0] + CELL_W * 2, camera_pos[1] + CELL_H, 1);
					g.DrawLine(camera_pos[0] + CELL_W, camera_pos[1] + CELL_H * 2, camera_pos[0], camera_pos[1] + CELL_H, 1);
					g.DrawLine(camera_pos[0] + CELL_W, camera_pos[1] + CELL_H * 2, camera_pos[0] + CELL_W * 2, camera_pos[1] + CELL_H, 1);
				}
			}
		}
		
		/// <summary>
		/// Calls the version below with older set to true, so rows are filled in forward order.
		/// </summary>
		public int[][] Test_v0DataSet(int[] in_DIS, int TIME) {
			return Test_v0DataSet(in_DIS, TIME, true);
		}
		
		/// <summary>
		/// Builds a two-axis distance table with TIME rows. The distances are scaled by 1000 for
		/// fixed-point maths, and each row adds A to V and then V to a running total, which is
		/// stored divided by 1000. With older false, the same sequence fills the rows from last to
		/// first. For example, in_DIS {3,5} gives DIS 3000 and 5000. The V, A and DIS fields are
		/// overwritten by every call.
		/// </summary>
		public int[][] Test_v0DataSet(int[] in_DIS, int TIME, bool older) {
			DIS[0] = in_DIS[0] * 1000;
			DIS[1] = in_DIS[1] * 1000;
			V[0] = (int)GameUtil.SetVStop(DIS[0], TIME);
			A[0] = (int)GameUtil.SetAStop(DIS[0], TIME);
			V[1] = (int)GameUtil.SetVStop(DIS[1], TIME);
			A[1] = (int)GameUtil.SetAStop(DIS[1], TIME);
			int[][] result = JTool.MakeArray<int[][]>(new int[] { TIME, 2 });
			int currentDis = 0;
			int currentDis2 = 0;
			if (older == true) {
				for (int i = 0; i < result.Length; i++) {
					V[0] += A[0];
					currentDis += V[0];
					result[i][0] = currentDis / 1000;
					V[1] += A[1];
					currentDis2 += V[1];
					result[i][1] = currentDis2 / 1000;
				}
			}
			else {
				for (int i = result.Length - 1; i >= 0; i--) {
					V[0] += A[0];
					currentDis += V[0];
					result[i][0] = currentDis / 1000;
					V[1] += A[1];
					currentDis2 += V[1];
					result[i][1] = currentDis2 / 1000;
				}
			}
			return result;
		}
		
		/// <summary>
		/// The single-axis form uses V[0] and A[0]; its DIS parameter hides the DIS field.
		/// </summary>
		public int[] Test_v0DataSet(int DIS, int TIME) {
			DIS = DIS * 1000;
			V[0] = (int)GameUtil.SetVStop(DIS, TIME);
			A[0] = (int)GameUtil.SetAStop(DIS, TIME);
			int[] result = new int[TIME];
			int currentDis = 0;
			for (int i = 0; i < result.Length; i++) {
				V[0] += A[0];
				currentDis += V[0];
				result[i] = currentDis / 1000;
			}
			return result;
		}
		
		/// <summary>
		/// Logs the fine-grid position of a SetMath and a MoveNode, where x = X*DIV_NUM +
		/// CELL%DIV_NUM and y = Y*DIV_NUM + CELL/DIV_NUM. For example, with DIV_NUM 2, X 3, Y 1 and
		/// CELL 3, the result is x 7 and y 3.
		/// </summary>
		public void  Print_nodeAddress(string str, SetMath sm, MoveNode mn) {
			int mn_x = mn.data[MoveNode.INFO_X] * MoveNode.DIV_NUM + mn.data[MoveNode.INFO_CELL] % MoveNode.DIV_NUM;
			int mn_y = mn.data[MoveNode.INFO_Y] * MoveNode.DIV_NUM + mn.data[MoveNode.INFO_CELL] / MoveNode.DIV_NUM;
			int sm_x = sm.data[DATA_X] * MoveNode.DIV_NUM + sm.data[DATA_CELL] % MoveNode.DIV_NUM;
			int sm_y = sm.data[DATA_Y] * MoveNode.DIV_NUM + sm.data[DATA_CELL] / MoveNode.DIV_NUM;
			int mn_id = mn.data[MoveNode.INFO_ID];
			Log.Info("■ " + str + " ノードの位置をチェック(address) sm_x=" + sm_x + ", sm_y=" + sm_y + ", mn_x=" + mn_x + ", mn_y=" + mn_y + ", mn_id=" + mn_id);
		}
		
		/// <summary>
		/// Velocity, acceleration and distance scratch, one slot per axis, shared by the
		/// Test_v0DataSet overloads.
		/// </summary>
		private int[] V = new int[2];
		
		private int[] A = new int[2];
		
		private int[] DIS = new int[2];
	} // End class: Test
} // End file
