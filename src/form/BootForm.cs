/*
 * Drives the boot screen. Init restores saved system settings and sound volume, loads the
 * boot-screen images, creates an offscreen surface and starts a background thread that executes
 * Run. Run walks a small state machine: it may register with a server, download data files into
 * record store 1, and then parse text tables and resource packs into the shared apdat_ object,
 * advancing loadCnt_ against loadMax_ as it goes. Update, called every frame, reacts to the state
 * Run leaves behind by showing an error, starting a version-up or switching to the title form.
 * Draw and LoadBox render the progress box from the same counters, and a last thread fetches site
 * entries into GameDefines.
 */
using System;
using System.Text;
using System.Threading;
using java.io;
using java.lang;
using java.util;
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.graphics;
using bririlin.unity.io;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;


namespace form
{
	/// <summary>
	/// Implements JRunnable so the thread created in Init can call Run on this instance. The fields
	/// Run writes (state_, loadCnt_, loadMax_, bowWait_, regist_, error_, e_) are read by Update
	/// and Draw on the frame loop.
	/// </summary>
	public class BootForm : MyFormBase, JRunnable
	{
		private const int WAIT = 4;

		private const int RESLOAD_SEB_LOAD = 0;

		private const int STATE_BOOT = 0;

		private const int STATE_LOAD = 1;

		private const int STATE_REGIST = 2;

		private const int STATE_ERROR = 3;

		private const int STATE_FINISH = 4;

		private const int STATE_VERSIONUP = 5;

		/// <summary>
		/// Cycles 0..15 in Update, and Draw uses it to append up to three dots to the status text.
		/// </summary>
		private int frame_;

		private int loop_;

		/// <summary>
		/// Remaining 50 ms ticks of the pause Run takes before the finish state. While it is above
		/// zero, Draw adds no dots.
		/// </summary>
		private int bowWait_;

		/// <summary>
		/// Total steps of the progress bar. Download and Load each reset it, and LoadBox fills cnt
		/// * 60 / max pixels.
		/// </summary>
		private int loadMax_;

		private int loadCnt_;

		private int frame_wait;

		private int frame_main;

		/// <summary>
		/// Raw reply from the registration request, whose second newline-separated line is read as
		/// a version number. It is null when no registration happened on this boot.
		/// </summary>
		private byte[] regist_;

		/// <summary>
		/// Set once the error SubForm has been pushed, so later frames in the error state tear
		/// forms down instead of pushing another dialog.
		/// </summary>
		private SubForm dialog_;

		private string error_;

		private Offscreen offscreen_;

		private JThread th_;

		/// <summary>
		/// Exception behind the error state. It is handed to SpForm when keypad bit 2048 is down
		/// while the error screen is torn down.
		/// </summary>
		private Exception e_;

		private ResourceManager resLoad_;

		/// <summary>
		/// Values 0 boot, 1 load, 2 register, 3 error, 4 finish and 5 version-up, as the STATE_
		/// constants name them. Only ChangeState assigns it.
		/// </summary>
		private int state_;

		private Vector<string[]> loadElapsedTimeStrs_;

		/// <summary>
		/// Keeps the TalkingDataGA call in Update to once per form instance.
		/// </summary>
		private bool isSend;

		public BootForm() : base(0)
		{
		}

		/// <summary>
		/// One soft-label index pair per state, indexed by ChangeState. Every entry is {0, 0}, so
		/// all six states show the same labels.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][]
		{
			new int[2],
			new int[2],
			new int[2],
			new int[2],
			new int[2],
			new int[2]
		};

		/// <summary>
		/// Static flag set by DynamicRender after its first successful paint. Draw renders nothing
		/// until it is true.
		/// </summary>
		public static bool isStartOffscreenDraw = false;

		public override string ToString()
		{
			return "BootForm:" + this.state_;
		}

		/// <summary>
		/// Order matters here. The system save must exist before volumes and RestorationData read
		/// sysSave_, resLoad_ must be loaded before Update touches seb[0], and state 0 must be set
		/// before th_.Start so that Run enters its boot branch.
		/// </summary>
		public override bool Init()
		{
			base.Init();
			// A false LoadSystem is treated as a first launch, so InitApp builds the record stores
			// and default save data.
			if (!this.apdat_.LoadSystem())
			{
				this.InitApp();
			}
			//記録した音量を反映する
			SoundPlayer snd = SoundPlayer.GetInstance();
			// Saved levels are multiplied by 51, so a stored 5 gives 255 and a stored 0 also mutes
			// the channel. Channel 0 uses ints[3] and channel 1 uses ints[4].
			snd.SetVolume(0, this.apdat_.sysSave_.ints[3] * 51);
			snd.SetMute(0, this.apdat_.sysSave_.ints[3] == 0);
			snd.SetVolume(1, this.apdat_.sysSave_.ints[4] * 51);
			snd.SetMute(1, this.apdat_.sysSave_.ints[4] == 0);
			snd.ReflectVolumeAndMute();

			this.apdat_.RestorationData();
			this.canvas_.SetKeyRepeatInterval(10);
			this.canvas_.SetKeyDoubleInterval(4);
			// Boot-screen assets from load.dat. img[0] and seb[0] are drawn by LoadBox, and img[1]
			// is tiled by draw_back.
			this.resLoad_ = new ResourceManager(null, null, null, null, null, null, null);
			this.resLoad_.Load(Storage.Read(3, false, new string[]
			{
				"load.dat"
			}), 3);

			Graphics.SetAutoTextLayout(true);

			// Created through RunOnUiThread. DynamicRender paints the surface and GetLayoutMethod
			// sizes it.
			IApplication.GetCurrentApp().RunOnUiThread(delegate
			{
				offscreen_ = Offscreen.CreateOffscreen(DynamicRender, null, GetLayoutMethod, 0);
			}, true);

			this.ChangeState(0);
			this.error_ = null;
			this.regist_ = null;
			// From here on, Run executes on its own thread while Update and Draw keep running on
			// the frame loop.
			this.th_ = new JThread(this);
			this.th_.Start();
			this.app_.ResetOrientation();
			this.loadElapsedTimeStrs_ = new Vector<string[]>();

			return true;
		}

		/// <summary>
		/// Runs once per frame. It animates seb[0], toggles Config.SHOW_DEBUG on key bit 2 and
		/// advances the counters, then handles the error, version-up and finish states set by Run.
		/// Other states just sleep 50 ms.
		/// </summary>
		public override bool Update()
		{
			base.Update();
			if (this.resLoad_ != null)
			{
				this.resLoad_.seb[0].Frame();
			}
			if (this.canvas_.CheckKeyPulse(2))
			{
				Config.SHOW_DEBUG = !Config.SHOW_DEBUG;
			}
			// frame_ and frame_wait cycle 0..15. frame_main counts up and wraps to 0 at
			// int.MaxValue, and Draw only needs it to reach 2.
			this.frame_ = (this.frame_ + 1) % 16;
			this.frame_wait = (this.frame_wait + 1) % 16;
			this.frame_main = (this.frame_main + 1) % 2147483647;

			if (this.state_ == 3)
			{
                // Second and later frames of the error state. All forms are removed, and if keypad
                // bit 2048 is down, SpForm is pushed with the stored exception.
                if (this.dialog_ != null)
                {
                    this.formMan_.RemoveAllForms();
                    if ((this.canvas_.GetKeypadState() & 2048) != 0)
                    {
                        this.formMan_.Push(new SpForm(this.e_));
                    }
                    return true;
                }
                else if (this.apdat_.resCom_ != null)
                {
                    // Used only when apdat_.resCom_ is set. An error raised before Load created it
                    // falls through to the platform Dialog below.
                    this.dialog_ = SubForm.MakeDialog(this.error_);
                    return this.formMan_.Push(this.dialog_);
                }
                else
                {
                    // Fallback path. In En mode the title comes from resourceString[7], and the
                    // forms are removed in the same frame the dialog is shown.
                    string title = "ｴﾗｰ";
                    if (MyFormBase.En())
                    {
                        title = AppData.resourceString[7];
                    }
                    Dialog dialog = new Dialog(0, title);
                    dialog.SetText(this.error_);
                    dialog.Show();
                    this.formMan_.RemoveAllForms();
                    if ((this.canvas_.GetKeypadState() & 2048) != 0)
                    {
                        this.formMan_.Push(new SpForm(this.e_));
                    }
                    return true;
                }
			}
			if (this.state_ == 5)
			{
				// Version-up state: hands the configured URL to Canvas.VersionUp and drops every
				// form.
				Canvas.VersionUp(Config.URL_VERSIONUP);
				return this.formMan_.RemoveAllForms();
			}
			if (this.state_ == 4)
			{
				// No registration reply means no version check, so go straight to the title form.
				if (this.regist_ == null)
				{
					this.formMan_.ChangeCurrentForm(this.apdat_.frmTitle_, false);
				}
				else
				{
					// Line index 1 of the reply is the server version. For example, a second line
					// of 12 against an APPLI_VERSION of 11 takes the update path.
					string[] array = StringUtil.Split(JString.New(this.regist_), "\n");
					if (JInteger.ParseInt(array[1]) > AppData.APPLI_VERSION)
					{
						// Setting ints[5] to 1 makes the next boot's Run decrement it to 0, which
						// sends that boot through registration again when REGIST_ENABLE is set.
						this.apdat_.sysSave_.ints[5] = 1;
						this.apdat_.SaveSystem();
						this.formMan_.Push(SubForm.MakeDialog("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います"));
						// State 5 is acted on by the next Update, after the notice dialog pushed
						// above.
						this.ChangeState(5);
					}
					else
					{
						this.formMan_.ChangeCurrentForm(this.apdat_.frmTitle_, false);
					}
				}
			}
			// Throttles the frame loop by 50 ms on every frame outside the error and version-up
			// states.
			JThread.Sleep(50L);

			// One-time call per instance when GameDefines.IsForeign is 1.
			if(GameDefines.IsForeign == 1 && !isSend)
			{
				TalkingDataGA.DoCallAD(string.Empty);
				isSend = true;
			}
			return true;
		}

		/// <summary>
		/// Paints the purple backdrop and stretches the offscreen image (source rect 240x240) over
		/// the whole game area. It then moves the origin so a 240x240 layout is centred; a 480x400
		/// game area gives an origin of (120, 80).
		/// </summary>
		public void SmartBeginPaint(Graphics g)
		{
			g.SetColor(Graphics.GetColorOfRGB(70, 28, 142));
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			g.DrawScaledImage(this.offscreen_.Image, 0, 0, view_.GetGameWidth(), view_.GetGameHeight(), 0, 0, 240, 240);
			g.SetOrigin((this.view_.GetGameWidth() - 240) / 2, (this.view_.GetGameHeight() - 240) / 2);
		}

		public override void Draw(Graphics g)
		{
			// Nothing is drawn until the offscreen image exists, DynamicRender has run and
			// frame_main has reached 2, so the first frames stay blank.
			if (this.offscreen_.Image == null || !BootForm.isStartOffscreenDraw || this.frame_main < 2)
			{
				return;
			}

			base.Draw(g);
			this.SmartBeginPaint(g);

			// The boot state draws only the backdrop.
			if (this.state_ == 0)
			{
			}
			else if (this.state_ == 1)
			{
				// The loop adds one dot for each of 4, 8 and 12 below frame_, so frame_ 5 gives
				// one dot and 13..15 give three. Once Run starts its closing pause (bowWait_ > 0),
				// no dots are added.
				string text = MyFormBase.LT("ｱﾌﾟﾘ起動中");
				for (int i = 4; i < this.frame_; i += 4)
				{
					if (this.bowWait_ > 0)
					{
						break;
					}
					text += ".";
				}
				this.LoadBox(g, text, this.loadCnt_, this.loadMax_);
			}
			else if (this.state_ == 2)
			{
				string text = string.Empty;
				// Jp mode uses the LT text, and other modes use resourceString[6].
				if (MyFormBase.Jp())
				{
					text = MyFormBase.LT("認証中");
				}
				else
				{
					text = AppData.resourceString[6];
				}
				for (int i = 4; i < this.frame_; i += 4)
				{
					if (this.bowWait_ > 0)
					{
						break;
					}
					text += ".";
				}
				// Registration has no countable progress, so num 0 suppresses the bar.
				this.LoadBox(g, text, 0, 0);
			}

			// Resets the origin moved by SmartBeginPaint before the debug overlay.
			g.SetOrigin(0, 0);
			if (Config.DEBUG_CMD)
			{
				this.DrawLoadTime(g);
			}
		}

		public override bool Resume()
		{
			base.Resume();
			return true;
		}

		/// <summary>
		/// Releases the boot-screen resources and the offscreen surface. The fields are nulled, so
		/// a repeated Finish disposes nothing twice.
		/// </summary>
		public override bool Finish()
		{
			base.Finish();


			if (this.resLoad_ != null)
			{
				this.resLoad_.Dispose();
			}
			this.resLoad_ = null;
			if (this.offscreen_ != null)
			{
				this.offscreen_.Dispose();
			}
			this.offscreen_ = null;

			return true;
		}

		/// <summary>
		/// Draws the progress box at fixed coordinates in the 240x240 layout set by
		/// SmartBeginPaint. It returns early when the offscreen has no image, or when the offscreen
		/// is not empty and the form is inactive.
		/// </summary>
		public void LoadBox(Graphics g, string str, int cnt, int num)
		{
			if (this.offscreen_.Image == null)
			{
				return;
			}
			if (!this.offscreen_.IsEmpty && !this.Active())
			{
				return;
			}
			g.DrawImage(this.resLoad_.img[0], 43f, 94f);
			this.resLoad_.seb[0].DrawFrame(g, 97f, 223f, this.resLoad_.img, 2, -1);
			int num2 = 63;
			int num3 = 142;
			this.resLoad_.seb[0].DrawFrame(g, 56f, (float)num3, this.resLoad_.img, 0, -1);
			this.resLoad_.seb[0].DrawFrame(g, 73f, (float)num3, this.resLoad_.img, 1, -1);
			this.resLoad_.seb[0].DrawFrame(g, 166f, (float)num3, this.resLoad_.img, 3, -1);
			this.resLoad_.seb[0].DrawFrame(g, 183f, (float)num3, this.resLoad_.img, 4, -1);
			// num 0 skips the bar and its division. Otherwise the width is cnt * 60 / num in
			// integer math, so cnt 17 of num 34 fills 30 pixels.
			if (num > 0)
			{
				num2 = 85;
				num3 = 129;
				int num4 = 60;
				// A dark 4-pixel base is drawn first, then four 1-pixel rows of lighter reds over
				// it give the bar a gradient.
				g.SetColor(Graphics.GetColorOfRGB(64, 40, 50));
				g.FillRect(num2, num3 + 1, cnt * num4 / num, 4f);
				g.SetColor(Graphics.GetColorOfRGB(234, 63, 60));
				g.FillRect(num2, num3, (float)(cnt * num4 / num), 1f);
				g.SetColor(Graphics.GetColorOfRGB(235, 82, 80));
				g.FillRect(num2, num3 + 1, (float)(cnt * num4 / num), 1f);
				g.SetColor(Graphics.GetColorOfRGB(235, 110, 107));
				g.FillRect(num2, num3 + 2, (float)(cnt * num4 / num), 1f);
				g.SetColor(Graphics.GetColorOfRGB(237, 139, 138));
				g.FillRect(num2, num3 + 3, (float)(cnt * num4 / num), 1f);
			}
			num2 = 83;
			num3 = 108;
			// The text is drawn twice, the light copy one pixel below the dark one, which gives a
			// shadow.
			g.SetColor(Graphics.GetColorOfRGB(235, 195, 135));
			g.DrawString(str, (float)num2, (float)num3);
			g.SetColor(Graphics.GetColorOfRGB(15, 15, 15));
			g.DrawString(str, (float)num2, (float)(num3 - 1));
		}

		/// <summary>
		/// Applies the state's soft labels, stores the state and restarts frame_wait. state must be
		/// 0..5 because it indexes softLabels_.
		/// </summary>
		private void ChangeState(int state)
		{
			int[] array = BootForm.softLabels_[state];
			this.SetSoftLabel(AppData.softLabels_[array[0]], AppData.softLabels_[array[1]], null, null);
			this.state_ = state;
			this.frame_wait = 0;
		}

		/// <summary>
		/// First-launch setup. It creates the record stores, sets
		/// MonkeyForBanhao.IsCreateRecordStoreOK, makes four AddRecord(90112) calls on store 0 and
		/// writes default system save data.
		/// </summary>
		private void InitApp()
		{
			RecordStore.CreateRecordStore();
			MonkeyForBanhao.IsCreateRecordStoreOK = true;
			RecordStore recordStore = null;
			try
			{
				recordStore = RecordStore.OpenRecordStore(0);
				recordStore.AddRecord(90112);
				recordStore.AddRecord(90112);
				recordStore.AddRecord(90112);
				recordStore.AddRecord(90112);
			}
			finally
			{
				// The finally block closes store 0 even if AddRecord throws, and the exception
				// still propagates to Init.
				if (recordStore != null)
				{
					recordStore.CloseRecordStore();
				}
				recordStore = null;
			}
			this.apdat_.InitSystemSaveData();
			this.apdat_.SaveSystem();
		}

		/// <summary>
		/// State 0 updates the saved version and decrements the registration countdown, then picks
		/// state 2 or 1. State 2 registers and moves to 1. State 1 downloads if needed and loads
		/// all data, then comes a short pause and state 4. Any failure sets error_, e_ and state 3
		/// and returns.
		/// </summary>
		public void Run()
		{
			this.loadMax_ = 0;
			this.loadCnt_ = 0;
			try
			{
				if (this.state_ == 0)
				{
					JSystem.Gc();
					try
					{
						// ints[0] holds the highest app version seen and only moves up.
						if (this.apdat_.sysSave_.ints[0] < AppData.APPLI_VERSION)
						{
							this.apdat_.sysSave_.ints[0] = AppData.APPLI_VERSION;
							this.apdat_.SaveSystem();
						}
						// ints[5] counts boots until the next registration. A successful CgiRegist
						// resets it to 30, so registration happens on roughly every 30th boot;
						// trial builds never register.
						this.apdat_.sysSave_.ints[5]--;
						this.apdat_.SaveSystem();
						if (Config.TRIAL_VERSION)
						{
							this.ChangeState(1);
						}
						else if (this.apdat_.sysSave_.ints[5] <= 0 && Config.REGIST_ENABLE)
						{
							this.ChangeState(2);
						}
						else
						{
							this.ChangeState(1);
						}
					}
					catch (Exception ex)
					{
						if (Config.PRINT)
						{
							bririlin.unity.util.Log.Info(ex);
						}
						this.e_ = ex;
						this.error_ = "読み込みに失敗しました。";
						this.ChangeState(3);
						return;
					}
				}
				// Falls through from state 0 in the same call, so a single Run performs boot,
				// registration and loading in sequence.
				if (this.state_ == 2)
				{
					try
					{
						// On failure, the HTTP error text from apdat_ becomes the message instead
						// of the fixed load-failure text.
						this.regist_ = this.apdat_.CgiRegist("-1", "0");
						this.apdat_.sysSave_.ints[5] = 30;
						this.apdat_.SaveSystem();
						this.ChangeState(1);
					}
					catch (Exception ex2)
					{
						if (Config.PRINT)
						{
							bririlin.unity.util.Log.Info(ex2);
						}
						this.e_ = ex2;
						this.error_ = this.apdat_.GetHttpErrorText();
						this.ChangeState(3);
						return;
					}
				}
				if (this.state_ == 1)
				{
					try
					{
						// Download runs when BitUtil.Check(ints[1], 1) is false or ints[2], the
						// number of files already stored, is below the file list length. A partly
						// finished download resumes at ints[2].
						if (!BitUtil.Check(this.apdat_.sysSave_.ints[1], 1) || this.apdat_.sysSave_.ints[2] < AppData.strDatFileName_.Length)
						{
							this.Download();
						}
						this.Load();
						this.apdat_.SaveSystem();
					}
					catch (Exception ex3)
					{
						if (Config.PRINT)
						{
							bririlin.unity.util.Log.Info(ex3);
						}
						this.e_ = ex3;
						this.error_ = "読み込みに失敗しました。";
						this.ChangeState(3);
						return;
					}
				}
				try
				{
					// A pause of 5 ticks of 50 ms, about 250 ms, before finishing. It is skipped
					// when the server reports a newer version or the reply cannot be parsed.
					this.bowWait_ = 5;
					if (this.regist_ != null)
					{
						string[] array = StringUtil.Split(JString.New(this.regist_), "\n");
						if (JInteger.ParseInt(array[1]) > AppData.APPLI_VERSION)
						{
							this.bowWait_ = 0;
						}
					}
				}
				catch (Exception)
				{
					this.bowWait_ = 0;
				}
				while (this.bowWait_ > 0)
				{
					try
					{
						JThread.Sleep(50L);
					}
					catch (ThreadAbortException)
					{
					}
					this.bowWait_--;
					// Key bit 1048576 ends the pause early.
					if (this.canvas_.CheckKeyPulse(1048576))
					{
						this.bowWait_ = 0;
					}
				}
				this.ChangeState(4);
			}
			finally
			{
				// th_ is cleared whether Run finishes or returns early.
				this.th_ = null;
			}
			// Reached only on success, because the error paths return inside the try. The site
			// lookup runs on its own thread, and Run does not wait for it.
			JThread thread = new JThread(new ThreadStart(getSelfSite));
			thread.Start();
		}

		/// <summary>
		/// Requests the site list for this game id and channel. A reply containing '@' is split
		/// into entries for getInfo, and a reply with only '~' is one entry. A null reply or any
		/// exception stops processing, and exceptions are only logged.
		/// </summary>
		public void getSelfSite()
		{
			int num = GameDefines.GAME_ID;
			try
			{
				string str = "&channel=" + ThirdPartyPlatform.ChannelId;
				byte[] array = Http.Connect(MyConfig.URL_GETSELFSITE + "pid=" + num + str, null, false);
				if (array == null)
				{
					return;
				}
				string @string = Encoding.UTF8.GetString(array);
				string[] array2;
				int j;
				if (@string.Contains("@"))
				{
					array2 = @string.Split(new char[]
					{
						'@'
					});
					// j mirrors i, so the step i = j + 1 advances one entry at a time.
					for (int i = 0; i < array2.Length; i = j + 1)
					{
						this.getInfo(array2[i]);
						j = i;
					}
				}
				else if (@string.Contains("~"))
				{
					this.getInfo(@string);
				}
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogWarning(e);
				return;
			}
		}

		/// <summary>
		/// Splits an entry on '~' into GameDefines.siteArr, which each entry overwrites. Field 0
		/// must parse as an integer or Convert.ToInt32 throws and ends getSelfSite's loop. When
		/// field 1 is "1", field 2 becomes ButtonsURL_SeltSite; "3~1~x" sets it to x, while "3~0~x"
		/// leaves it unchanged.
		/// </summary>
		private void getInfo(string info)
		{
			GameDefines.siteArr = info.Split(new char[]
			{
				'~'
			});
			int num = Convert.ToInt32(GameDefines.siteArr[0]);
			if (GameDefines.siteArr[1] == "1")
			{
				GameDefines.ButtonsURL_SeltSite = GameDefines.siteArr[2];
			}
		}

		/// <summary>
		/// Downloads each data file from index ints[2] onward into record store 1 and saves
		/// progress after every file. Records beyond dateFileHead_[ints[2]] are removed first to
		/// discard a partly written file; a head of 10 with 13 records removes 3.
		/// </summary>
		public void Download()
		{
			string[] array = AppData.strDatFileName_;
			RecordStore recordStore = RecordStore.OpenRecordStore(1);
			try
			{
			int num = AppData.dateFileHead_[this.apdat_.sysSave_.ints[2]];
			int num2 = recordStore.GetNumRecords() - num;
			for (int i = 0; i < num2; i++)
			{
				recordStore.RemoveLastRecord();
			}
			// Progress counts two steps per file, one per record and 14 more. loadCnt_ starts at
			// finished files times 2 plus the records already present.
			this.loadMax_ = array.Length * 2 + 14;
			this.loadCnt_ = this.apdat_.sysSave_.ints[2] * 2 + recordStore.GetNumRecords();
			for (int k = this.apdat_.sysSave_.ints[2]; k < array.Length; k++)
			{
				byte[][] array2 = this.apdat_.PhpDlFile(null, array[k]);
				this.loadCnt_++;
				for (int l = 0; l < array2.Length; l++)
				{
					recordStore.AddRecord(array2[l]);
					this.loadCnt_++;
				}
				this.loadCnt_++;
				// Saving after each file makes ints[2] the resume point for an interrupted run.
				this.apdat_.sysSave_.ints[2]++;
				this.apdat_.SaveSystem();
			}
			}
			finally
			{
				recordStore.CloseRecordStore();
			}
			// Marks the download complete, so the check in Run skips Download on later boots.
			this.apdat_.sysSave_.ints[1] = BitUtil.On(this.apdat_.sysSave_.ints[1], 1);
			this.apdat_.SaveSystem();
			JThread.Sleep(100L);
		}

		/// <summary>
		/// Parses all text tables from the archive in record 2 of store 1 into apdat_, then loads
		/// each resource pack, replacing and disposing any previous one. Progress restarts at 0 of
		/// 34. Failures are logged and rethrown so Run enters the error state.
		/// </summary>
		public void Load()
		{
			this.loadMax_ = 34;
			this.loadCnt_ = 0;
			if (this.apdat_.resCom_ != null)
			{
				this.apdat_.resCom_.Dispose();
			}
			this.loadCnt_++;
			string[] array;
			JarInflater jarInflater = null;
			try
			{
				RecordStore recordStore = RecordStore.OpenRecordStore(1);
				byte[] bytes;
				try
				{
					// The record is read fully and the store closed before the archive is
					// inflated.
					bytes = recordStore.ReadRecord(2);
				}
				finally
				{
					recordStore.CloseRecordStore();
				}
				jarInflater = new JarInflater(bytes);
				array = StringUtil.LoadStringArray(jarInflater, "common_chip_model.txt");
				this.apdat_.commonChipModels_ = new data.ChipModel[array.Length];
				for (int i = 0; i < this.apdat_.commonChipModels_.Length; i++)
				{
					// The second constructor argument is 1 for common chip models and 0 for change
					// models. AdjustDataList is then applied with a per-table code (0 here).
					this.apdat_.commonChipModels_[i] = new data.ChipModel(i, 1, array[i]);
				}
				this.apdat_.commonChipModels_ = (data.ChipModel[])this.apdat_.AdjustDataList(this.apdat_.commonChipModels_, 0);
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "change_chip_model.txt");
				this.apdat_.changeChipModels_ = new data.ChipModel[array.Length];
				for (int i = 0; i < this.apdat_.changeChipModels_.Length; i++)
				{
					this.apdat_.changeChipModels_[i] = new data.ChipModel(i, 0, array[i]);
				}
				this.apdat_.changeChipModels_ = (data.ChipModel[])this.apdat_.AdjustDataList(this.apdat_.changeChipModels_, 0);
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "clerk.txt");
				this.apdat_.clerkData_ = new data.ClerkData[array.Length];
				for (int i = 0; i < this.apdat_.clerkData_.Length; i++)
				{
					this.apdat_.clerkData_[i] = new data.ClerkData(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "job.txt");
				this.apdat_.job_ = new data.Job[array.Length];
				for (int i = 0; i < this.apdat_.job_.Length; i++)
				{
					this.apdat_.job_[i] = new data.Job(i, array[i]);
				}
				// LVUP_NUM is derived from the job count, so 12 jobs give 48.
				data.Job.LVUP_NUM = this.apdat_.job_.Length * 4;
				data.Job.SetBaseJobId();
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "skill.txt");
				this.apdat_.skill_ = new data.Skill[array.Length];
				for (int i = 0; i < this.apdat_.skill_.Length; i++)
				{
					this.apdat_.skill_[i] = new data.Skill(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "furniture.txt");
				this.apdat_.furniture_ = new data.Furniture[array.Length];
				for (int i = 0; i < this.apdat_.furniture_.Length; i++)
				{
					this.apdat_.furniture_[i] = new data.Furniture(i, array[i]);
				}
				this.apdat_.furniture_ = (data.Furniture[])this.apdat_.AdjustDataList(this.apdat_.furniture_, 3);
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "furniture_set.txt");
				this.apdat_.furnitureSet_ = new data.FurnitureSet[array.Length];
				for (int i = 0; i < this.apdat_.furnitureSet_.Length; i++)
				{
					this.apdat_.furnitureSet_[i] = new data.FurnitureSet(i, array[i]);
				}
				this.apdat_.furnitureSet_ = (data.FurnitureSet[])this.apdat_.AdjustDataList(this.apdat_.furnitureSet_, 4);
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "guest.txt");
				this.apdat_.guest_ = new data.Guest[array.Length];
				for (int i = 0; i < this.apdat_.guest_.Length; i++)
				{
					this.apdat_.guest_[i] = new data.Guest(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "generation.txt");
				this.apdat_.generation_ = new data.Generation[array.Length];
				for (int i = 0; i < this.apdat_.generation_.Length; i++)
				{
					this.apdat_.generation_[i] = new data.Generation(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "store.txt");
				this.apdat_.store_ = new data.Store[array.Length];
				for (int i = 0; i < this.apdat_.store_.Length; i++)
				{
					this.apdat_.store_[i] = new data.Store(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "layout.txt");
				this.apdat_.layout_ = new data.Layout[array.Length];
				for (int i = 0; i < this.apdat_.layout_.Length; i++)
				{
					this.apdat_.layout_[i] = new data.Layout(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "menu.txt");
				this.apdat_.menu_ = new data.Menu[array.Length];
				for (int i = 0; i < this.apdat_.menu_.Length; i++)
				{
					this.apdat_.menu_[i] = new data.Menu(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "recipe.txt");
				this.apdat_.recipe_ = new data.Recipe[array.Length];
				for (int i = 0; i < this.apdat_.recipe_.Length; i++)
				{
					this.apdat_.recipe_[i] = new data.Recipe(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "food.txt");
				this.apdat_.food_ = new data.Food[array.Length];
				for (int i = 0; i < this.apdat_.food_.Length; i++)
				{
					this.apdat_.food_[i] = new data.Food(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "food_seach.txt");
				this.apdat_.fs_ = new data.FoodSeach[array.Length];
				for (int i = 0; i < this.apdat_.fs_.Length; i++)
				{
					this.apdat_.fs_[i] = new data.FoodSeach(i, array[i]);
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "leader_instruct.txt");
				this.apdat_.mplan_ = new data.ManagePlan[array.Length];
				for (int i = 0; i < this.apdat_.mplan_.Length; i++)
				{
					this.apdat_.mplan_[i] = new data.ManagePlan(i, array[i]);
				}
				this.loadCnt_++;
				InputStream inputStream = null;
				try
				{
					// Plain text files are split on '|'. Each stream is closed in finally before
					// the next one is opened.
					inputStream = jarInflater.GetInputStream("manual.txt");
					byte[] data2 = StreamUtil.Read(inputStream);
					this.apdat_.manualTexts_ = StringUtil.Split(JString.New(data2), "|");
				}
				finally
				{
					if (inputStream != null)
					{
						inputStream.Close();
					}
					inputStream = null;
				}
				this.loadCnt_++;
				try
				{
					inputStream = jarInflater.GetInputStream("talk.txt");
					byte[] data3 = StreamUtil.Read(inputStream);
					AppData.talks_ = StringUtil.Split(JString.New(data3), "|");
				}
				finally
				{
					if (inputStream != null)
					{
						inputStream.Close();
					}
					inputStream = null;
				}
				this.loadCnt_++;
				try
				{
					inputStream = jarInflater.GetInputStream("news.txt");
					byte[] data4 = StreamUtil.Read(inputStream);
					string[] array2 = StringUtil.Split(JString.New(data4), "|");
					this.apdat_.newsTypes_ = new int[array2.Length];
					this.apdat_.newsTitles_ = new string[array2.Length];
					this.apdat_.newsTexts_ = new string[array2.Length];
					for (int i = 0; i < array2.Length; i++)
					{
						// Each news entry is tab-separated into type, title and body. An entry
						// with fewer than three fields throws and aborts Load.
						array = StringUtil.Split(array2[i], "\t");
						this.apdat_.newsTypes_[i] = JInteger.ParseInt(array[0]);
						this.apdat_.newsTitles_[i] = array[1];
						this.apdat_.newsTexts_[i] = array[2];
					}
				}
				finally
				{
					if (inputStream != null)
					{
						inputStream.Close();
					}
					inputStream = null;
				}
				this.loadCnt_++;
				try
				{
					inputStream = jarInflater.GetInputStream("sysmsgs.txt");
					byte[] data5 = StreamUtil.Read(inputStream);
					this.apdat_.systemMsgs_ = StringUtil.Split(JString.New(data5), "|");
				}
				finally
				{
					if (inputStream != null)
					{
						inputStream.Close();
					}
					inputStream = null;
				}
				this.loadCnt_++;
				try
				{
					inputStream = jarInflater.GetInputStream("evtmsgs.txt");
					byte[] data6 = StreamUtil.Read(inputStream);
					this.apdat_.eventMsgs_ = StringUtil.Split(JString.New(data6), "|");
				}
				finally
				{
					if (inputStream != null)
					{
						inputStream.Close();
					}
					inputStream = null;
				}
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "events.txt");
				this.apdat_.eventData_ = new data.EventData[array.Length];
				for (int i = 0; i < array.Length; i++)
				{
					this.apdat_.eventData_[i] = new data.EventData(array[i]);
				}
				this.apdat_.eventData_ = (data.EventData[])this.apdat_.AdjustDataList(this.apdat_.eventData_, 1);
				this.loadCnt_++;
				array = StringUtil.LoadStringArray(jarInflater, "compatibility.txt");
				// The table is sized menus × foods, so menu_ and food_ must already be loaded.
				data.Menu.COMPATIBILITY_MENUFOOD = JTool.MakeArray<int[][]>(new int[]
				{
					this.apdat_.menu_.Length,
					this.apdat_.food_.Length
				});
				// The first line is skipped. Each later line is menuIndex&v0,v1,... and fills that
				// menu's row from column 0.
				for (int i = 1; i < array.Length; i++)
				{
					string[] array3 = StringUtil.Split(array[i], "&");
					int num = JInteger.ParseInt(array3[0]);
					string[] array4 = StringUtil.Split(array3[1], ",");
					for (int j = 0; j < array4.Length; j++)
					{
						data.Menu.COMPATIBILITY_MENUFOOD[num][j] = JInteger.ParseInt(array4[j]);
					}
				}

			}
			catch (Exception ex)
			{
				bririlin.unity.util.Log.Info(ex);
				if (Config.PRINT)
				{
					bririlin.unity.util.Log.Info("■BootForm.java load() loadCnt_ = " + this.loadCnt_, null);
				}
				throw;
			}
			finally
			{
				// The archive is closed whether parsing succeeds or fails.
				if (jarInflater != null)
				{
					jarInflater.Close();
				}
				jarInflater = null;
			}
			try
			{
				if (this.apdat_.resCommanMapChip_ != null)
				{
					this.apdat_.resCommanMapChip_.Dispose();
				}
				// Each pack comes from its own record number in store 1, and any previous pack is
				// disposed first.
				this.apdat_.resCommanMapChip_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.resCommanMapChip_.Load(RecordStore.ReadRecord(1, 8), 3);
				this.loadCnt_++;


                if (this.apdat_.resHuman_ != null)
				{
					this.apdat_.resHuman_.Dispose();
				}
				this.apdat_.resHuman_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.resHuman_.Load(RecordStore.ReadRecord(1, 1), 3);
				this.loadCnt_++;
				if (this.apdat_.resCom_ != null)
				{
					this.apdat_.resCom_.Dispose();
				}
				this.apdat_.resCom_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.resCom_.Load(RecordStore.ReadRecord(1, 3), 3);
				this.loadCnt_++;
				if (this.apdat_.resGuestBody_ != null)
				{
					this.apdat_.resGuestBody_.Dispose();
				}
				this.apdat_.resGuestBody_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.resGuestBody_.Load(RecordStore.ReadRecord(1, 5), 3);
				this.loadCnt_++;
				if (this.apdat_.frmTitle_.resTitle_ != null)
				{
					this.apdat_.frmTitle_.resTitle_.Dispose();
				}
				this.apdat_.frmTitle_.resTitle_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.frmTitle_.resTitle_.Load(RecordStore.ReadRecord(1, 6), 3);
				this.loadCnt_++;
				if (this.apdat_.resFurniture_ != null)
				{
					this.apdat_.resFurniture_.Dispose();
				}
				this.apdat_.resFurniture_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.resFurniture_.Load(RecordStore.ReadRecord(1, 7), 3);
				this.loadCnt_++;
				if (this.apdat_.resArticle_ != null)
				{
					this.apdat_.resArticle_.Dispose();
				}
				this.apdat_.resArticle_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.resArticle_.Load(RecordStore.ReadRecord(1, 9), 3);
				this.loadCnt_++;
				if (this.apdat_.resMinigame_ != null)
				{
					this.apdat_.resMinigame_.Dispose();
				}
				this.apdat_.resMinigame_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.resMinigame_.Load(RecordStore.ReadRecord(1, 10), 3);
				this.loadCnt_++;
				if (this.apdat_.resArea_ != null)
				{
					this.apdat_.resArea_.Dispose();
				}
				this.apdat_.resArea_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.resArea_.Load(RecordStore.ReadRecord(1, 11), 3);
				this.loadCnt_++;
				if (this.apdat_.resChangeMapChip_ != null)
				{
					this.apdat_.resChangeMapChip_.Dispose();
				}
				this.apdat_.resChangeMapChip_ = new ResourceManager(null, null, null, null, null, null, null);
				this.apdat_.resChangeMapChip_.Load(RecordStore.ReadRecord(1, 12), 3);
				this.loadCnt_++;
                long startTimeMs = JSystem.CurrentTimeMillis();
				if (this.apdat_.resSound_ != null)
				{
					this.apdat_.resSound_.Dispose();
				}

                // The sound pack is built inside RunOnUiThread. BGM entries are set to loop with
                // sound type 0, SE entries get type 1, and the load time is recorded under
                // resource 13.
                IApplication.GetCurrentApp().RunOnUiThread(() =>
                {
					startTimeMs = JSystem.CurrentTimeMillis();
					apdat_.resSound_ = new ResourceManager(null, null, null, null, null, null, null);
					apdat_.resSound_.Load(AppData.RSFILENAMESS[1][13], 3);
					loadCnt_++;
					for (int i = 0; i < AppData.BGM.Length; i++)
					{
						apdat_.resSound_.sound[AppData.BGM[i]].SetLoop(-1);
						apdat_.resSound_.sound[AppData.BGM[i]].SetSoundType(0);
					}
					for (int i = 0; i < AppData.SE.Length; i++)
					{
						apdat_.resSound_.sound[AppData.SE[i]].SetSoundType(1);
					}
					RecordLoadTime(13, startTimeMs);
				}, false);
			}
			catch (Exception ex)
			{
				bririlin.unity.util.Log.Info(ex);
				if (Config.PRINT) {
					bririlin.unity.util.Log.Info("■BootForm.java load() リソースデータ読み込みでエラー", null);
				}
				throw;
			}
			// Map 0 is selected only after every resource is in place.
			this.apdat_.ChangeMap(0);
		}

		/// <summary>
		/// Reads a file through Storage and splits it into chunks, each preceded by an int length
		/// read with ReadInt; flag is always true, so every chunk has one. A 10-byte file with a
		/// length of 6 gives one 6-byte chunk, and an empty file gives one empty chunk. An
		/// exception is logged, and result stays null if it was not yet created.
		/// </summary>
		public byte[][] DivServerData(string url)
		{
			byte[][] result = null;
			int num = 0;
			int num2 = 0;
			bool flag = true;
			DataInputStream dataInputStream = null;
			try
			{
				byte[] data = Storage.Read(3, false, new string[]
				{
					url
				});
				dataInputStream = new DataInputStream(new ByteArrayInputStream(data));
				num = data.Length;
				Vector vector = new Vector();
				while (num2 < num)
				{
					int num3 = num - num2;
					if (flag)
					{
						num3 = dataInputStream.ReadInt();
						num2 += 4;
					}
					byte[] array = new byte[num3];
					dataInputStream.Read(array);
					vector.AddElement(array);
					num2 += array.Length;
				}
				if (vector.Size() == 0)
				{
					result = JTool.MakeArray<byte[][]>(new int[]
					{
						1,
						0
					});
				}
				else
				{
					result = new byte[vector.Size()][];
				}
				for (int i = 0; i < vector.Size(); i++)
				{
					result[i] = (byte[])vector.ElementAt(i);
				}
			}
			catch (Exception e)
			{
				bririlin.unity.util.Log.Info(e);
			}
			finally
			{
				if (dataInputStream != null)
				{
					try
					{
						dataInputStream.Close();
					}
					catch (Exception)
					{
					}
				}
				dataInputStream = null;
			}
			return result;
		}

		public override int GetTouchValue(int type, int index)
		{
			return 0;
		}

		public override void SetTouchValue(int type, int value)
		{
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Offscreen paint callback. It declines to redraw when the surface has content and the
		/// form is inactive. Otherwise it clears depth, tiles the background and sets
		/// isStartOffscreenDraw so Draw may begin.
		/// </summary>
		private bool DynamicRender(Graphics g, Offscreen offscreen)
		{
			if (!offscreen.IsEmpty && !this.Active())
			{
				return false;
			}
			MeshManager meshManager = g.GetMeshManager();
			meshManager.SetDepth(0, false);
			this.draw_back(g);
			BootForm.isStartOffscreenDraw = true;
			return true;
		}
		/// <summary>
		/// Sizes the offscreen at game size × 100 / 60 plus one (a width of 240 gives 401), with
		/// point-filtered RGB24 pixels.
		/// </summary>
		private void GetLayoutMethod(out int width, out int height, out Image.Format format, out Image.Filter filterMode)
		{
			width = view_.GetGameWidth() * 100 / 60 + 1;
			height = view_.GetGameHeight() * 100 / 60 + 1;
			format = Image.Format.RGB24;
			filterMode = Image.Filter.Point;
		}
		/// <summary>
		/// Tiles img[1] 48 times at 5-pixel steps, from x 0 to x 235.
		/// </summary>
		private void draw_back(Graphics g)
		{
			for (int i = 0; i < 48; i++)
			{
				g.DrawImage(this.resLoad_.img[1], (float)(0 + i * 5), 0f);
			}
		}

		/// <summary>
		/// Appends the resource's file name from RSFILENAMESS[1] and the elapsed milliseconds to
		/// loadElapsedTimeStrs_.
		/// </summary>
		private void RecordLoadTime(int res, long startTimeMs)
		{
			string text = AppData.RSFILENAMESS[1][res];
			long num = JSystem.CurrentTimeMillis() - startTimeMs;
			this.loadElapsedTimeStrs_.Add(new string[]
			{
				text,
				num + "ms"
			});
		}

		private void DrawLoadTime(Graphics g)
		{
			if (Config.DEBUG)
			{
			}
		}

	}
}
