/*
 * Base class for game forms. Init caches the application singletons, and the class gives
 * subclasses shared helpers. Update and Draw only advance wrapping frame counters, so subclasses
 * that override them call them to keep that timing. Money and count text comes from Unit's digit
 * grouping, which Yen, Manyen, Comma, YEN and UNI build on; YEN and UNI pick units and currency
 * marks from the language and the system-save option at index 14. GetTouchValue and SetTouchValue
 * map packed codes built by Tv onto save settings, with sound, filter, orientation and redraw side
 * effects. DrawWindow2 lays out a centred window and returns its edges in a reused array.
 */
using System;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.unity.surface;
using surface;
using game;
using main;
using data;
using java.lang;
using bririlin.common.log;
using bririlin.common.cfg;

namespace form
{
	public class MyFormBase : FormBase
	{
		/// <summary>
		/// These references stay null until Init runs, so no other member that reads them may be
		/// called before Init.
		/// </summary>
		internal IApplication app_;
		internal AppData apdat_;
		internal Canvas canvas_;
		internal FormManager formMan_;
		internal GameView view_;
		internal GamePad pad_;

		/// <summary>
		/// Frame counters advanced by Update and Draw, and kept in the range 0 to Int32.MaxValue -
		/// 1.
		/// </summary>
		internal int update_;
		internal int draw_;
		/// <summary>
		/// Holds the dialog last pushed with a command list; Push(String) alone does not store it
		/// here.
		/// </summary>
		internal SubForm dialog_;
		/// <summary>
		/// Result handed back through Pop(int); Init resets it to -1.
		/// </summary>
		internal int result_;
		/// <summary>
		/// Counter for arrow animation, advanced only while this form is the top form and its
		/// window is drawn.
		/// </summary>
		internal int arwFrame_;

		/// <summary>
		/// Indices into the array returned by DrawWindow2; WNDRET_BOX_END is that array's length.
		/// </summary>
		internal static readonly int	WNDRET_TOP		= 0;
		internal static readonly int	WNDRET_RIGHT	= 1;
		internal static readonly int	WNDRET_BOTTOM	= 2;
		internal static readonly int	WNDRET_LEFT		= 3;
		internal static readonly int	WNDRET_BOX_TOP	= 4;
		internal static readonly int	WNDRET_BOX_RIGHT = 5;
		internal static readonly int	WNDRET_BOX_BOTTOM = 6;
		internal static readonly int	WNDRET_BOX_LEFT = 7;
		internal static readonly int	WNDRET_BOX_END = 8;
		/// <summary>
		/// One array reused by every DrawWindow2 call on this form, so a caller must copy its
		/// values to keep them past the next call.
		/// </summary>
		int[]							drawWindow_tmp;

		/// <summary>
		/// Holds only one saved size, so PushFontSize and BackFontSize must alternate and cannot
		/// nest.
		/// </summary>
		static int fontSize_;

		/// <summary>
		/// Bit flags for the flag argument of DrawWindow; in this class DrawWindow2 tests only
		/// WNDFLAG_BOX.
		/// </summary>
		internal static readonly int	WNDFLAG_LEFT_ARW = 1 << 0;
		internal static readonly int	WNDFLAG_RIGHT_ARW = 1 << 1;
		internal static readonly int	WNDFLAG_BOX = 1 << 2;

		internal MyFormBase(int id):base(id)
		{
		}
		
		public override bool Init()
		{	
			app_			= IApplication.GetCurrentApp();
			apdat_			= AppData.GetInstance();
			canvas_			= Canvas.GetInstance();
			formMan_		= FormManager.GetInstance();
			view_			= SurfaceManager.view_;
			pad_			= SurfaceManager.gpad_;
			result_			= -1;
			
			// Settles the key state when the form starts, and clears touch effects from the game
			// view.
			canvas_.DecideKeyState();
			TouchEffectManager.GetInstance().RemoveSurface(view_);
		
			return true;
		}

		public override bool Update()
		{
			// Taking the remainder keeps the counter from overflowing: at Int32.MaxValue - 1,
			// adding one gives Int32.MaxValue, which becomes 0.
			update_ = (update_ + 1) % Int32.MaxValue;
			return true;
		}

		public override void Draw(Graphics g)
		{
			draw_ = (draw_ + 1) % Int32.MaxValue;
		}

		public override bool Resume()
		{
			return true;
		}
		
		public override bool Finish()
		{
			TouchEffectManager.GetInstance().RemoveSurface(view_);
			return true;
		}
			
		public static String Yen(long value)
		{
			return Yen(value, true);
		}

		public static String Yen(long value, bool cs)
		{
			return Unit(value, cs) + "円";
		}

		public static String Manyen(long value)
		{
			return Manyen(value, false, true);
		}

		public static String Manyen(long value, bool omit)
		{
			return Manyen(value, omit, true);
		}
		
		/// <summary>
		/// With omit set, only the 万 unit is added and the trailing 円 is dropped.
		/// </summary>
		public static String Manyen(long value, bool omit, bool cs)
		{
			if (omit) {
				return Unit(value, cs) + "万";
			}
			return Unit(value, cs) + "万円";
		}
			
		/// <summary>
		/// Writes the absolute value as digits and, when cs is set, walks them from the right,
		/// putting a comma before each group of three. For example, 1234567 becomes "1,234,567" and
		/// -1500 becomes "-1,500".
		/// </summary>
		public static String Unit(long value, bool cs)
		{	
			bool minus = (value < 0);
			String buf = JString.ValueOf(JMath.Abs(value));
			if (cs) {
				String srcbuf = buf;
				buf = String.Empty;

				int i = 0;
				for (int count = srcbuf.Length - 1; 0 <= count; --count) {
					// Here i counts the digits already placed, so a comma goes in after every
					// third one but never at the end.
					if (0 < i && (i % 3) == 0) {
						buf = ',' + buf;
					}
					buf = srcbuf.CharAt(count) + buf;
					++i;
				}
			}
			
			// マイナス値を追加する。
			if (minus) {
				buf = "-" + buf;
			}
			
			return buf;
		}
	
		internal static String Comma(long value)
		{
			return Unit(value, true);
		}

		internal String Format(String str, int len) {
			return StringUtil.FormatString(str, len);
		}

		internal String Format(String str, int len, char padding)
		{
			return StringUtil.FormatString(str, len, padding);
		}
		
		internal String Format(int v, int len)
		{
			return StringUtil.FormatString(JString.ValueOf(v), len);
		}

		internal String Format(int v, int len, char padding)
		{
			return StringUtil.FormatString(JString.ValueOf(v), len, padding);
		}

		internal String Format(long v, int len)
		{
			return StringUtil.FormatString(JString.ValueOf(v), len);
		}

		internal String Format(long v, int len, char padding)
		{
			return StringUtil.FormatString(JString.ValueOf(v), len, padding);
		}

		public static String Replace(String text, String arg) {
			return StringUtil.Replace(text, arg);
		}

		public String Replace(String text, String oldStr, String newStr)
		{
			return StringUtil.Replace(text, oldStr, newStr);
		}
					
		/// <summary>
		/// True only when this form is at the top of the FormManager stack and the application has
		/// focus.
		/// </summary>
		internal bool Active() {
			FormManager formMan = FormManager.GetInstance();
			return (this == formMan.GetTopForm()) && app_.Focus();
		}
		
		internal bool Push(String text)
		{
			return Push(SubForm.MakeDialog(text));
		}
		
		internal bool Push(String text, String cmds) {
			dialog_ = SubForm.MakeDialog(text, cmds);
			return Push(dialog_);
		}
		
		internal bool Push(String text, String cmds, int defaultSelect) {
			dialog_ = SubForm.MakeDialog(text, cmds, defaultSelect);
			return Push(dialog_);
		}
		
		/// <summary>
		/// Stores the result before popping, so whoever reads result_ after this form closes sees
		/// it.
		/// </summary>
		internal bool Pop(int result) {
			result_ = result;
			return Pop();
		}
		
		internal bool Check(int flag, int bit) {
			return ((flag & bit) != 0);
		}
		
		internal static bool Jp()
		{
			return Language.Japanese();
		}
		
		internal static bool En()
		{
			return Language.English();
		}
		
		/// <summary>
		/// Only the high 16 bits of type choose the setting; Tv packs an index into the low 16
		/// bits. Unknown types throw only when Config.PRINT is set, and otherwise give 0.
		/// </summary>
		public override int GetTouchValue(int type, int index) {
			type &= unchecked((int)0xffff0000);
			// タイトルの設定変更ではゲームのセーブ（収支報告・画面・ｽﾋﾟｰﾄﾞ）がまだない
			if (apdat_.save_ == null && type >= 0x00060000 && type <= 0x00080000) {
				return 0;
			}
			switch (type)
			{
				case 0x00010000: return 0;
				case 0x00060000:
					return apdat_.save_.ints[11];
				case 0x00070000:
					return apdat_.save_.ints[12];
				case 0x00080000:
					return apdat_.save_.ints[13];
				case 0x00090000:
					return apdat_.sysSave_.ints[3];
				case 0x000a0000:
					return apdat_.sysSave_.ints[4];
				case 0x000b0000:
					return apdat_.sysSave_.ints[14];
				case 0x000c0000:
					return apdat_.sysSave_.ints[13];
				case 0x00130000:
					return 0;
				default:
					if (bririlin.common.cfg.Config.PRINT) {
				        throw new ArgumentException("getTouchValue() : not found value type (" + type + ")");
					}
					break;
			}
			return 0;
		}

		/// <summary>
		/// Writes a touch-selected setting. The volume cases act only when the value changes; other
		/// cases write, apply their side effect and redraw as needed.
		/// </summary>
		public override void SetTouchValue(int type, int value) {
			SoundPlayer snd = SoundPlayer.GetInstance();
			type &= unchecked((int)0xffff0000);
			if (apdat_.save_ == null && type >= 0x00060000 && type <= 0x00080000) {
				return;
			}
			switch (type)
			{
				case 0x00010000:
					// The value is a bit position, so 3 sends 1 << 3, which is 8.
					canvas_.KeyClick(1 << value);
					break;
				case 0x00060000:
					apdat_.save_.ints[11] = value;
					break;
				case 0x00070000:
					apdat_.save_.ints[12] = value;
					// Index 12 also switches linear filtering, on only for 1, and redraws every
					// form so the change shows at once.
					canvas_.SetLinearFilterEnable(value == 1);
					formMan_.DrawAllForms();
					break;
				case 0x00080000:
					apdat_.save_.ints[13] = value;
					break;
				case 0x00090000:
					if (apdat_.sysSave_.ints[3] != value) {
						apdat_.sysSave_.ints[3] = value;
						// The stored level is scaled by 51, so 5 gives a volume of 255, and 0 also
						// mutes that channel.
						snd.SetVolume(0, apdat_.sysSave_.ints[3] * 51);
						snd.SetMute(0, apdat_.sysSave_.ints[3] == 0);
						snd.ReflectVolumeAndMute();
					}
					break;
				case 0x000a0000:
					if (apdat_.sysSave_.ints[4] != value) {
						apdat_.sysSave_.ints[4] = value;
						snd.SetVolume(1, apdat_.sysSave_.ints[4] * 51);
						snd.SetMute(1, apdat_.sysSave_.ints[4] == 0);
						snd.ReflectVolumeAndMute();
						// The effects channel plays a sound after a change, so the new level can
						// be heard.
						snd.Play(apdat_.resSound_.sound[15]);
					}
					break;
				case 0x000b0000:
					// Index 14 is the option YEN reads. Setting the game form's cached year,
					// month, hour, money and season to -1 makes it repaint those values under the
					// new option.
					apdat_.sysSave_.ints[14] = value;
					apdat_.frmGame_.offYear_ = -1;
					apdat_.frmGame_.offMonth_ = -1;
					apdat_.frmGame_.offHour_ = -1;
					apdat_.frmGame_.offMoney_ = -1;
					apdat_.frmGame_.offSeason_ = -1;
					
					formMan_.DrawAllForms();
					apdat_.frmGame_.SetAllDraw();
					
					break;
				case 0x000c0000:
					apdat_.sysSave_.ints[13] = value;

					// -1 is passed on as is; any other value reapplies the current orientation.
					// Either way the forms are redrawn, and screen rotation is checked when a
					// surface manager exists.
					if (value == -1) {
						app_.SetOrientation(-1);

					} else {
						app_.SetOrientation(app_.GetOrientation());
						
					}
					
					formMan_.DrawAllForms();
					
					if (canvas_.GetSurfaceManager() !=null) {
						canvas_.GetSurfaceManager().CheckScreenRotation(true);
					}

					break;

				case 0x00130000:
					break;
				default:
					if (bririlin.common.cfg.Config.PRINT) {
				        throw new ArgumentException("setTouchValue() : not found value type (" + type + ")");
					}
					break;
			}
		}

		// タッチパネルが操作された時に呼び出される
		public virtual bool OnTouchEvent(TouchEvent e) {
			return true;
		}
		
		public int Tv(int type, int value)
		{
			// Packs a setting type and a 16-bit value: Tv(0x00060000, 3) gives 0x00060003, which
			// GetTouchValue masks back to 0x00060000.
			return type | (value & 0xffff);
		}
		
		internal int[] DrawWindow(Graphics g, int width, int height, String title, int sideSpace, int topSpace, int bottomSpace, int barArwSpace, int flag)
		{
			return DrawWindow2(g, width, height, title, sideSpace, topSpace, bottomSpace, barArwSpace, flag, 0);
		}
		
		/// <summary>
		/// Centres the window on x and y 120, the middle of the 240-pixel layout. For width 200 and
		/// height 170 it gives top 51, left 20, right 220 and bottom 205. The box edges move in
		/// from these by the given spacings. The offset -12 + ay shifts only what is drawn, not the
		/// returned values.
		/// </summary>
		internal int[] DrawWindow2(Graphics g, int width, int height, String title, int sideSpace, int topSpace, int bottomSpace, int barArwSpace, int flag, int ay)
		{
			if (drawWindow_tmp == null) {
				drawWindow_tmp = new int[WNDRET_BOX_END];
			}
			
			apdat_.DrawWindow(g, width, height, 0, title, -12 + ay);
			if (apdat_.IsTopForm(this)) {
				arwFrame_ = (arwFrame_ + 1) % Int32.MaxValue;
			}
			
			drawWindow_tmp[WNDRET_TOP]		= 120 - height / 2 + 16;
			drawWindow_tmp[WNDRET_LEFT]		= 120 - width / 2;
			drawWindow_tmp[WNDRET_RIGHT]	= drawWindow_tmp[WNDRET_LEFT] + width;
			drawWindow_tmp[WNDRET_BOTTOM]	= drawWindow_tmp[WNDRET_TOP] + height - 16;
			
			drawWindow_tmp[WNDRET_BOX_LEFT]	= drawWindow_tmp[WNDRET_LEFT] + sideSpace;
			drawWindow_tmp[WNDRET_BOX_RIGHT]	= drawWindow_tmp[WNDRET_RIGHT] - sideSpace;
			drawWindow_tmp[WNDRET_BOX_TOP]		= drawWindow_tmp[WNDRET_TOP] + topSpace;
			drawWindow_tmp[WNDRET_BOX_BOTTOM]	= drawWindow_tmp[WNDRET_BOTTOM] - bottomSpace;
			
			if (BitUtil.Check(flag, WNDFLAG_BOX))
			{
				apdat_.DrawBox(g,
							   drawWindow_tmp[WNDRET_BOX_LEFT],
							   drawWindow_tmp[WNDRET_BOX_TOP] - 12 + ay,
							   drawWindow_tmp[WNDRET_BOX_RIGHT],
							   drawWindow_tmp[WNDRET_BOX_BOTTOM] - 12 + ay);
			}
			
			return drawWindow_tmp;
		}
		
		public static int GetBoxHeaderY(int boxTop)
		{
			return boxTop - 16;
		}
		
		public static int GetBoxFooterY(int boxBottom)
		{
			return boxBottom + 4;
		}
		
		// 言語テキスト（main・リソースに入れているものは、第二言語が日本語なら問い合わせなしで、日本語に変更して表示する）
		public static String LT(String text) {
			// The true flag asks Language.TranslateText for the rule in the comment above.
			return Language.TranslateText(text, true);
		}

		public static String LT(String text, String arg) {
			// The overloads with an argument translate first, then pass the result and the
			// argument to StringUtil.Replace.
			return Replace(Language.TranslateText(text, true), arg);
		}
		
		public static String LT(String text, long arg) {
			return Replace(Language.TranslateText(text, true), JString.ValueOf(arg));
		}
		
		public TextFormat LF(String format) {
			return TextFormat.Create(format);
		}
		
		// 万円・万を円表記に
		public static String YEN(String text, long value)
		{	
			return YEN(text, value, true);
		}
		
		/// <summary>
		/// Outside ja-JP and en-US, 万 amounts show as value × 10 with "KG", or with the option on
		/// as value ÷ 10 with one decimal: 1234 gives "12,340KG" or "123.4KG". 円 amounts get "币",
		/// divided by 100 when the option is on. Other languages fall through. With the option on,
		/// 万 shows as "$123.4K" and 円 or backslash as "$" plus value ÷ 100. In non-Japanese text, 万
		/// shows as "¥" plus value × 10 with "K". Any other case is the value, divided by 100 when
		/// the option is on, followed by text.
		/// </summary>
		public static String YEN(String text, long value, bool comma)
		{
			bool EO = (AppData.GetInstance().sysSave_.ints[14] == 1);
			if (Language.GetLanguageCode() != "ja-JP" &&
					Language.GetLanguageCode() != "en-US")
			{
				if (text.Equals("万円") || text.Equals("万")) {
					if(EO)
					{
						return (comma ? Comma(value /10) : String.Empty + value / 10) 
								+ "." + (JMath.Abs(value) % 10) + "KG";
					}
					return (comma ? Comma(value * 10) : String.Empty + value * 10) + "KG";
				}
				else if (text.Equals("円") || text.Equals("\\")) {
					if(EO)
					{
						return (comma ? Comma(value /100) : String.Empty + value /100) + "币";
					}
					return (comma ? Comma(value) : String.Empty + value) + "币";
				}
			}
			
			String unitK = "K";
			if (text.Equals("万円") || text.Equals("万")) {
				if(EO)
				{
					return "$"+ (comma ? Comma(value/10) : String.Empty + value/10) 
								+ "." + ((JMath.Abs(value) % 10)+ unitK );
				}
				if (!Jp()) {
					return "¥" + (comma ? Comma(value * 10) : String.Empty + value * 10) + unitK;
				}
			}
			else if (text.Equals("円"))
			{
				if(EO)
				{
					return "$" + (comma ? Comma(value/100) : String.Empty + value/100);
				}
				if (!Jp()) {
					return "¥" + (comma ? Comma(value) : String.Empty + value);
				}
			}
			else if (text.Equals("\\"))
			{
				if(EO)
				{
					return "$" + (comma ? Comma(value/100) : String.Empty + value/100);
				}
				if (!Jp()) {
					return "¥" + (comma ? Comma(value) : String.Empty + value);
				}
				
				return "\\" + (comma ? Comma(value) : String.Empty + value);
			}
			if(EO)
			{
				return (comma ? Comma(value/100) : String.Empty + value /100) + text;
			}
			
			return (comma ? Comma(value) : String.Empty + value) + text;
		}
		
		public static String UNI(String text, long value)
		{	
			return UNI(text, value, true);
		}
		
		/// <summary>
		/// Japanese keeps text after the number. Otherwise a unit containing 万 becomes value × 10
		/// with "k", and any other unit is dropped, so UNI("P", 1500) gives "1,500".
		/// </summary>
		public static String UNI(String text, long value, bool comma)
		{
			if (Jp()) {
				return JString.ValueOf(comma ? Comma(value) : String.Empty + value) + text;
			}
			
			if (text.Contains("万")) {
				return (comma ? Comma(value * 10) : String.Empty + value * 10) + "k";
			}
			
			return JString.ValueOf(comma ? Comma(value) : String.Empty + value);
		}
		
		/// <summary>
		/// Takes effect only in English; it saves the current size so BackFontSize can restore it.
		/// </summary>
		public static void PushFontSize(Graphics g, int size) {
			if (En()) {
				Font font = g.GetFont(null);
				fontSize_ = font.GetSize();
				font.SetSize(size, true);
				g.SetFont(font);
			}
		}
		
		public static void BackFontSize(Graphics g) {
			if (En()) {
				Font font = g.GetFont(null);
				font.SetSize(fontSize_, true);
				g.SetFont(font);
			}
		}
	}
}
